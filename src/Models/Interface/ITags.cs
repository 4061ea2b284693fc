/*
 * Contract for tags. AddTag is overloaded for an entity or a bare name, lists come from a tags
 * string or a top count, and UpdateTagByArt takes the old and new tag text.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface ITags
    {
        int AddTag(Tags tag);
        int AddTag(string TagName);
        int GetTagNameExist(string TagName);
        List<Tags> GetTagsListByTags(string tags);
        List<Tags> GetTagsList(int TopCount);
        int GetArtCount(string tag);
        int DelTag(int TagID);
        Tags GetTag(int TagID);
        int UpdateTag(Tags tag);
        int UpdateTagByArt(string OldTag, string NewTag);
        int GetTagsCount();
    }
}
