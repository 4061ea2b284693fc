using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    /// <summary>
    /// 相片
    /// </summary>
    public interface IPhotos
    {
        /// <summary>添加图片到相册</summary>
		int AddPho(Photos pho);

        /// <summary>获取相册中图片列表</summary>
        List<Photos> GetPhotoList(int AlbumID);
        
		/// <summary>获取相册中图片的数量</summary>
		int GetPhotoCount(int AlbumID);

        /// <summary>删除指定相册图片</summary>
        int DelPhoto(int PhoID);

		/// <summary>删除相册中的所有图片</summary>
		int DelPhotoByAlbumID(int AlbumID);

        /// <summary>获取指定的图片实体</summary>
        Photos GetPho(int PhoID);

		/// <summary>修改指定的图片</summary>
		int UpdatePho(Photos pho);

        /// <summary>获取贴图相册中图片列表</summary>
        List<Photos> GetMapList(int site);
        
		/// <summary>获取贴图相册中图片的数量</summary>
        int GetMapCount(int site);
    }
}
