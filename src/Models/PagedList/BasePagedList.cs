namespace Models.PagedList {
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// A base paged list implementation.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class BasePagedList<T> : List<T>, IPagedList<T> {
        #region Constructors
        /// <summary>
        /// PageIndex is zero-based. PageCount rounds up, so 21 items with page size 10 give 3
        /// pages; no items give 0 pages. A zero page size with items would divide by zero.
        /// </summary>
        protected internal BasePagedList(int index, int pageSize, int totalItemCount) {
            this.TotalItemCount = totalItemCount;
            this.PageSize = pageSize;
            this.PageIndex = index;
            if (this.TotalItemCount > 0) {
                this.PageCount = (int)Math.Ceiling((double)this.TotalItemCount / this.PageSize);
            }
            else {
                this.PageCount = 0;
            }

        }
        #endregion
        #region IPagedList Members

        public int PageCount { get; protected set; }
        public int TotalItemCount { get; protected set; }
        public int PageIndex { get; protected set; }
        public int PageNumber { get { return this.PageIndex + 1; } }
        public int PageSize { get; protected set; }
        public bool HasPreviousPage { get { return (this.PageIndex > 0); } }
        /// <summary>
        /// With no pages PageCount - 1 is -1, so an empty list has no next page and counts as the
        /// last page.
        /// </summary>
        public bool HasNextPage { get { return (this.PageIndex < (this.PageCount - 1)); } }
        public bool IsFirstPage { get { return (this.PageIndex <= 0); } }
        public bool IsLastPage { get { return (this.PageIndex >= (this.PageCount - 1)); } }



        #endregion
    }
}
