/*
 * Serializable data holder for one tag: id, name, article count and font size.
 */
using System;
namespace Models.Entities
{
	/// <summary>
	/// Tags:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
	public partial class Tags
	{
		/// <summary>
		/// A new tag has TagID, ArtCount and FontSize 0 and TagName null; ArtCount's explicit 0
		/// matches the default.
		/// </summary>
		public Tags()
		{}
		#region Model
		private int _tagid;
		private string _tagname;
		private int _artcount=0;
		private int _fontsize;
		public int TagID
		{
			set{ _tagid=value;}
			get{return _tagid;}
		}
		public string TagName
		{
			set{ _tagname=value;}
			get{return _tagname;}
		}
		public int ArtCount
		{
			set{ _artcount=value;}
			get{return _artcount;}
		}
		public int FontSize
		{
			set{ _fontsize=value;}
			get{return _fontsize;}
		}
		#endregion Model

	}
}
