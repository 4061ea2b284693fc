namespace Models.PagedList {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    /// <summary>
    /// A paged list built from a whole set of items.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PagedList<T> : BasePagedList<T> {
        #region Constructors
        /// <summary>
        /// A null source is treated as an empty list, giving zero items and zero pages.
        /// </summary>
        public PagedList(IEnumerable<T> superset, int index, int pageSize)
            : this(superset == null ? new List<T>().AsQueryable() : superset.AsQueryable(), index, pageSize) {
        }

        private PagedList(IQueryable<T> superset, int index, int pageSize)
            : base(index, pageSize, superset.Count()) {
            if (this.TotalItemCount > 0) {
                // An index below zero or past the last page falls back to the first page rather
                // than returning an empty page.
                if (index <= 0 || index > (this.PageCount - 1)) {
                    this.AddRange(superset.Take(pageSize).ToList());
                }
                else {
                    // Index 2 with page size 10 skips 20 items and takes items 21 to 30.
                    this.AddRange(superset.Skip(index * pageSize).Take(pageSize).ToList());
                }
            }
        }
        #endregion
    }
}
