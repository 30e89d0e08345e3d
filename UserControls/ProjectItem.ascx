<%@ Control Language="C#" Inherits="UserControls_ProjectItem" %>
<%= CurProject.ProjectName %> (<%= ActiveType %>)
