<%@ Page Language="C#" Inherits="User_Info_ExchangeIntegral" %>
<html>
<head><title>积分兑换资金</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 用户：<asp:Label ID="LblUser" runat="server" /></p>
<p>资金：<asp:Label ID="LblBalance" runat="server" /> 积分：<asp:Label ID="LblUserExp" runat="server" /></p>
<p>兑换积分：<asp:TextBox ID="TxtExp" runat="server" /> 兑换比率：<asp:Label ID="LblExpRate" runat="server" />
<asp:Button ID="EBtnSubmit" runat="server" Text="兑换" OnClick="EBtnSubmit_Click" /></p>
</form>
</body>
</html>
