/*
 * Contract for user accounts: a login check returning bool, login count and time updates keyed by
 * UserName, password and profile updates, and listing, adding, deleting and counting users. It
 * also has DateDiff, which turns two DateTime values into a string.
 */
using System;
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IUserInfo
    {
        bool GetLogin(UserInfo user);
        int UpdateLoginCount(string UserName);
        UserInfo GetUser(string UserName);
        int UpdateLoginTime(string UserName);
        DateTime GetLastLoginTime(string UserName);
        string DateDiff(DateTime DateTime1, DateTime DateTime2);
        int UpdatePassW(UserInfo user);
        List<UserInfo> GetUserList(string UserName);
        int AddUser(UserInfo user);
        int DelUser(int UserID);
        int GetCount();
        int UpdateUser(UserInfo user);
    }
}
