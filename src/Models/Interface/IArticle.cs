/*
 * Contract for article data, reached through Builder.BuildArticle. It covers adding, updating and
 * deleting, fetching one article by a string value, counting by category, bumping and summing
 * clicks, and top, random, hot, searched, archived and tagged lists. CategoryService calls
 * GetArtCount once per category to fill Category.ArtCount.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IArticle
    {
        int AddArt(Article art);
        List<Article> GetArtList(int TopCount, string CateValue);
        Article GetArt(string value);
        int GetArtCount(int CateID);
        int UpdateClick(int ArtID);
        int GetClickCount();
        List<Article> GetRandArtList(int TopCount);
        List<Article> GetHotArtList(int TopCount);
        int DelArt(int ArtID);
        int UpdateArt(Article art);
        List<Article> GetArtListByInfo(string Info);
        List<Article> GetArchiveList(int TopCount);
        List<Article> GetArtListByArchive(string ArchiveTime);
        int GetArchiveCount(string ArchiveTime);
        List<Article> GetArtListByTag(string tag);
        int GetArtIfExist(string value);
        List<Article> GetArtListByNorreria();
    }
}
