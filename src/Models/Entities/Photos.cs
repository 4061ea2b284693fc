/*
 * Serializable data holder for one photo: id, name, URL, album id and time added; ids start at -1
 * and strings at an empty string rather than 0 and null.
 */
using System;
namespace Models.Entities{
	 	//Photos
		[Serializable()]
		public class Photos
	{
   		     
      	/// <summary>
		/// auto_increment
		/// </summary>		
		private int _phoid = -1;
        public int PhoID
        {
            get{ return _phoid;}
            set{ _phoid=value;}
        }		
		private string _phoname = "";
        public string PhoName
        {
            get{ return _phoname;}
            set{ _phoname=value;}
        }		
		private string _phourl = "";
        public string PhoUrl
        {
            get{ return _phourl;}
            set{ _phourl=value;}
        }		
		private int _albumid = -1;
        public int AlbumID
        {
            get{ return _albumid;}
            set{ _albumid=value;}
        }		
		/// <summary>
		/// Set from the local clock when the object is constructed, so a photo not given a time is
		/// stamped at creation.
		/// </summary>
		private DateTime _addtime = DateTime.Now;
        public DateTime AddTime
        {
            get{ return _addtime;}
            set{ _addtime=value;}
        }
   
	}
}
