<%@ Page Language="C#" Inherits="User_Info_Certificate" %>
<html>
<head><title>证书</title></head>
<body>
<asp:Image ID="Image1" runat="server" />
</body>
</html>
