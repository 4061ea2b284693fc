/*
 * Contract for article comments: counting and listing them for an ArtID with a top count, plus
 * add, delete and single lookup by ComID.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IComment
    {
        int GetComCount(int ArtID);
        List<Comment> GetComList(int ArtID, int TopCount);
        int AddComment(Comment com);
        int DelCom(int ComID);
        Comment GetCom(int ComID);
    }
}
