/*
 * Plain field-only classes for forum data: boards, a page of list entries with its page count, a
 * thread with one page of its posts, and a user's counts.
 */
namespace ForumCommon
{
    /// <summary>
    /// 论坛板块
    /// </summary>
    public class ForumInfo
    {
        public int fid;
        public string name;
    }


    /// <summary>
    /// 帖子列表及其总页数
    /// </summary>
    public class ForumContent
    {
        public ThreadList[] threadlist;
        public int totalpage;
    }


    /// <summary>
    /// 列表中的一条主题或帖子；回帖记录把所属主题放在 thread 中
    /// </summary>
    public class ThreadList
    {
        public int fid;
        public int tid;
        public int pid;
        public string subject;
        public string message;
        public int views;
        public int uid;
        public string username;
        public int top;
        public int closed;
        public string lastusername;
        /// <summary>
        /// This is kept as text, not a number. The example prints it as the reply count.
        /// </summary>
        public string posts_fmt;
        /// <summary>
        /// This is null on an ordinary thread entry. Because it has the same type, a reply entry
        /// can carry a whole thread entry inside it.
        /// </summary>
        public ThreadList thread;
    }


    /// <summary>
    /// 主题及其一页帖子
    /// </summary>
    public class Thread
    {
        public int fid;
        public int tid;
        public string subject;
        public ThreadList[] postlist;
    }


    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        public int uid;
        public string username;
        public int threads;
        public int posts;
        public int credits;
        public int golds;
    }
}
