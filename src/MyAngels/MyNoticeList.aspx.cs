public class MyAngels_MyNoticeList : WACommon.Web.BasePage, System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.UI.WebControls.Image imgUserPhoto220X220;
    
    protected global::UserControls_ProjectUpdates pu1;
    
    protected global::Project_UserControls_ProjectItem280X210 PI1;
    
    protected global::Project_UserControls_ProjectItem280X210 PI2;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Data loads only on the first GET, and postbacks keep what ViewState restores. Anonymous
    /// visitors are sent to login.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        if (!IsPostBack) {
            if (CurrentUser.IsAuthenticated) {
                Title = CurrentUser.DisplayName + ">>通知 - 微天使";
                // UserInfo is a plain property, not stored in ViewState, so it is null on
                // postbacks.
                UserInfo = dalUser.GetModel(CurrentUser.UserId);
                ShowNotice();
                return;
            }
            Response.Redirect("../Account/Login.aspx?MainTab=UserLogin");
        }
    }
    
    public global::WeiAngel.WAModel.Users.User UserInfo {
        get;
        set;
    }
    
    public int UpdateCount {
        get {
            if (this.ViewState["UpdateCount"] == null) {
                return 0;
            }
            return int.Parse(this.ViewState["UpdateCount"].ToString());
        }
        set {
            this.ViewState["UpdateCount"] = value;
        }
    }
    
    private void ShowNotice() {
        global::WeiAngel.WAModel.Users.User user = dalUser.GetModel(CurrentUser.UserId);
        if (user.Photo != null && user.Photo.Length > 0) {
            imgUserPhoto220X220.ImageUrl = string.IsNullOrEmpty(user.Photo) ? "../images/User_Default_220_220.jpg" : Utility.GetPictureUrl(user.Photo, "220x220");
        }
        // Notices arrive newest first. Only the first three are shown, and only those are marked
        // read. Controls with no notice keep CurProject null and render nothing.
        global::System.Collections.Generic.List<global::WeiAngel.WAModel.Projects.ProjectNoticeInfo> notices = noticeDAL.GetModelList("UserID=" + CurrentUser.UserId);
        UpdateCount = notices.Count;
        if (notices.Count > 0) {
            global::WeiAngel.WAModel.Projects.ProjectNoticeInfo first = notices[0];
            // Stored as the enum name, "Read".
            first.Status = global::WeiAngel.WAModel.Users.MessageStatus.Read.ToString();
            noticeDAL.Update(first);
            pu1.UpdateId = first.ProjectUpdateID;
            // The update and its project must both exist, because GetModel returns null and [0]
            // throws on an empty list.
            pu1.CurProject = projectDAL.GetProjectViewModelByProjectID(updateDAL.GetModel(first.ProjectUpdateID).ProjectID.Value)[0];
        }
        if (notices.Count > 1) {
            global::WeiAngel.WAModel.Projects.ProjectNoticeInfo second = notices[1];
            second.Status = global::WeiAngel.WAModel.Users.MessageStatus.Read.ToString();
            noticeDAL.Update(second);
            // Page 1 with size 1 gives limit 1 offset 0, the first project matching the id.
            PI1.CurProject = projectDAL.GetProjectShowModelList("project.ProjectID=" + updateDAL.GetModel(second.ProjectUpdateID).ProjectID.Value, 1, 1)[0];
        }
        if (notices.Count > 2) {
            global::WeiAngel.WAModel.Projects.ProjectNoticeInfo third = notices[2];
            third.Status = global::WeiAngel.WAModel.Users.MessageStatus.Read.ToString();
            noticeDAL.Update(third);
            PI2.CurProject = projectDAL.GetProjectShowModelList("project.ProjectID=" + updateDAL.GetModel(third.ProjectUpdateID).ProjectID.Value, 1, 1)[0];
        }
    }
    
    private global::WeiAngel.WADAL.Users.User dalUser = new global::WeiAngel.WADAL.Users.User();
    
    private global::WeiAngel.WADAL.Projects.ProjectNoticeInfo noticeDAL = new global::WeiAngel.WADAL.Projects.ProjectNoticeInfo();
    
    private global::WeiAngel.WADAL.Projects.Project projectDAL = new global::WeiAngel.WADAL.Projects.Project();
    
    private global::WeiAngel.WADAL.Projects.ProjectUpdate updateDAL = new global::WeiAngel.WADAL.Projects.ProjectUpdate();
}
