/// <summary>
/// Builds a user's profile page. It works out whose page to show from the "adr" query value or from
/// the signed-in user, keeps that user, their counts and their web URL table in view state, and
/// fills the one repeater named by the "tab" query value. Page_Load calls InitPageData and then
/// binds the whole page, so markup expressions can read the stored values. repSupList_ItemDataBound
/// turns each activity item into one of several user controls, chosen by its ActiveTypeId. All data
/// access goes through the readonly data-layer fields created for each page instance.
/// </summary>
public class Myangels_Index : WACommon.Web.BasePage, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.WebControls.Repeater retActiveList;
    
    protected global::System.Web.UI.WebControls.Repeater repCreatedList;
    
    protected global::System.Web.UI.WebControls.Repeater repSupportedList;
    
    protected global::System.Web.UI.WebControls.Repeater repStarredList;
    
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
    
    public global::WeiAngel.WAModel.Users.User UserInfo {
        get;
        set;
    }
    
    /// <summary>
    /// Only the four listed values are accepted, compared exactly. A missing value, an unknown one
    /// or a different case, such as "Starred", falls back to "active". The query string is read
    /// again on every access.
    /// </summary>
    public string CurrentTab {
        get {
            string tab = global::WACommon.Web.QueryHelper.QueryString("tab");
            string[] tabs = new string[] { "active", "supported", "created", "starred" };
            foreach (string item in tabs) {
                if (item == tab) {
                    return tab;
                }
            }
            return tabs[0];
        }
    }
    
    /// <summary>
    /// This getter has side effects. It may set Title or redirect, and each read repeats the user
    /// lookups. With no "adr", a signed-in user gets their own homepage address and an anonymous
    /// visitor is sent to login. With "adr" given, the title comes from the signed-in user's
    /// display name, or for an anonymous visitor from the address owner's nickname. If no owner is
    /// found, the title is left unchanged.
    /// </summary>
    public string Address {
        get {
            string address = global::WACommon.Web.QueryHelper.QueryString("adr");
            if (string.IsNullOrEmpty(address)) {
                if (CurrentUser.IsAuthenticated) {
                    global::WeiAngel.WAModel.Users.User user = _dalUser.GetModel(CurrentUser.UserId);
                    address = user.HomepageAddress;
                    Title = user.NickName + " - 微天使";
                } else {
                    Response.Redirect("../Account/Login.aspx?MainTab=UserLogin");
                }
            } else if (CurrentUser.IsAuthenticated) {
                Title = CurrentUser.DisplayName + " - 微天使";
            } else {
                global::WeiAngel.WAModel.Users.User addressUser = _dalUser.GetUserInfoByAddress(address);
                if (addressUser != null) {
                    Title = addressUser.NickName + ">>我的天使 - 微天使";
                }
            }
            return address;
        }
    }
    
    /// <summary>
    /// Kept in ViewState, so the User type has to be serializable for the page to save its state.
    /// </summary>
    public global::WeiAngel.WAModel.Users.User AddressUser {
        get {
            if (this.ViewState["AddressUser"] == null) {
                return null;
            }
            return this.ViewState["AddressUser"] as global::WeiAngel.WAModel.Users.User;
        }
        private set {
            this.ViewState["AddressUser"] = value;
        }
    }
    
    /// <summary>
    /// Reads back 0 when nothing has been stored yet. Otherwise it parses the stored value's text,
    /// so a stored 7 comes back as 7.
    /// </summary>
    public int CreatedCount {
        get {
            if (this.ViewState["CreatedCount"] == null) {
                return 0;
            }
            return int.Parse(this.ViewState["CreatedCount"].ToString());
        }
        private set {
            this.ViewState["CreatedCount"] = value;
        }
    }
    
    public int SupportCount {
        get {
            if (this.ViewState["SupportCount"] == null) {
                return 0;
            }
            return int.Parse(this.ViewState["SupportCount"].ToString());
        }
        private set {
            this.ViewState["SupportCount"] = value;
        }
    }
    
    public int StarredCount {
        get {
            if (this.ViewState["StarredCount"] == null) {
                return 0;
            }
            return int.Parse(this.ViewState["StarredCount"].ToString());
        }
        private set {
            this.ViewState["StarredCount"] = value;
        }
    }
    
    /// <summary>
    /// Holds the first table of the web URL query for the displayed user. It is null until
    /// InitPageData sets it.
    /// </summary>
    public global::System.Data.DataTable UrlList {
        get {
            if (this.ViewState["UrlList"] == null) {
                return null;
            }
            return this.ViewState["UrlList"] as global::System.Data.DataTable;
        }
        private set {
            this.ViewState["UrlList"] = value;
        }
    }
    
    /// <summary>
    /// InitPageData has to run first so that the data-binding expressions evaluated by
    /// Page.DataBind see the user and counts. There is no postback check, so the page reloads
    /// everything on every request.
    /// </summary>
    protected void Page_Load(object sender, global::System.EventArgs e) {
        InitPageData();
        this.Page.DataBind();
    }
    
    private void InitPageData() {
        // Reading Address here is what sets the page title, or redirects anonymous visitors who
        // gave no address.
        AddressUser = _dalUser.GetUserInfoByAddress(Address);
        if (AddressUser == null) {
            // Response.Redirect with one argument ends the response by throwing
            // ThreadAbortException, so the lines below do not run when no user matches.
            Response.Redirect("../Account/Login.aspx?MainTab=UserLogin");
        }
        CreatedCount = _dalProject.GetCreatedCountByUser(AddressUser.UserID);
        SupportCount = _dalProject.GetSupportedCountByUser(AddressUser.UserID);
        // Starred items are keyed by the user's email rather than UserID, the same as the starred
        // list further down.
        StarredCount = _dalSubscribe.GetCountByUserEmail(AddressUser.Email);
        // The filter string is built from the numeric UserID, and only Tables[0] of the returned
        // DataSet is kept.
        UrlList = _dalWebUrl.GetList("UserId=" + AddressUser.UserID).Tables[0];
        // CurrentTab yields a single value, so exactly one of these four branches binds its
        // repeater. The other repeaters stay unbound and render no items.
        if (CurrentTab == "active") {
            global::System.Collections.Generic.List<global::WeiAngel.WAModel.ViewModels.ActiveViewModel> actives = _dalActive.GetViewModelListByUserId(10, AddressUser.UserID);
            retActiveList.DataSource = actives;
            retActiveList.DataBind();
        }
        if (CurrentTab == "created") {
            global::System.Collections.Generic.IList<global::WeiAngel.WAModel.ViewModels.ProjectViewModel> created = _dalProject.GetProjectViewModelByCreator(AddressUser.UserID);
            repCreatedList.DataSource = created;
            repCreatedList.DataBind();
        }
        if (CurrentTab == "supported") {
            global::System.Collections.Generic.IList<global::WeiAngel.WAModel.ViewModels.ProjectViewModel> supported = _dalProject.GetProjectViewModelBySupporter(AddressUser.UserID);
            repSupportedList.DataSource = supported;
            repSupportedList.DataBind();
        }
        if (CurrentTab == "starred") {
            global::System.Collections.Generic.IList<global::WeiAngel.WAModel.ViewModels.ProjectViewModel> starred = _dalProject.GetProjectViewModelByStarred(AddressUser.Email);
            repStarredList.DataSource = starred;
            repStarredList.DataBind();
        }
    }
    
    /// <summary>
    /// Expects items of type ActiveViewModel. Any other DataItem, including the null one on header
    /// and footer items, returns without adding anything.
    /// </summary>
    protected void repSupList_ItemDataBound(object sender, global::System.Web.UI.WebControls.RepeaterItemEventArgs e) {
        global::System.Web.UI.WebControls.PlaceHolder ph = e.Item.FindControl("ph") as global::System.Web.UI.WebControls.PlaceHolder;
        global::WeiAngel.WAModel.ViewModels.ActiveViewModel active = e.Item.DataItem as global::WeiAngel.WAModel.ViewModels.ActiveViewModel;
        if (active == null) {
            return;
        }
        // ActiveTypeId must have a value, because .Value is read directly. Each case loads a fresh
        // user control into the item's "ph" placeholder.
        switch (active.ActiveTypeId.Value) {
            case 1: {
                global::UserControls_ProjectItem item = (global::UserControls_ProjectItem)LoadControl("../UserControls/ProjectItem.ascx");
                item.CurProject = active.ProjectModel;
                item.ActiveType = "create";
                item.Active = active;
                ph.Controls.Add(item);
                return;
            }
            case 2: {
                global::UserControls_ProjectUpdates updates = (global::UserControls_ProjectUpdates)LoadControl("../UserControls/ProjectUpdates.ascx");
                // Case 2 requires UpdateId to have a value, and case 3 likewise requires
                // CommentId.
                updates.UpdateId = active.UpdateId.Value;
                updates.CurProject = active.ProjectModel;
                ph.Controls.Add(updates);
                return;
            }
            case 3: {
                global::UserControls_ProjectComment comment = (global::UserControls_ProjectComment)LoadControl("../UserControls/ProjectComment.ascx");
                comment.CurProject = active.ProjectModel;
                comment.CommentId = active.CommentId.Value;
                ph.Controls.Add(comment);
                return;
            }
            case 4: {
                global::UserControls_ProjectItem item = (global::UserControls_ProjectItem)LoadControl("../UserControls/ProjectItem.ascx");
                // Looks up the backing records for the displayed user and this project and takes
                // the first one, so at least one record must exist.
                global::WeiAngel.WAModel.Projects.ProjectBack back = _dalBack.GetModelList("UserID=" + AddressUser.UserID + " and ProjectID=" + active.ProjectModel.ProjectId.Value)[0];
                // A Cancelled back leaves the placeholder empty, so that entry renders as nothing.
                if (back.Status != global::WeiAngel.WAModel.Projects.BackStatus.Cancelled.ToString()) {
                    item.ActiveType = "support";
                    item.Active = active;
                    item.CurProject = active.ProjectModel;
                    ph.Controls.Add(item);
                }
                return;
            }
            // Type ids other than 1 to 4 add no control.
            default:
                return;
        }
    }
    
    /// <summary>
    /// These data-layer objects are created anew with each page instance and are used by both
    /// InitPageData and the item-bound handler.
    /// </summary>
    private readonly global::WeiAngel.WADAL.Projects.Project _dalProject = new global::WeiAngel.WADAL.Projects.Project();
    
    private readonly global::WeiAngel.WADAL.Projects.ProjectBack _dalBack = new global::WeiAngel.WADAL.Projects.ProjectBack();
    
    private readonly global::WeiAngel.WADAL.Users.User _dalUser = new global::WeiAngel.WADAL.Users.User();
    
    private readonly global::WeiAngel.WADAL.Management.Subscribe _dalSubscribe = new global::WeiAngel.WADAL.Management.Subscribe();
    
    private readonly global::WeiAngel.WADAL.Users.UserWebURL _dalWebUrl = new global::WeiAngel.WADAL.Users.UserWebURL();
    
    private readonly global::WeiAngel.WADAL.Users.Active _dalActive = new global::WeiAngel.WADAL.Users.Active();
}
