using System.Text;
using System.Runtime.InteropServices;


namespace ForumCommon
{
    /// <summary>
    /// 云通行证接口 (宿主提供的 ZDCloudAPI.dll)
    /// </summary>
    internal static class ZDCloudAPI
    {
        /// <summary>
        /// 获取已登录的云通行证，未登录时返回 1
        /// </summary>
        [DllImport("ZDCloudAPI.dll")]
        public static extern int GetLoginInfo(StringBuilder uid, StringBuilder name, StringBuilder auth);


        /// <summary>
        /// 打开云通行证登录
        /// </summary>
        [DllImport("ZDCloudAPI.dll")]
        public static extern int Login();
    }
}
