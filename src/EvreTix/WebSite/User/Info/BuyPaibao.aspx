<%@ Page Language="C#" Inherits="User_Info_BuyPaibao" %>
<html>
<head><title>购买套餐</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 用户：<asp:Label ID="lblUserName" runat="server" /></p>
<p>资金：<asp:Label ID="Label1" runat="server" /> 虚拟钱包：<asp:Label ID="Label2" runat="server" /></p>
<p>套餐：<asp:Label ID="txt_Tname" runat="server" /> <asp:Label ID="txt_Timg" runat="server" /></p>
<p><asp:Label ID="txt_Tinfo" runat="server" /> 比例：<asp:Label ID="txt_bili" runat="server" /></p>
<p>购买数量：<asp:TextBox ID="Bnum" runat="server" Text="1" /><asp:HiddenField ID="hiden" runat="server" />
<asp:Button ID="EBtnSubmit" runat="server" Text="购买" OnClick="EBtnSubmit_Click" /></p>
</form>
</body>
</html>
