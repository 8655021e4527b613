<%@ Page Language="C#" Inherits="EvreTix.WebSite.User.ExchangePoint" %>
<html>
<head><title>兑换点券</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 用户：<asp:Label ID="LblUser" runat="server" /></p>
<p><asp:Literal ID="LitPointName" runat="server" />：<asp:Label ID="LblUserPoint" runat="server" />
资金：<asp:Label ID="LblBalance" runat="server" /> 积分：<asp:Label ID="LblUserExp" runat="server" /></p>
<p><asp:RadioButton ID="RblBalance" runat="server" GroupName="Exchange" />使用资金兑换<asp:Literal ID="LitPointName2" runat="server" />：
<asp:TextBox ID="TxtBalance" runat="server" />元 兑换比率：<asp:Label ID="LblMoneyRate" runat="server" /></p>
<p><asp:RadioButton ID="RblExp" runat="server" GroupName="Exchange" />使用积分兑换<asp:Literal ID="LitPointName3" runat="server" />：
<asp:TextBox ID="TxtExp" runat="server" />分 兑换比率：<asp:Label ID="LblExpRate" runat="server" /></p>
<p>兑换后的<asp:Literal ID="LitPointName4" runat="server" />计入您的<asp:Literal ID="LitPointName5" runat="server" />。
<asp:Button ID="EBtnSubmit" runat="server" Text="兑换" OnClick="EBtnSubmit_Click" /></p>
</form>
</body>
</html>
