<%-- Stand-in for the site's sign-in page (not part of this code): ?uid=N signs in that user. --%>
<%@ Page Language="C#" Inherits="WACommon.Web.BasePage" %>
<script runat="server">
void Page_Load(object sender, EventArgs e) {
    int uid;
    int.TryParse(WACommon.Web.QueryHelper.QueryString("uid"), out uid);
    WeiAngel.WAModel.Users.User user = new WeiAngel.WADAL.Users.User().GetModel(uid);
    if (user != null) {
        CurrentUser = new WACommon.Web.LoginUser { UserId = user.UserID, DisplayName = user.NickName };
        Response.Redirect("../MyAngels/Index.aspx");
    }
}
</script>
<html><body>
<p>Sign in with the UserID of a user that exists.</p>
<form method="get"><input name="uid" /> <input type="submit" value="Sign in" /></form>
</body></html>
