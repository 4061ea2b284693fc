using System;

namespace Models.Entities
{
    [Serializable()]
    public class Photos
    {
        int phoid = -1;
        /// <summary>相片ID</summary>
        public int PhoID
        {
            get { return phoid; }
            set { phoid = value; }
        }

        string phoname = "";
        /// <summary>图片名字</summary>
        public string PhoName
        {
            get { return phoname; }
            set { phoname = value; }
        }

        string phourl = "";
        /// <summary>图片URL</summary>
        public string PhoUrl
        {
            get { return phourl; }
            set { phourl = value; }
        }

        int albumid = -1;
        /// <summary>所属相册id</summary>
        public int AlbumID
        {
            get { return albumid; }
            set { albumid = value; }
        }

        DateTime addtime = DateTime.Now;
        /// <summary>添加时间</summary>
        public DateTime AddTime
        {
            get { return addtime; }
            set { addtime = value; }
        }
    }
}
