/*
 * Plain data holder for one category row, with each property backed by its own private field and
 * no validation.
 */
using Models; 
namespace Models.Entities
{
	public class Category
	{	
		private int _cateid;
		private string _catename;
		private int _artcount;
		private string _otherurl;
	    private int _orderid;
	    public int CateID
        {
            get { return _cateid; }
            set { _cateid = value; }
        }
        public string CateName
        {
            get { return _catename; }
            set { _catename = value; }
        }
        /// <summary>
        /// Not read from the category row: CategoryService.GetCateList fills it with a separate
        /// article count.
        /// </summary>
        public int ArtCount
        {
            get { return _artcount; }
            set { _artcount = value; }
        }
        /// <summary>
        /// Holds either a custom URL value or, as GetCateList fills it when the column is empty,
        /// the CateID as text.
        /// </summary>
        public string OtherUrl
        {
            get { return _otherurl; }
            set { _otherurl = value; }
        }
        public int OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
	}
}
