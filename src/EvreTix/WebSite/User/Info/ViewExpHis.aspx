<%@ Page Language="C#" Inherits="EvreTix.WebSite.User.Info.ViewExpHis" %>
<html>
<head><title>积分明细</title></head>
<body>
<p><asp:Label ID="LblSiteName" runat="server" /> 用户：<asp:Label ID="lblUserName" runat="server" /></p>
<table>
<tr><td>时间</td><td><asp:Label ID="LblOperDate" runat="server" /></td></tr>
<tr><td>IP</td><td><asp:Label ID="LblOperatorIP" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:Label ID="LblCount" runat="server" /></td></tr>
<tr><td>操作者</td><td><asp:Label ID="LblOperator" runat="server" /></td></tr>
<tr><td>原因</td><td><asp:Label ID="LblDetail" runat="server" /></td></tr>
</table>
</body>
</html>
