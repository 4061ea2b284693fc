/*
 * Contract for site menu items: a list filtered by an int show flag, plus lookup, update, add and
 * delete by menu ID.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IWebMenu
    {
        List<WebMenu> GetMenuList(int isshow);
        WebMenu GetMenu(int MenuId);
        int UpdateMenu(WebMenu menu);
        int AddMenu(WebMenu menu);
        int DelMenu(int MenuID);
    }
}
