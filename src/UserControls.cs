/// <summary>
/// Base user control for project-bound controls: it renders its markup only once CurProject has
/// been set, and each derived control adds the ids or activity data it displays.
/// </summary>
public class ProjectControl : System.Web.UI.UserControl {
    public global::WeiAngel.WAModel.ViewModels.ProjectViewModel CurProject { get; set; }

    protected override void Render(System.Web.UI.HtmlTextWriter writer) {
        // A control whose CurProject was never assigned writes nothing at all, not even its
        // surrounding markup.
        if (CurProject != null) {
            base.Render(writer);
        }
    }
}

public class UserControls_ProjectItem : ProjectControl {
    public string ActiveType { get; set; }

    public global::WeiAngel.WAModel.ViewModels.ActiveViewModel Active { get; set; }
}

public class UserControls_ProjectUpdates : ProjectControl {
    public int UpdateId { get; set; }
}

public class UserControls_ProjectComment : ProjectControl {
    public int CommentId { get; set; }
}

public class Project_UserControls_ProjectItem280X210 : ProjectControl {
}
