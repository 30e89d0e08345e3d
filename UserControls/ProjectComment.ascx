<%@ Control Language="C#" Inherits="UserControls_ProjectComment" %>
<%= CurProject.ProjectName %>: <%= new WeiAngel.WADAL.Projects.ProjectComment().GetModel(CommentId).Content %>
