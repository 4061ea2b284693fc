using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    /// <summary>
    /// Photo contract, produced by Builder.BuildPhotos. Photos are grouped by AlbumID.
    /// </summary>
    public interface IPhotos
    {
        int AddPho(Photos pho);
        List<Photos> GetPhotoList(int AlbumID);
        int GetPhotoCount(int AlbumID);
        int DelPhoto(int PhoID);
        Photos GetPho(int PhoID);
        int DelPhotoByAlbumID(int AlbumID);
        int UpdatePho(Photos pho);
        List<Photos> GetMapList(int site);
        int GetMapCount(int site);
    }
}
