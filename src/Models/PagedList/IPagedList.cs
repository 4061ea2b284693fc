using System.Collections.Generic;


namespace Models.PagedList
{
    /// <summary>
    /// 分页接口
    /// </summary>
    public interface IPagedList<T> : IList<T>
    {
        /// <summary>
        /// 总页数
        /// </summary>
        int PageCount { get; }

        /// <summary>
        /// 记录总数
        /// </summary>
        int TotalItemCount { get; }


        /// <summary>
        /// 当前页面索引
        /// </summary>
        int PageIndex { get; }

        /// <summary>
        /// 当前页面数
        /// </summary>
        int PageNumber { get; }

        /// <summary>
        /// 页面大小
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// 是否有上一页
        /// </summary>
        bool HasPreviousPage { get; }

        /// <summary>
        /// 是否有下一页
        /// </summary>
        bool HasNextPage { get; }

        /// <summary>
        /// 是否为第一页
        /// </summary>
        bool IsFirstPage { get; }

        /// <summary>
        /// 是否为最后一页
        /// </summary>
        bool IsLastPage { get; } 
    }
}
