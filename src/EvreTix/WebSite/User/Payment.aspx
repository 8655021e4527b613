<%@ Page Language="C#" Inherits="EvreTix.WebSite.User.Payment" %>
<html>
<head><title>支付记录</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="LblSiteName" runat="server" /> 支付记录</p>
<asp:GridView ID="Egv" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" EmptyDataText="无支付记录"
  OnPageIndexChanging="Egv_PageIndexChanging" OnRowCommand="Lnk_Click">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSel" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PaymentNum" HeaderText="支付序号" />
<asp:BoundField DataField="MoneyPay" HeaderText="金额" />
<asp:BoundField DataField="PayTime" HeaderText="支付时间" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("Status").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="结算"><ItemTemplate><%# GetCStatus(Eval("CStatus").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="LnkDel" runat="server" CommandName="Del" CommandArgument='<%# Eval("PaymentID") %>' Text="删除" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><asp:CheckBox ID="CheckBox2" runat="server" AutoPostBack="True" Text="全选" OnCheckedChanged="CheckBox2_CheckedChanged" />
<asp:Button ID="btnDeleteAll" runat="server" Text="删除选定" OnClick="btnDeleteAll_Click" /></p>
</form>
</body>
</html>
