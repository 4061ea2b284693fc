/*
 * Contract for link entries: a list filtered by a logo-URL string, plus add, delete, lookup,
 * update and a total count.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface ILinks
    {
        List<Links> GetLinkList(string IfLogoUrl);
        int AddLink(Links link);
        int DelLink(int LinkID);
        Links GetLink(int LinkID);
        int UpdateLink(Links link);
        int GetCount();
    }
}
