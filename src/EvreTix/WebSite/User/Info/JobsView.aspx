<%@ Page Language="C#" Inherits="User_Info_JobsView" %>
<html>
<head id="Head1" runat="server"><title>用户模型信息</title></head>
<body>
<form id="form1" runat="server">
<div id="manageinfo" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 用户：<asp:Label ID="lblUserName" runat="server" /> 模型：<asp:Label ID="LblModel" runat="server" /></p>
<ul><asp:Label ID="Label4" runat="server" /></ul>
<div id="Div1" runat="server"><table><asp:Literal ID="Literal1" runat="server" /></table></div>
<p><asp:Label ID="Label5" runat="server" /></p>
<asp:HiddenField ID="HdnModelID" runat="server" />
</div>
</form>
</body>
</html>
