namespace ForumCommon
{
    /// <summary>
    /// 论坛相关设定
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// 设置文件完整路径
        /// </summary>
        public static string iniPath
        {
            get;
            set;
        }

        /// <summary>
        /// 论坛地址(不含方法名, 但保留最后的 '/')
        /// </summary>
        public static string homePage
        {
            get;
            set;
        }

        /// <summary>
        /// 论坛的名称
        /// </summary>
        public static string name
        {
            get;
            set;
        }

        /// <summary>
        /// 服务端数据检验 Key
        /// </summary>
        public static string appKey
        {
            get;
            set;
        }

        /// <summary>
        /// 客户端数据加密 Key
        /// </summary>
        public static string secKey
        {
            get;
            set;
        }

        /// <summary>
        /// 显示在发帖内容旁的文本
        /// </summary>
        public static string mbText
        {
            get;
            set;
        }

        /// <summary>
        /// 显示在回帖内容旁的文本
        /// </summary>
        public static string tail
        {
            get;
            set;
        }

        /// <summary>
        /// 帮助文件全名 (包含扩展名)
        /// </summary>
        public static string helpFileName
        {
            get;
            set;
        }

        /// <summary>
        /// 黑名单列表路径
        /// </summary>
        public static string blacklistPath
        {
            get;
            set;
        }
    }
}
