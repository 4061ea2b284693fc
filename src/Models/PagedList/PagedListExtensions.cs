/*
 * Extension that wraps any sequence in a PagedList using a 0-based page index.
 */
using System.Collections.Generic;
namespace Models.PagedList
{
    public static class PagedListExtensions
    {
        public static IPagedList<T> ToPagedList<T>(this IEnumerable<T> superset, int index, int pageSize)
        {
          return new PagedList<T>(superset, index, pageSize);
        }
    }
}
