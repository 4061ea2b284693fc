/*
 * View page class for tagadd, with no members of its own.
 */
using System.Web;
using System.Web.Mvc;
using Models.Entities;
using Models;
using Models.Interface;
using Models.Service;

namespace Views.manage
{
    public class tagadd : ViewPage
    {
    }
}
