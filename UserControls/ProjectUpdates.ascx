<%@ Control Language="C#" Inherits="UserControls_ProjectUpdates" %>
<%= CurProject.ProjectName %>: <%= new WeiAngel.WADAL.Projects.ProjectUpdate().GetModel(UpdateId).Content %>
