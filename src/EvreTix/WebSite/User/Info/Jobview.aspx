<%@ Page Language="C#" Inherits="User_Info_Jobview" %>
<html>
<head><title>用户模型信息</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 用户：<asp:Label ID="lblUserName" runat="server" /> 模型：<asp:Label ID="LblModel" runat="server" /></p>
<ul><asp:Label ID="Label4" runat="server" /></ul>
<asp:DetailsView ID="DetailsView1" runat="server" />
<p><asp:Label ID="Label5" runat="server" /> <asp:Label ID="Label1" runat="server" /></p>
<asp:HiddenField ID="HdnModelID" runat="server" />
</form>
</body>
</html>
