<%@ Page Language="C#" Inherits="EvreTix.WebSite.User.Info.ViewPeriodHis" %>
<html>
<head><title>有效期明细</title></head>
<body>
<p><asp:Label ID="Label2" runat="server" /> 用户：<asp:Label ID="Label1" runat="server" /></p>
<table>
<tr><td>时间</td><td><asp:Label ID="LblOperDate" runat="server" /></td></tr>
<tr><td>IP</td><td><asp:Label ID="LblOperatorIP" runat="server" /></td></tr>
<tr><td>天数</td><td><asp:Label ID="LblCount" runat="server" /></td></tr>
<tr><td>操作者</td><td><asp:Label ID="LblOperator" runat="server" /></td></tr>
<tr><td>原因</td><td><asp:Label ID="LblDetail" runat="server" /></td></tr>
</table>
</body>
</html>
