/*
 * Works on the UserInfo table: checks logins, reads and lists users, counts, adds and deletes
 * them, and updates nickname, password, login count and login time. Each user has two timestamp
 * columns, LoginTime1 and LoginTime2, used as a pair. UpdateLoginTime overwrites the older one
 * with Now(), and GetLastLoginTime returns the older one. So calling UpdateLoginTime first and
 * GetLastLoginTime after gives the time of the previous login. DateDiff turns the gap between two
 * times into a text of days, hours and minutes. Readers come from AccessDB.ExecuteReader and are
 * closed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;

namespace Models.Service
{
    public class UserInfoService : Models.Interface.IUserInfo
    {
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool GetLogin(Models.Entities.UserInfo user)
        {
            // The name and the stored password value are both matched exactly, and binding is by
            // position, so the parameter order below must stay name then password.
            string sql = "select * from UserInfo where UserName=@UserName and UserPassWord=@UserPassWord";
            OleDbParameter[] par = { new OleDbParameter("@UserName", user.UserName),
                                   new OleDbParameter("@UserPassWord", user.UserPassWord)
                                   };

            OleDbDataReader dr = AccessDB.ExecuteReader(sql, par);

            try
            {
                // Only whether a matching row exists matters; no column is read.
                if (dr.Read())
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 获得单个用户
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public Models.Entities.UserInfo GetUser(string UserName)
        {
            Models.Entities.UserInfo user = new Models.Entities.UserInfo();
            string sql = "select * from UserInfo where UserName=@UserName";
            // A null name is replaced by an empty string, which matches only a user whose name is
            // empty.
            OleDbParameter[] par = { new OleDbParameter("@UserName", UserName ?? "") };

            OleDbDataReader dr = AccessDB.ExecuteReader(sql, par);

            try
            {
                // With no match, the fresh UserInfo is returned instead of null, and its fields
                // keep the values the object started with.
                if (dr.Read())
                {
                    if (!Convert.IsDBNull(dr["UserID"])) user.UserID = Convert.ToInt32(dr["UserID"]);
                    if (!Convert.IsDBNull(dr["UserName"])) user.UserName = dr["UserName"].ToString();
                    if (!Convert.IsDBNull(dr["UserPassWord"])) user.UserPassWord = dr["UserPassWord"].ToString();
                    if (!Convert.IsDBNull(dr["NickName"])) user.NickName = dr["NickName"].ToString();
                    if (!Convert.IsDBNull(dr["LoginCount"])) user.LoginCount = Convert.ToInt32(dr["LoginCount"]);
                    // The value is turned into a string and parsed back, so the result depends on
                    // the current culture's date format.
                    if (!Convert.IsDBNull(dr["LoginTime1"])) user.LoginTime1 = Convert.ToDateTime(dr["LoginTime1"].ToString());
                    if (!Convert.IsDBNull(dr["LoginTime2"])) user.LoginTime2 = Convert.ToDateTime(dr["LoginTime2"].ToString());
                }

                return user;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 更新登陆次数
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public int UpdateLoginCount(string UserName)
        {
            // The increment happens inside the database in one statement, so the count is never
            // read into code first.
            string sql = "update UserInfo set LoginCount=LoginCount+1 where UserName=@UserName";
            OleDbParameter[] par = { new OleDbParameter("@UserName", UserName ?? "") };
            return AccessDB.ExecuteNonQuery(sql, par);
        }

        /// <summary>
        /// 更新登陆时间
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public int UpdateLoginTime(string UserName)
        {
            // Each of these two lines fetches the user again, so two queries run.
            DateTime LastLoginTime1 = Builder.BuildUserInfo().GetUser(UserName).LoginTime1;
            DateTime LastLoginTime2 = Builder.BuildUserInfo().GetUser(UserName).LoginTime2;

            // DateTime.CompareTo gives 1 only when LoginTime1 is later. With LoginTime1 at 10:00
            // and LoginTime2 at 09:00, LoginTime2 is set to Now(). On a tie, or when LoginTime1 is
            // earlier, LoginTime1 is overwritten.
            int i = LastLoginTime1.CompareTo(LastLoginTime2);
            string sql = "";
            if (i == 1)
                sql = "update UserInfo set LoginTime2=Now() where UserName=@UserName";
            else
                sql = "update UserInfo set LoginTime1=Now() where UserName=@UserName";

            OleDbParameter[] par = { new OleDbParameter("@UserName", UserName ?? "") };
            return AccessDB.ExecuteNonQuery(sql, par);
        }

        /// <summary>
        /// 获取最近一次登陆时间
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public DateTime GetLastLoginTime(string UserName)
        {
            DateTime LastLoginTime1 = Builder.BuildUserInfo().GetUser(UserName).LoginTime1;
            DateTime LastLoginTime2 = Builder.BuildUserInfo().GetUser(UserName).LoginTime2;

            // The earlier of the two is returned, because after UpdateLoginTime the later slot
            // holds the current login. On equal times LoginTime1 is returned.
            int i = LastLoginTime1.CompareTo(LastLoginTime2);

            DateTime LastLogin;

            if (i == 1)
                LastLogin = LastLoginTime2;
            else
                LastLogin = LastLoginTime1;

            return LastLogin;
        }

        /// <summary>
        /// 计算日期的时间差
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        public String DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            String dateDiff = null;
            try
            {
                // Subtracting TimeSpans built from Ticks gives the same value as DateTime1 -
                // DateTime2. Duration makes it non-negative, so the argument order does not
                // matter.
                TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
                TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
                TimeSpan ts = ts1.Subtract(ts2).Duration();
                String day = ts.Days.ToString();
                String hours = ts.Hours.ToString();
                String minutes = ts.Minutes.ToString();
                String seconds = ts.Seconds.ToString();

                // Units that are zero at the front are left out: 1 day 3 h 5 min gives "1天3小时5分钟",
                // 0 days 2 h 7 min gives "2小时7分钟", and 0 days 0 h 7 min gives "7分钟". Seconds never
                // appear.
                if (day == "0")
                {
                    if (day == "0" && hours == "0")
                        dateDiff = minutes + "分钟";
                    else
                        dateDiff = hours + "小时" + minutes + "分钟";
                }
                else
                    dateDiff = day + "天" + hours + "小时" + minutes + "分钟";

            }
            catch (Exception err)
            {
                throw err;
            }
            return dateDiff;
        }

        /// <summary>
        /// 获取最近一次登陆时间
        /// </summary>
        /// <param name="LoginTime1"></param>
        /// <param name="LoginTime2"></param>
        /// <returns></returns>
        public static DateTime GetLastLoginTime(DateTime LoginTime1, DateTime LoginTime2)
        {
            // Does the same earlier-of-two choice on values the caller already holds, with no
            // database query.
            int i = LoginTime1.CompareTo(LoginTime2);

            DateTime LastLogin;

            if (i == 1)
                LastLogin = LoginTime2;
            else
                LastLogin = LoginTime1;

            return LastLogin;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public int UpdatePassW(Models.Entities.UserInfo user)
        {
            string sql = "update UserInfo set UserPassWord=@UserPassWord where UserName=@UserName";
            // Password comes first because its placeholder comes before the WHERE clause's
            // UserName, and binding is by position.
            OleDbParameter[] par = {new OleDbParameter("@UserPassWord",user.UserPassWord),
                                   new OleDbParameter("@UserName",user.UserName)
                                   };
            return AccessDB.ExecuteNonQuery(sql, par);
        }

        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public int AddUser(Models.Entities.UserInfo user)
        {
            // Only name, password and nickname are inserted; the other columns take whatever the
            // table supplies.
            string sql = "insert into UserInfo(UserName,UserPassWord,NickName) values (@UserName,@UserPassWord,@NickName)";
            OleDbParameter[] par = {new OleDbParameter("@UserName",user.UserName),
                                    new OleDbParameter("@UserPassWord",user.UserPassWord),
                                    new OleDbParameter("@NickName",user.NickName)};
            return AccessDB.ExecuteNonQuery(sql, par);
        }

        /// <summary>
        /// 获得用户信息
        /// </summary>
        /// <returns></returns>
        public List<Models.Entities.UserInfo> GetUserList(string UserName)
        {
            // Lists every user except the named one, with the highest UserID first.
            string sql = "select * from UserInfo where not UserName=@UserName order by UserID desc";
            OleDbParameter[] par = { new OleDbParameter("@UserName", UserName ?? "") };

            List<Models.Entities.UserInfo> GetList = new List<Models.Entities.UserInfo>();
            OleDbDataReader dr = AccessDB.ExecuteReader(sql, par);

            try
            {
                while (dr.Read())
                {
                    Models.Entities.UserInfo user = new Models.Entities.UserInfo();
                    if (!Convert.IsDBNull(dr["UserID"])) user.UserID = Convert.ToInt32(dr["UserID"]);
                    if (!Convert.IsDBNull(dr["UserName"])) user.UserName = dr["UserName"].ToString();
                    if (!Convert.IsDBNull(dr["UserPassWord"])) user.UserPassWord = dr["UserPassWord"].ToString();
                    if (!Convert.IsDBNull(dr["NickName"])) user.NickName = dr["NickName"].ToString();
                    if (!Convert.IsDBNull(dr["LoginCount"])) user.LoginCount = Convert.ToInt32(dr["LoginCount"]);
                    if (!Convert.IsDBNull(dr["LoginTime1"])) user.LoginTime1 = Convert.ToDateTime(dr["LoginTime1"].ToString());
                    if (!Convert.IsDBNull(dr["LoginTime2"])) user.LoginTime2 = Convert.ToDateTime(dr["LoginTime2"].ToString());
                    GetList.Add(user);
                }
                return GetList;
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public int DelUser(int UserID)
        {
            // UserID is an int, so only a number is placed in the SQL text.
            string sql = "delete from UserInfo where UserID=" + UserID;
            return AccessDB.ExecuteNonQuery(sql, null);
        }

        /// <summary>
        /// 统计用户数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            string sql = "select count(*) from UserInfo";
            return AccessDB.ExecuteScalar(sql, null);
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public int UpdateUser(Models.Entities.UserInfo user)
        {
            // Only NickName changes, and the row is found by UserName, not UserID.
            string sql = "update UserInfo set NickName=@NickName where UserName=@UserName";
            OleDbParameter[] par = {new OleDbParameter("@NickName",user.NickName),
                                    new OleDbParameter("@UserName",user.UserName)
                                   };
            return AccessDB.ExecuteNonQuery(sql, par);
        }
    }
}
