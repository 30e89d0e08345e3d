<%@ Page Language="C#" Inherits="Myangels_Index" %>
<html>
<head runat="server"></head>
<body>
<h1><%= AddressUser.NickName %></h1>
<p>Created: <%= CreatedCount %>, supported: <%= SupportCount %>, starred: <%= StarredCount %></p>
<% foreach (System.Data.DataRow row in UrlList.Rows) { %><a href="<%= row["WebURL"] %>"><%= row["WebURL"] %></a> <% } %>
<p><% foreach (string tab in new string[] { "active", "created", "supported", "starred" }) { %><a href="?tab=<%= tab %>&amp;adr=<%= Server.UrlEncode(WACommon.Web.QueryHelper.QueryString("adr")) %>"><%= tab %></a> <% } %></p>
<asp:Repeater ID="retActiveList" runat="server" OnItemDataBound="repSupList_ItemDataBound"><ItemTemplate><p><asp:PlaceHolder ID="ph" runat="server" /></p></ItemTemplate></asp:Repeater>
<asp:Repeater ID="repCreatedList" runat="server"><ItemTemplate><p><%# Eval("ProjectName") %></p></ItemTemplate></asp:Repeater>
<asp:Repeater ID="repSupportedList" runat="server"><ItemTemplate><p><%# Eval("ProjectName") %></p></ItemTemplate></asp:Repeater>
<asp:Repeater ID="repStarredList" runat="server"><ItemTemplate><p><%# Eval("ProjectName") %></p></ItemTemplate></asp:Repeater>
</body>
</html>
