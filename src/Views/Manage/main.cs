/*
 * MVC view page typed to take a list of Article entities.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Models.Entities;
using Models.Service;

namespace Views.manage
{
    public class main : ViewPage<List<Article>>
    {
    }
}
