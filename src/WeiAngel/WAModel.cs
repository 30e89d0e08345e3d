/*
 * Plain data classes that the data layer fills by matching property names to column names. The
 * nullable ints let a missing column or a NULL value stay null instead of becoming 0.
 */
namespace WeiAngel.WAModel.Users {
    [System.Serializable]
    public class User {
        public int UserID { get; set; }

        public string Email { get; set; }

        public string NickName { get; set; }

        public string HomepageAddress { get; set; }

        public string Photo { get; set; }
    }

    public enum MessageStatus {
        Read
    }
}

namespace WeiAngel.WAModel.ViewModels {
    public class ProjectViewModel {
        public int? ProjectId { get; set; }

        public string ProjectName { get; set; }
    }

    public class ActiveViewModel {
        public int? ActiveTypeId { get; set; }

        public int? UpdateId { get; set; }

        public int? CommentId { get; set; }

        /// <summary>
        /// No column feeds this property; the data layer sets it separately from the same joined
        /// row.
        /// </summary>
        public ProjectViewModel ProjectModel { get; set; }
    }
}

namespace WeiAngel.WAModel.Projects {
    public class ProjectBack {
        public string Status { get; set; }
    }

    public enum BackStatus {
        /// <summary>
        /// The data layer compares this member's name, as text, with ProjectBack.Status.
        /// </summary>
        Cancelled
    }

    public class ProjectNoticeInfo {
        public int NoticeID { get; set; }

        public int ProjectUpdateID { get; set; }

        public string Status { get; set; }
    }

    public class ProjectUpdate {
        public int? ProjectID { get; set; }

        public string Content { get; set; }
    }

    public class ProjectComment {
        public string Content { get; set; }
    }
}
