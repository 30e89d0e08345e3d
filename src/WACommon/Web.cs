/*
 * Keeps login state for pages in the session and gives a shortcut for reading query-string values
 * from the current request.
 */
namespace WACommon.Web {
    public class BasePage : System.Web.UI.Page {
        public LoginUser CurrentUser {
            get {
                // When the session holds no LoginUser, a fresh unauthenticated one is returned but
                // not stored, so callers never receive null.
                return Session["CurrentUser"] as LoginUser ?? new LoginUser();
            }
            set {
                Session["CurrentUser"] = value;
            }
        }
    }

    public class LoginUser {
        public bool IsAuthenticated {
            get {
                // The default UserId of 0, or any negative id, counts as not logged in.
                return UserId > 0;
            }
        }

        public int UserId { get; set; }

        public string DisplayName { get; set; }
    }

    public static class QueryHelper {
        public static string QueryString(string name) {
            // Gives null when the key is absent from the query string.
            return System.Web.HttpContext.Current.Request.QueryString[name];
        }
    }
}
