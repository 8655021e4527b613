<%@ Page Language="C#" Inherits="EvreTix.WebSite.User.Info.ViewPointHis" %>
<html>
<head id="Head1" runat="server"><title>点券明细</title></head>
<body>
<p><asp:Label ID="Label2" runat="server" /> 用户：<asp:Label ID="Label1" runat="server" /></p>
<div id="manageinfo" runat="server"><table>
<tr><td>时间</td><td><asp:Label ID="LblOperDate" runat="server" /></td></tr>
<tr><td>IP</td><td><asp:Label ID="LblOperatorIP" runat="server" /></td></tr>
<tr><td>点券</td><td><asp:Label ID="LblCount" runat="server" /></td></tr>
<tr><td>操作者</td><td><asp:Label ID="LblOperator" runat="server" /></td></tr>
<tr><td>原因</td><td><asp:Label ID="LblDetail" runat="server" /></td></tr>
</table></div>
</body>
</html>
