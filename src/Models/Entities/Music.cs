/*
 * Serializable data holder for one music record: an id, a name, a music URL and a lyric URL.
 */
using System;
namespace Models.Entities
{
	/// <summary>
	/// Music:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
	public partial class Music
	{
		/// <summary>
		/// A new instance has MusID 0 and all three strings null.
		/// </summary>
		public Music()
		{}
		#region Model
		private int _musid;
		private string _musname;
		private string _musurl;
		private string _lrcurl;
		public int MusID
		{
			set{ _musid=value;}
			get{return _musid;}
		}
		public string MusName
		{
			set{ _musname=value;}
			get{return _musname;}
		}
		public string MusUrl
		{
			set{ _musurl=value;}
			get{return _musurl;}
		}
		public string LrcUrl
		{
			set{ _lrcurl=value;}
			get{return _lrcurl;}
		}
		#endregion Model
	}
}
