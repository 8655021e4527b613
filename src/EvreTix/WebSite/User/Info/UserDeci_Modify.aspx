<%@ Page Language="C#" Inherits="User_Info_UserDeci_Modify" %>
<html>
<head><title>地址薄</title>
<script type="text/javascript">
function Secc() { alert('保存成功！'); }
function Seccerr() { alert('保存失败！'); }
</script>
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="Label1" runat="server" /></h3>
<p>收货人：<asp:TextBox ID="txtName" runat="server" /></p>
<p>地区：<asp:DropDownList ID="ddlProvince" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" />
<asp:DropDownList ID="ddlCity" runat="server" /></p>
<p>地址：<asp:TextBox ID="txtAddress" runat="server" /> 邮编：<asp:TextBox ID="txtZipCode" runat="server" /></p>
<p>电话：<asp:TextBox ID="phoneSection" runat="server" />-<asp:TextBox ID="phone" runat="server" />
手机：<asp:TextBox ID="txtMobile" runat="server" /> 邮箱：<asp:TextBox ID="txtmail" runat="server" /></p>
<p><asp:CheckBox ID="isDefault" runat="server" Text="设为默认地址" /><asp:HiddenField ID="hfid" runat="server" />
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
