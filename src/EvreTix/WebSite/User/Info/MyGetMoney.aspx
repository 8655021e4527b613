<%@ Page Language="C#" Inherits="User_Info_MyGetMoney" %>
<html>
<head><title>推广返利</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 推荐用户：<asp:Label ID="lblCountNum" runat="server" /> 有效：<asp:Label ID="lblCountIsVal" runat="server" />
收入：<asp:Label ID="lblIncome" runat="server" Text="0" />元 <asp:HiddenField ID="hfRemoney" runat="server" />
<asp:Button ID="btnRe" runat="server" Text="转入资金" OnClick="btnRe_Click" /></p>
<div id="content" runat="server">
<table>
<tr><td>用户名</td><td>是否有效</td></tr>
<asp:Repeater ID="repf" runat="server"><ItemTemplate>
<tr><td><%# GetName(Eval("RecommUserId").ToString()) %></td><td><%# GetisVal(Eval("isValid").ToString()) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>共<asp:Label ID="Allnum" runat="server" />条 <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" />页
每页<asp:TextBox ID="txtPage" runat="server" AutoPostBack="True" OnTextChanged="txtPage_TextChanged" />条
转到<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />页</p>
</div>
<div id="nocontent" runat="server">暂无推荐用户</div>
</form>
</body>
</html>
