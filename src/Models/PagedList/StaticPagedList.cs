/*
 * Holds one page of items that was already fetched. The constructor hands the page index, page
 * size and total item count to the base class, then adds the given subset as this page's items.
 */
using System.Collections.Generic;

namespace Models.PagedList
{
    /// <summary>
    /// 分页类
    /// </summary>
    public class StaticPagedList<T> : BasePagedList<T> 
    { 
        #region 构造函数

        public StaticPagedList(IEnumerable<T> subset, int index, int pageSize, int totalItemCount)
            : base(index, pageSize, totalItemCount)
        {
            this.AddRange(subset);
        }
        #endregion
    }
}
