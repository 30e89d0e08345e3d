<%@ Page Language="C#" Inherits="MyAngels_MyNoticeList" %>
<%@ Register TagPrefix="wa" TagName="ProjectUpdates" Src="~/UserControls/ProjectUpdates.ascx" %>
<%@ Register TagPrefix="wa" TagName="ProjectItem280X210" Src="~/Project/UserControls/ProjectItem280X210.ascx" %>
<html>
<head runat="server"></head>
<body>
<asp:Image ID="imgUserPhoto220X220" runat="server" />
<h1><%= UserInfo.NickName %></h1>
<p>Notices: <%= UpdateCount %></p>
<wa:ProjectUpdates ID="pu1" runat="server" />
<wa:ProjectItem280X210 ID="PI1" runat="server" />
<wa:ProjectItem280X210 ID="PI2" runat="server" />
</body>
</html>
