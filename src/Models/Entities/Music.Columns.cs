namespace Models.Entities
{
    public partial class Music
    {
        /// <summary>
        /// MusicID
        /// </summary>
        private int _MusicID;

        /// <summary>
        /// Music名
        /// </summary>
        private string _MusicName;

        /// <summary>
        /// MusicURL
        /// </summary>
        private string _MusicUrl;

        /// <summary>
        /// Artist
        /// </summary>
        private string _Artist;

        /// <summary>
        /// 歌词
        /// </summary>
        private string _Lyric;

        /// <summary>
        /// 其他信息
        /// </summary>
        private string _OtherUrl;

        /// <summary>
        /// MusicID
        /// </summary>
        public int MusicID
        {
            set { _MusicID = value; }
            get { return _MusicID; }
        }

        /// <summary>
        /// Music名
        /// </summary>
        public string MusicName
        {
            set { _MusicName = value; }
            get { return _MusicName; }
        }

        /// <summary>
        /// MusicURL
        /// </summary>
        public string MusicUrl
        {
            set { _MusicUrl = value; }
            get { return _MusicUrl; }
        }

        /// <summary>
        /// Artist
        /// </summary>
        public string Artist
        {
            set { _Artist = value; }
            get { return _Artist; }
        }

        /// <summary>
        /// 歌词
        /// </summary>
        public string Lyric
        {
            set { _Lyric = value; }
            get { return _Lyric; }
        }

        /// <summary>
        /// 其他信息
        /// </summary>
        public string OtherUrl
        {
            set { _OtherUrl = value; }
            get { return _OtherUrl; }
        }
    }
}
