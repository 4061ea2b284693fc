using Models.Entities;

namespace Models.Interface
{
    public interface IComReply
    {
        /// <summary>
        /// Comment reply contract, keyed by comment ID.
        /// </summary>
        ComReply GetReply(int ComID);
        int DelReply(int RepID);
        int AddReply(ComReply rep);
        int GetIsReply(int ComID);
    }
}
