using Models.Entities;

namespace Models.Interface
{
    /// <summary>
    /// 评论回复
    /// </summary>
    public interface IComReply
    {
        /// <summary>添加回复</summary>
        int AddReply(ComReply rep);

        /// <summary>获取一个回复实体</summary>
        ComReply GetReply(int ComID);

        /// <summary>删除一个回复</summary>
        int DelReply(int RepID);

        /// <summary>指定评论是否被回复了</summary>
        int GetIsReply(int ComID);
    }
}
