/*
 * Two helpers that turn every failure into an empty string: post sends a UTF-8, form-encoded POST
 * and returns the reply text, and GetFileExtension reads the extension from a URL's path.
 */
using System;
using System.IO;
using System.Net;
using System.Text;


namespace ForumCommon
{
    /// <summary>
    /// HTTP 请求
    /// </summary>
    public static class Request
    {
        /// <summary>
        /// 以 POST 发送表单数据并返回响应文本，无法连接服务器时返回空字符串
        /// </summary>
        public static string post(string url, string data)
        {
            // WebException for an HTTP error status also ends here, so callers can't tell a
            // failure from an empty reply.
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    return wc.UploadString(url, data);
                }
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// 获取 URL 所指文件的扩展名 (包含 '.')，没有时返回空字符串
        /// </summary>
        public static string GetFileExtension(string url)
        {
            try
            {
                // AbsolutePath leaves out the query and fragment, so a path ending in b.mp3
                // followed by ?x=1 gives ".mp3". A relative URL makes the Uri constructor throw.
                return Path.GetExtension(new Uri(url).AbsolutePath);
            }
            catch
            {
                return "";
            }
        }
    }
}
