/*
 * Lists, loads, adds, updates and deletes rows of the WebMenu table through the AccessDB helper.
 * Each read maps columns onto a new WebMenu, skipping null columns; writes pass values as
 * positional OLE DB parameters, while the by-id query and delete build the integer id into the SQL
 * text. Writes return whatever AccessDB.ExecuteNonQuery returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Entities;
using System.Data;
using System.Data.OleDb;
using Models.Interface;

namespace Models.Service
{
    public class WebMenuService : IWebMenu
    {
        public List<Entities.WebMenu> GetMenuList(int IsShow) {
            string strs;
            // Only IsShow == 1 returns every row; any other value, such as 0 or 2, returns only
            // rows whose IsShow is True. Both lists are sorted by OrderID ascending.
            if (IsShow == 1) strs = "select * from WebMenu order by OrderID asc";//后台显示
            else strs = "select * from WebMenu where IsShow=True order by OrderID asc";//前台显示

            List<Entities.WebMenu> list = new List<Entities.WebMenu>();
            OleDbDataReader reader = AccessDB.ExecuteReader(strs, null);
            try
            {
                while (reader.Read())
                {
                    // A new object per row, so each list entry is separate.
                    Entities.WebMenu menu = new Entities.WebMenu();
                    if (!Convert.IsDBNull(reader["MenuID"])) menu.MenuID = Convert.ToInt32(reader["MenuID"]);
                    if (!Convert.IsDBNull(reader["MenuName"])) menu.MenuName = reader["MenuName"].ToString();
                    if (!Convert.IsDBNull(reader["MenuUrl"])) menu.MenuUrl = reader["MenuUrl"].ToString();
                    if (!Convert.IsDBNull(reader["OrderID"])) menu.OrderID = Convert.ToInt32(reader["OrderID"]);
                    if (!Convert.IsDBNull(reader["IsBlank"])) menu.IsBlank = reader["IsBlank"].ToString();
                    if (!Convert.IsDBNull(reader["IsStation"])) menu.IsStation = reader["IsStation"].ToString();
                    // IsShow is compared with True in the query above, so it comes back through
                    // ToString as "True" or "False", not as a bool.
                    if (!Convert.IsDBNull(reader["IsShow"])) menu.IsShow = reader["IsShow"].ToString();
                    list.Add(menu);
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { reader.Close(); }
        }

        public Entities.WebMenu GetMenu(int MenuId)
        {
            // If no row matches, this empty WebMenu is returned rather than null, with MenuID left
            // at 0.
            Entities.WebMenu menu = new Entities.WebMenu();

            // MenuId is an int, so the concatenated text is only a number, e.g. 5 gives where
            // MenuId=5.
            string strsql = "select * from WebMenu where MenuId=" + MenuId;

            OleDbDataReader reader = AccessDB.ExecuteReader(strsql, null);

            try
            {
                if (reader.Read())
                {
                    if (!Convert.IsDBNull(reader["MenuID"])) menu.MenuID = Convert.ToInt32(reader["MenuID"]);
                    if (!Convert.IsDBNull(reader["MenuName"])) menu.MenuName = reader["MenuName"].ToString();
                    if (!Convert.IsDBNull(reader["MenuUrl"])) menu.MenuUrl = reader["MenuUrl"].ToString();
                    if (!Convert.IsDBNull(reader["OrderID"])) menu.OrderID = Convert.ToInt32(reader["OrderID"]);
                    if (!Convert.IsDBNull(reader["IsBlank"])) menu.IsBlank = reader["IsBlank"].ToString();
                    if (!Convert.IsDBNull(reader["IsStation"])) menu.IsStation = reader["IsStation"].ToString();
                    if (!Convert.IsDBNull(reader["IsShow"])) menu.IsShow = reader["IsShow"].ToString();
                }

                return menu;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                reader.Close();
            }
        }

        public int UpdateMenu(Entities.WebMenu menu)
        {
            // IsStation is never written here or by AddMenu; MenuID comes last in the array
            // because the provider binds by position and its placeholder is last in the SQL.
            string sql = "update WebMenu set MenuName=@MenuName,MenuUrl=@MenuUrl,OrderID=@OrderID,IsBlank=@IsBlank,IsShow=@IsShow where MenuID=@MenuID";
            OleDbParameter[] parameters ={new OleDbParameter("@MenuName",menu.MenuName),
                                          new OleDbParameter("@MenuUrl",menu.MenuUrl),
                                          new OleDbParameter("@OrderID",menu.OrderID),
                                          new OleDbParameter("@IsBlank",menu.IsBlank),
                                          new OleDbParameter("@IsShow",menu.IsShow),
                                          new OleDbParameter ("@MenuID",menu.MenuID)};

            return AccessDB.ExecuteNonQuery(sql, parameters);
        }


        public int AddMenu(Entities.WebMenu menu)
        {
            // MenuID is not supplied, and the new row's id is not read back.
            string sql = "insert into WebMenu(MenuName,MenuUrl,OrderID,IsBlank,IsShow) values (@MenuName,@MenuUrl,@OrderID,@IsBlank,@IsShow)";
            OleDbParameter[] parameters ={new OleDbParameter("@MenuName",menu.MenuName),
                                          new OleDbParameter("@MenuUrl",menu.MenuUrl),
                                          new OleDbParameter("@OrderID",menu.OrderID),
                                          new OleDbParameter("@IsBlank",menu.IsBlank),
                                          new OleDbParameter("@IsShow",menu.IsShow),
                                         };
            return AccessDB.ExecuteNonQuery(sql, parameters);
        }


        public int DelMenu(int MenuID)
        {
            // An id with no matching row deletes nothing.
            string strsql = "delete from WebMenu where MenuID=" + MenuID;
            return AccessDB.ExecuteNonQuery(strsql, null);
        }
    }
}
