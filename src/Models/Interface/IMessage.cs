/*
 * Contract for messages: a total count, a top-N list, add, delete and lookup by MesID.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IMessage
    {
        int GetMesCount();
        List<Message> GetMesList(int TopCount);
        int AddMessage(Message mes);
        int DelMes(int MesID);
        Message GetMes(int MesID);
    }
}
