/*
 * Static factory that hands out the data services behind their interfaces. Each Build method
 * creates a new service object on every call, with no caching or shared instance. Callers
 * therefore depend only on the interface; CategoryService, for example, uses BuildArticle to count
 * articles. Adding a service means adding one such method here.
 */
using Models.Interface; 
namespace Models
{
	/// <summary>
	/// 生产接口建造者类
	/// </summary>
	public sealed class Builder
	{
        /// <summary>
        /// Each call returns a fresh instance, and nothing here keeps state between calls.
        /// </summary>
        public static IConfig BuildConfig() { return new Service.ConfigService(); }
        public static IArticle BuildArticle() { return new Service.ArticleService(); }
        public static IComment BuildComment() { return new Service.CommentService(); }
        public static IMessage BuildMessage() { return new Service.MessageService(); }
        public static ILinks BuildLinks() { return new Service.LinksService(); }
        public static ICategory BuildCategory() { return new Service.CategoryService(); }
        public static IMusic BuildMusic() { return new Service.MusicService(); }
        public static IMesReply BuildMesReply() { return new Service.MesReplyService(); }
        public static IComReply BuildComReply() { return new Service.ComReplyService(); }
        public static IUserInfo BuildUserInfo() { return new Service.UserInfoService(); }
        public static IWebMenu BuildWebMenu() { return new Service.WebMenuService(); }
        public static IThemes BuildThemes() { return new Service.ThemesService(); }
        public static IAlbum BuildAlbum() { return new Service.AlbumService(); }
        public static IPhotos BuildPhotos() { return new Service.PhotosService(); }
        public static ITags BuildTags() { return new Service.TagsService(); }
	}
}
