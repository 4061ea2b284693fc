/*
 * Contract for album data: a list filtered by an int show flag, lookup, add, delete and update,
 * setting the head picture from a photo URL, a count, and an existence check by ID.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IAlbum
    {
        List<Album> GetAlbumList(int IsShow);
        Album GetAlbum(int AlbumID);
        int AddAlbum(Album album);
        int DelAlbum(int AlbumID);
        int UpdateAlbum(Album album);
        int UpdateHeadPic(string PhoUrl, int AlbumID);
        int GetAlbumCount();
        int GetAlbumIfExist(int AlbumID);
    }
}
