/*
 * Data access over SQLite: each helper opens a new connection from the "WeiAngel" connection
 * string, binds its arguments by position as @p0, @p1 and so on, runs one statement and then
 * disposes the connection. Result rows become model objects by matching column names to property
 * names. The per-table classes below only supply SQL text and argument order to these helpers, and
 * some of them append where clauses written by the caller without change.
 */
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
using Model = WeiAngel.WAModel;

namespace WeiAngel.WADAL {
    public static class DbHelperSQL {
        /// <summary>
        /// Returns a command whose connection is already open; the caller owns both and must
        /// dispose them, as the three runners below do with their paired using blocks.
        /// </summary>
        private static SqliteCommand Command(string sql, object[] values) {
            SqliteConnection conn = new SqliteConnection(System.Configuration.ConfigurationManager.ConnectionStrings["WeiAngel"].ConnectionString);
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++) {
                // The i-th argument becomes @pi, so the SQL text must number its placeholders to
                // match the order of the arguments.
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        public static DataSet Query(string sql, params object[] values) {
            // The second using disposes the connection that Command opened, which would otherwise
            // stay open after the call.
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection) {
                DataSet ds = new DataSet();
                new SqliteDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }

        public static int GetCount(string sql, params object[] values) {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection) {
                // Reads the first column of the first row; a null result converts to 0.
                return System.Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        public static void ExecuteSql(string sql, params object[] values) {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection) {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Copies each public property whose name appears as a column; a property with no matching
        /// column, or with a NULL value, keeps the default from new T().
        /// </summary>
        public static T ToModel<T>(DataRow row) where T : new() {
            T model = new T();
            foreach (System.Reflection.PropertyInfo p in typeof(T).GetProperties()) {
                if (row.Table.Columns.Contains(p.Name) && row[p.Name] != System.DBNull.Value) {
                    // Convert.ChangeType cannot target Nullable<T>, so an int? property is
                    // converted to int first; a 64-bit integer cell holding 7 becomes int 7 and
                    // then fills the int? property.
                    System.Type type = System.Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(model, System.Convert.ChangeType(row[p.Name], type), null);
                }
            }
            return model;
        }

        public static List<T> GetModelList<T>(string sql, params object[] values) where T : new() {
            List<T> list = new List<T>();
            // Only the first result table is read; a query with no rows gives an empty list.
            foreach (DataRow row in Query(sql, values).Tables[0].Rows) {
                list.Add(ToModel<T>(row));
            }
            return list;
        }

        public static T GetModel<T>(string sql, params object[] values) where T : class, new() {
            List<T> list = GetModelList<T>(sql, values);
            // Null when no row matched; when several rows match, only the first is kept and the
            // rest are discarded.
            return list.Count > 0 ? list[0] : null;
        }
    }
}

namespace WeiAngel.WADAL.Users {
    public class User {
        public Model.Users.User GetModel(int userId) {
            return DbHelperSQL.GetModel<Model.Users.User>("select * from Users where UserID=@p0", userId);
        }

        public Model.Users.User GetUserInfoByAddress(string address) {
            return DbHelperSQL.GetModel<Model.Users.User>("select * from Users where HomepageAddress=@p0", address);
        }
    }

    public class UserWebURL {
        public DataSet GetList(string strWhere) {
            // strWhere is placed after "where" as written, with no arguments, so it must be
            // complete SQL for the UserWebURL table.
            return DbHelperSQL.Query("select * from UserWebURL where " + strWhere);
        }
    }

    public class Active {
        public List<Model.ViewModels.ActiveViewModel> GetViewModelListByUserId(int top, int userId) {
            List<Model.ViewModels.ActiveViewModel> list = new List<Model.ViewModels.ActiveViewModel>();
            // Newest activities come first, at most top rows; the join adds ProjectName to each
            // row.
            DataSet ds = DbHelperSQL.Query("select a.*, p.ProjectName from Active a join Project p on p.ProjectID=a.ProjectID where a.UserID=@p0 order by a.ActiveID desc limit @p1", userId, top);
            foreach (DataRow row in ds.Tables[0].Rows) {
                Model.ViewModels.ActiveViewModel active = DbHelperSQL.ToModel<Model.ViewModels.ActiveViewModel>(row);
                // The same joined row also fills the nested project model, which takes only the
                // columns whose names match its own properties.
                active.ProjectModel = DbHelperSQL.ToModel<Model.ViewModels.ProjectViewModel>(row);
                list.Add(active);
            }
            return list;
        }
    }
}

namespace WeiAngel.WADAL.Management {
    public class Subscribe {
        public int GetCountByUserEmail(string email) {
            // Counts distinct projects, so several subscriptions by one email to the same project
            // count once.
            return DbHelperSQL.GetCount("select count(distinct ProjectID) from Subscribe where Email=@p0", email);
        }
    }
}

namespace WeiAngel.WADAL.Projects {
    public class Project {
        private const string Supported = "ProjectID in (select ProjectID from ProjectBack where UserID=@p0 and Status<>@p1)";

        /// <summary>
        /// The enum member's name as text, compared with ProjectBack.Status inside Supported.
        /// </summary>
        private static readonly string Cancelled = Model.Projects.BackStatus.Cancelled.ToString();

        private List<Model.ViewModels.ProjectViewModel> GetList(string strWhere, params object[] values) {
            // Selects only the two columns the view model carries; the caller's condition, and any
            // clauses after it, follow "where" unchanged.
            return DbHelperSQL.GetModelList<Model.ViewModels.ProjectViewModel>("select ProjectID, ProjectName from Project where " + strWhere, values);
        }

        public int GetCreatedCountByUser(int userId) {
            return DbHelperSQL.GetCount("select count(*) from Project where UserID=@p0", userId);
        }

        public int GetSupportedCountByUser(int userId) {
            // A project backed several times by the same user is counted once, because the
            // subquery is used as an in list.
            return DbHelperSQL.GetCount("select count(*) from Project where " + Supported, userId, Cancelled);
        }

        public List<Model.ViewModels.ProjectViewModel> GetProjectViewModelByCreator(int userId) {
            return GetList("UserID=@p0", userId);
        }

        public List<Model.ViewModels.ProjectViewModel> GetProjectViewModelBySupporter(int userId) {
            return GetList(Supported, userId, Cancelled);
        }

        public List<Model.ViewModels.ProjectViewModel> GetProjectViewModelByStarred(string email) {
            return GetList("ProjectID in (select ProjectID from Subscribe where Email=@p0)", email);
        }

        public List<Model.ViewModels.ProjectViewModel> GetProjectViewModelByProjectID(int projectId) {
            return GetList("ProjectID=@p0", projectId);
        }

        public List<Model.ViewModels.ProjectViewModel> GetProjectShowModelList(string strWhere, int pageIndex, int pageSize) {
            // Pages start at 1: pageIndex 3 with pageSize 10 gives limit 10 offset 20, which is
            // rows 21 to 30 in ProjectID order. strWhere cannot bind arguments of its own, because
            // @p0 and @p1 hold the paging values.
            return GetList(strWhere + " order by ProjectID limit @p0 offset @p1", pageSize, (pageIndex - 1) * pageSize);
        }
    }

    public class ProjectBack {
        public List<Model.Projects.ProjectBack> GetModelList(string strWhere) {
            // The condition text is appended as written, and no arguments are bound.
            return DbHelperSQL.GetModelList<Model.Projects.ProjectBack>("select * from ProjectBack where " + strWhere);
        }
    }

    public class ProjectNoticeInfo {
        public List<Model.Projects.ProjectNoticeInfo> GetModelList(string strWhere) {
            // The condition text is appended as written; the newest notices come first.
            return DbHelperSQL.GetModelList<Model.Projects.ProjectNoticeInfo>("select * from ProjectNoticeInfo where " + strWhere + " order by NoticeID desc");
        }

        public void Update(Model.Projects.ProjectNoticeInfo model) {
            // Only Status is written back; the model's other fields are ignored.
            DbHelperSQL.ExecuteSql("update ProjectNoticeInfo set Status=@p0 where NoticeID=@p1", model.Status, model.NoticeID);
        }
    }

    public class ProjectUpdate {
        public Model.Projects.ProjectUpdate GetModel(int projectUpdateId) {
            return DbHelperSQL.GetModel<Model.Projects.ProjectUpdate>("select * from ProjectUpdate where ProjectUpdateID=@p0", projectUpdateId);
        }
    }

    public class ProjectComment {
        public Model.Projects.ProjectComment GetModel(int commentId) {
            return DbHelperSQL.GetModel<Model.Projects.ProjectComment>("select * from ProjectComment where CommentID=@p0", commentId);
        }
    }
}
