<%@ Page Language="C#" Inherits="User_Info_ExchangeDP" %>
<html>
<head id="Head1" runat="server"><title>资金兑换虚拟钱包</title></head>
<body>
<form id="form1" runat="server">
<div id="manageinfo" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 用户：<asp:Label ID="LblUser" runat="server" /></p>
<p>资金：<asp:Label ID="LblBalance" runat="server" /> 虚拟钱包：<asp:Label ID="LblUserExp" runat="server" /></p>
<p>兑换资金：<asp:TextBox ID="TxtExp" runat="server" />元 兑换比率：<asp:Label ID="LblExpRate" runat="server" />
<asp:Button ID="EBtnSubmit" runat="server" Text="兑换" OnClick="EBtnSubmit_Click" /></p>
</div>
</form>
</body>
</html>
