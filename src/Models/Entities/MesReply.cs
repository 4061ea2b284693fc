/*
 * Holds one reply as field-backed properties. MesID ties it to a message by the same MesID that
 * MessageService reads and deletes by, and AddTime is DateTime.MinValue until set.
 */
using System;

namespace Models.Entities
{
    public class MesReply
    {
        private int repID;
        public int RepID
        {
            get { return repID; }
            set { repID = value; }
        }

        private int mesID;
        public int MesID
        {
            get { return mesID; }
            set { mesID = value; }
        }

        private string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private DateTime addTime;
        public DateTime AddTime
        {
            get { return addTime; }
            set { addTime = value; }
        }
    }
}
