/*
 * Contract for replies to messages, looked up and checked by MesID, added, and deleted by RepID.
 */
using Models.Entities;

namespace Models.Interface
{
    public interface IMesReply
    {
        MesReply GetReply(int MesID);
        int AddReply(MesReply rep);
        int DelReply(int RepID);
        int GetIsReply(int MesID);
    }
}
