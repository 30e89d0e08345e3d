<%@ Control Language="C#" Inherits="Project_UserControls_ProjectItem280X210" %>
<p><%= CurProject.ProjectName %></p>
