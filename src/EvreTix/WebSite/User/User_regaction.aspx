<%@ Page Language="C#" Inherits="User_user_regaction" %>
<html>
<head><title>密码提示问题</title></head>
<body>
<form id="registerForm" runat="server">
<p>用户：<asp:Label ID="Label1" runat="server" /></p>
<table>
<tr><td>问题1：</td><td><asp:DropDownList ID="dropq1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dropq1_SelectedIndexChanged">
<asp:ListItem>请选择一个问题</asp:ListItem><asp:ListItem>我的出生地是？</asp:ListItem><asp:ListItem>我母亲的名字是？</asp:ListItem>
<asp:ListItem>我的小学校名是？</asp:ListItem><asp:ListItem>我自己编写密码提示问题</asp:ListItem></asp:DropDownList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="dropq1" InitialValue="请选择一个问题" ErrorMessage="请选择问题" /></td></tr>
<tr id="my_question1" runat="server" visible="false"><td>自定义问题：</td><td><asp:TextBox ID="txtz1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtz1" ErrorMessage="请输入问题" /></td></tr>
<tr><td>答案：</td><td><asp:TextBox ID="txta1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txta1" ErrorMessage="请输入答案" /></td></tr>
<tr><td>问题2：</td><td><asp:DropDownList ID="dropq2" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dropq2_SelectedIndexChanged">
<asp:ListItem>请选择一个问题</asp:ListItem><asp:ListItem>我的出生地是？</asp:ListItem><asp:ListItem>我母亲的名字是？</asp:ListItem>
<asp:ListItem>我的小学校名是？</asp:ListItem><asp:ListItem>我自己编写密码提示问题</asp:ListItem></asp:DropDownList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="dropq2" InitialValue="请选择一个问题" ErrorMessage="请选择问题" /></td></tr>
<tr id="my_question2" runat="server" visible="false"><td>自定义问题：</td><td><asp:TextBox ID="txtz2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtz2" ErrorMessage="请输入问题" /></td></tr>
<tr><td>答案：</td><td><asp:TextBox ID="txta2" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txta2" ErrorMessage="请输入答案" /></td></tr>
<tr><td>问题3：</td><td><asp:DropDownList ID="dropq3" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dropq3_SelectedIndexChanged">
<asp:ListItem>请选择一个问题</asp:ListItem><asp:ListItem>我的出生地是？</asp:ListItem><asp:ListItem>我母亲的名字是？</asp:ListItem>
<asp:ListItem>我的小学校名是？</asp:ListItem><asp:ListItem>我自己编写密码提示问题</asp:ListItem></asp:DropDownList>
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="dropq3" InitialValue="请选择一个问题" ErrorMessage="请选择问题" /></td></tr>
<tr id="my_question3" runat="server" visible="false"><td>自定义问题：</td><td><asp:TextBox ID="txtz3" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtz3" ErrorMessage="请输入问题" /></td></tr>
<tr><td>答案：</td><td><asp:TextBox ID="txta3" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txta3" ErrorMessage="请输入答案" /></td></tr>
<tr><td>身份证号：</td><td><asp:TextBox ID="txtcard" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtcard" ErrorMessage="请输入身份证号" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
</form>
</body>
</html>
