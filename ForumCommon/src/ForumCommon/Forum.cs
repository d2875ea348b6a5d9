/*
 * Client for a Discuz!-style forum JSON API. Each call builds a URL from Const.homePage and a form
 * body carrying appKey, secKey and the current auth key, sends it through GetText, and
 * deserializes the message that comes back. Session state lives in static fields: uid, name, auth
 * key, forum list, last error and redirect URL. The static constructor tries to restore a session
 * saved in the ini file, and Login or LoginZDC replace that session. Most calls report failure by
 * returning null or false, with the reason left in ErrorStr.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace ForumCommon
{
    /// <summary>
    /// 操作论坛类
    /// </summary>
    internal static class Forum
    {
        /// <summary>
        /// Subscribers are called with true when a session was already held before the login that
        /// raised the event.
        /// </summary>
        private static Action<bool> _onLoginSuccess;
        /// <summary>
        /// Set by CheckToken, during static construction, when the server accepts the saved
        /// session.
        /// </summary>
        private static bool _restored;
        /// <summary>
        /// 登录成功事件
        /// </summary>
        public static event Action<bool> onLoginSuccess
        {
            add
            {
                _onLoginSuccess += value;
                // The saved session is restored in the static constructor, before anyone can
                // subscribe, so each subscriber is told of it here.
                if (_restored)
                {
                    value(false);
                }
            }
            remove
            {
                _onLoginSuccess -= value;
            }
        }


        /// <summary>
        /// Cleared at the start of each GetText call, so it describes only the most recent request.
        /// </summary>
        private static string _errMsg;
        /// <summary>
        /// 错误信息
        /// </summary>
        public static string ErrorStr => _errMsg;


        /// <summary>
        /// Set only when the server fails a request and supplies redirect_url. It is cleared
        /// together with _errMsg.
        /// </summary>
        private static string _rdUrl;
        /// <summary>
        /// 跳转地址
        /// </summary>
        public static string RdUrl => _rdUrl;


        private static string _userName;
        /// <summary>
        /// 登录后的用户名
        /// </summary>
        public static string userName => _userName;


        private static string _userID;
        /// <summary>
        /// 登录后的 UID
        /// </summary>
        public static string userID => _userID;


        /// <summary>
        /// Sent as auth in every request. It is null until a session is restored or a login
        /// succeeds, and string interpolation turns that null into an empty auth value.
        /// </summary>
        private static string _userKey;
        /// <summary>
        /// 登录后的 AUTH
        /// </summary>
        public static string userKey => _userKey;

        /// <summary>
        /// Null when no session was restored, or when the last GetForumList call failed.
        /// </summary>
        private static ForumInfo[] _forumInfoArray;
        /// <summary>
        /// 获取论坛板块数组
        /// </summary>
        public static ForumInfo[] ForumInfoArray => _forumInfoArray;


        /// <summary>
        /// 操作论坛类
        /// </summary>
        static Forum()
        {
            // The forum list is fetched here only for a session the server accepted. Otherwise it
            // stays null until a login.
            if (CheckToken())
            {
                _forumInfoArray = GetForumList();
            }
        }


        /// <summary>
        /// URL编码
        /// </summary>
        private static string UrlEncode(string str)
        {
            StringBuilder sb = new StringBuilder();
            byte[] byStr = Encoding.UTF8.GetBytes(str);

            for (int i = 0; i < byStr.Length; i++)
            {
                // Every byte is escaped, ASCII included, so "a" becomes "%61" and a three-byte
                // UTF-8 character becomes nine characters.
                sb.Append(string.Format("%{0:X2}", byStr[i]));
            }

            return sb.ToString();
        }


        /// <summary>
        /// 非发帖处理过的内容被修正为 Discuz! 处理过的内容
        /// </summary>
        private static string ContentProcesser(string str)
        {
            // Posts and replies get the tail appended.
            return ContentProcesser(str, true);
        }


        /// <summary>
        /// 非发帖处理过的内容被修正为 Discuz! 处理过的内容
        /// </summary>
        private static string ContentProcesser(string str, bool includeTail)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(str);
            // This must run before the "\n" replacement. Otherwise a paragraph close followed by
            // CRLF would also gain a "<br />" and keep a stray "\r".
            sb.Replace("</P>\r\n", "</P>");
            // An empty paragraph collapses into a single line break.
            sb.Replace("<P>&nbsp;</P>", "<br />");
            sb.Replace("\n", "<br />");

            // The tail is appended after the replacements, so its own newlines are not converted.
            // It is encoded along with the content.
            if (includeTail)
            {
                sb.Append(Const.tail);
            }
            // The result goes straight into a form body, so it is fully percent-encoded here.
            return UrlEncode(sb.ToString());
        }


        /// <summary>
        /// 获取字符串
        /// </summary>
        private static string GetText(string url, string post)
        {
            // Both are reset so that values from an earlier call never describe this one.
            _errMsg = null;
            _rdUrl = null;

            try
            {
                // Request.post returns the response body. A null or empty body is reported as a
                // connection failure.
                string data = Request.post(url, post);
                if (string.IsNullOrEmpty(data))
                {
                    _errMsg = "连接服务器失败";
                    return null;
                }

                // The reply must be an object with status and message. A parse error or a missing
                // key is caught below, and the exception message becomes the error.
                JObject json = JObject.Parse(data);
                int status = (int)json["status"];
                string str = json["message"].ToString();
                // Status 0 means failure, and message is then the error text. Any other status
                // returns message as text; for an object or array that text is its JSON, which the
                // callers deserialize again.
                if (status == 0)
                {
                    _errMsg = str;
                    if (json["redirect_url"] != null)
                    {
                        // Drops the last character of homePage, which Const documents as '/',
                        // before appending redirect_url.
                        _rdUrl = $"{Const.homePage.Remove(Const.homePage.Length - 1)}{json["redirect_url"]}";
                    }
                    return null;
                }
                return str;
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
            }
            return null;
        }


        /// <summary>
        /// 获取论坛板块列表
        /// </summary>
        public static ForumInfo[] GetForumList()
        {
            try
            {
                string url = $"{Const.homePage}index-forumlist-format-json.htm";
                // userKey may still be null here, which sends an empty auth.
                string post = $"appkey={Const.appKey}&seckey={Const.secKey}&auth={userKey}";
                string text = GetText(url, post);

                // A null from GetText keeps the error that GetText set. A deserialization error is
                // caught below and replaces it.
                return text == null ? null : JsonConvert.DeserializeObject<ForumInfo[]>(text);
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 获取帖子列表
        /// </summary>
        public static ForumContent GetForumContent(int sort, int fid, int[] typeid, int page)
        {
            string url;
            string post;
            // fid 0 asks for the home index across boards, ordered by sort. Any other fid lists
            // one board, filtered by four type ids.
            if (fid == 0)
            {
                string text = "";
                // A sort outside 0 to 3 leaves text empty, giving an "orderby--page" segment in
                // the URL.
                switch (sort)
                {
                    case 0:
                        text = "lastpost";
                        break;
                    case 1:
                        text = "tid";
                        break;
                    case 2:
                        text = "hot";
                        break;
                    case 3:
                        text = "digest";
                        break;
                }
                url = $"{Const.homePage}index-index-orderby-{text}-page-{page}-format-json.htm";
            }
            else
            {
                // typeid must hold at least four values. This line runs before the try, so a
                // shorter array throws to the caller.
                url = $"{Const.homePage}forum-index-fid-{fid}-typeid1-{typeid[0]}-typeid2-{typeid[1]}-typeid3-{typeid[2]}-typeid4-{typeid[3]}-page-{page}-format-json.htm";
            }
            post = $"appkey={Const.appKey}&seckey={Const.secKey}&auth={userKey}";

            try
            {
                string text = GetText(url, post);
                if (text == null)
                {
                    return null;
                }

                return JsonConvert.DeserializeObject<ForumContent>(text);
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 获取帖子列表
        /// </summary>
        public static ForumContent GetForumContent(int sort, int fid, int[] typeid)
        {
            // Defaults to the first page.
            return GetForumContent(sort, fid, typeid, 1);
        }


        /// <summary>
        /// 获取用户发帖 / 回帖记录
        /// </summary>
        /// <param name="type">类型：0 = 发帖记录，1 = 回帖记录</param>
        public static ForumContent GetUserThread(int type, string uid, int page)
        {
            // Type 0 requests thread records, and any other value requests post records.
            string url = $"{Const.homePage}user-{(type == 0 ? "thread" : "post")}-uid-{uid}-page-{page}-format-json.htm";
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&auth={_userKey}";
            ForumContent fc = null;

            try
            {
                string text = GetText(url, post);
                if (text == null)
                {
                    return null;
                }

                fc = JsonConvert.DeserializeObject<ForumContent>(text);

                // For post records, the display fields are copied from each item's nested thread.
                // Each item then carries the subject, views, author, flags and counts of its
                // thread, in the same top-level fields that thread records use.
                if (type == 1)
                {
                    foreach (ThreadList item in fc.threadlist)
                    {
                        item.subject = item.thread.subject;
                        item.views = item.thread.views;
                        item.uid = item.thread.uid;
                        item.username = item.thread.username;
                        item.top = item.thread.top;
                        item.closed = item.thread.closed;
                        item.lastusername = item.thread.lastusername;
                        item.posts_fmt = item.thread.posts_fmt;
                    }
                }

                return fc;
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 获取主题帖子内容
        /// </summary>
        public static Thread GetThread(int fid, int tid, int uid, int page)
        {
            // A non-zero uid adds a uid segment after the page. For example, fid 2, tid 5, page 1
            // and uid 0 give thread-index-fid-2-tid-5-page-1-format-json.htm.
            string url = $"{Const.homePage}thread-index-fid-{fid}-tid-{tid}-page-{page}{(uid == 0 ? "" : $"-uid-{uid}")}-format-json.htm";
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&auth={userKey}";

            try
            {
                string text = GetText(url, post);

                return text == null ? null : JsonConvert.DeserializeObject<Thread>(text);
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 获取主题帖子内容
        /// </summary>
        public static Thread GetThread(int fid, int tid)
        {
            // Defaults to page 1 with no uid segment.
            return GetThread(fid, tid, 1);
        }

        public static Thread GetThread(int fid, int tid, int page)
        {
            // uid 0 leaves the uid segment out of the URL.
            return GetThread(fid, tid, 0, page);
        }


        /// <summary>
        /// 搜索
        /// </summary>
        public static ForumContent Search(string keyword, int page)
        {
            ForumContent fc;
            // The keyword is percent-encoded byte by byte before it is placed in the path.
            string url = $"{Const.homePage}search-index-keyword-{UrlEncode(keyword)}-page-{page}-format-json.htm";
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&auth={userKey}";

            try
            {
                // A null from GetText gives an empty builder. The failure then reaches the empty
                // check below with ErrorStr already set.
                var content = new StringBuilder(GetText(url, post));
                // Highlight span tags are stripped from the raw JSON text, where their quotes are
                // still backslash-escaped, before deserializing.
                string newContent = content.Replace("<span class=\\\"red\\\">", "").Replace("</span>", "").ToString();

                if (string.IsNullOrEmpty(newContent))
                {
                    return null;
                }

                fc = JsonConvert.DeserializeObject<ForumContent>(newContent);

                // totalpage is treated as a result count at 30 per page, rounded up, so 65 gives 3
                // and anything up to 30 gives 1.
                if (fc.totalpage > 30)
                {
                    // Integer arithmetic rounds up: 65 + 29 = 94, and 94 / 30 = 3.
                    fc.totalpage = (fc.totalpage + 29) / 30;
                }
                else
                {
                    fc.totalpage = 1;
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
            return fc;
        }


        /// <summary>
        /// 发表新主题
        /// </summary>
        /// <remarks>
        /// 参数说明：
        /// appkey          服务端数据检验Key
        /// seckey          客户端数据加密Key
        /// fid             板块的fid
        /// subject         标题，支持Discuz!的表情语法
        /// message         帖子内容，需要进行URL编码
        /// format          json格式
        /// auth            客户端到服务器的登陆认证
        /// </remarks>
        public static bool Publish(int fid, int[] typeid, string title, string content)
        {
            string url = $"{Const.homePage}post-thread.htm";
            // typeid needs four values, indexed outside any try. The title is percent-encoded, and
            // the content goes through ContentProcesser with the tail added.
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&fid={fid}&typeid1={typeid[0]}&typeid2={typeid[1]}&typeid3={typeid[2]}&typeid4={typeid[3]}&format=json&subject={UrlEncode(title)}&message={ContentProcesser(content)}&auth={userKey}";
            string html = GetText(url, post);
            // Any non-empty message counts as success. On failure the reason is left in ErrorStr
            // and RdUrl.
            return !string.IsNullOrEmpty(html);
        }


        /// <summary>
        /// 新增帖子
        /// </summary>
        /// <remarks>
        /// appkey 	服务端数据检验Key
        /// seckey 	客户端数据加密Key
        /// fid 	板块的fid
        /// tid 	指定回复的主题tid
        /// message 	帖子内容，需要进行URL编码
        /// auth 	客户端到服务器的登陆认证
        /// </remarks>
        public static bool Repost(int fid, int tid, int pid, string content)
        {
            string url;
            // pid 0 posts to the thread URL. A non-zero pid is added as a further segment.
            if (pid == 0)
            {
                url = $"{Const.homePage}post-post-fid-{fid}-tid-{tid}.htm";
            }
            else
            {
                url = $"{Const.homePage}post-post-fid-{fid}-tid-{tid}-pid-{pid}.htm";
            }
            // The content gets the tail, as in Publish.
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&format=json&message={ContentProcesser(content)}&auth={userKey}";
            string html = GetText(url, post);
            return !string.IsNullOrEmpty(html);
        }


        /// <summary>
        /// 编辑帖子
        /// </summary>
        /// <remarks>
        /// 参数说明：
        /// appkey 	服务端数据检验Key
        /// seckey 	客户端数据加密Key
        /// fid 	板块的fid
        /// pid 	帖子的pid
        /// subject 	标题，支持Discuz!的表情语法
        /// message 	帖子内容，需要进行URL编码
        /// auth 	客户端到服务器的登陆认证
        /// </remarks>
        public static bool Edit(int fid, int pid, int[] typeid, string subject, string content)
        {
            string url = $"{Const.homePage}post-update-fid-{fid}-pid-{pid}.htm";
            // The subject is percent-encoded, and is left out entirely when empty; the tail is not
            // added to edits.
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&typeid1={typeid[0]}&typeid2={typeid[1]}&typeid3={typeid[2]}&typeid4={typeid[3]}&format=json{(string.IsNullOrEmpty(subject) ? "" : $"&subject={UrlEncode(subject)}")}&message={ContentProcesser(content, false)}&auth={userKey}";
            string html = GetText(url, post);
            return !string.IsNullOrEmpty(html);
        }


        /// <summary>
        /// 执行版块的管理操作，包括关闭、开启、移动、分类、删除、置顶、压帖、推荐、屏蔽、评分
        /// 参数说明：
        /// fid						板块的fid
        /// pid						帖子的pid
        /// tid						主题的tid
        /// fid2						目标板块的fid
        /// systempm					是否论坛内系统短信通知（0 = 不通知，1 = 通知）
        /// comment					版主对帖子操作的留言
        /// status					屏蔽操作（屏蔽时由 rank 传入）
        /// </summary>
        public static bool Mod(ModType type, int fid, int tid, int pid, int fid2, int[] typeids, int rank, int credits, int golds, int systempm, string comment, ref string errMsg)
        {
            // The body is built field by field according to type. For example, top with fid 3 and
            // tid 10 sends fid=3&tid[]=10 plus systempm, comment and rank, and posts to
            // mod-top.htm.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("format=json&appkey={0}&seckey={1}&auth={2}&fid={3}", Const.appKey, Const.secKey, userKey, fid);

            // These four types send a single tid. All other types send it as tid[], the array
            // form.
            if (type == ModType.close || type == ModType.open || type == ModType.shield || type == ModType.rate)
            {
                sb.AppendFormat("&tid={0}", tid);
            }
            else
            {
                sb.AppendFormat("&tid[]={0}", tid);
            }

            // close, open and shield send no systempm or comment; the comment is percent-encoded.
            if (type != ModType.close && type != ModType.open && type != ModType.shield)
            {
                sb.AppendFormat("&systempm={0}", systempm);
                sb.AppendFormat("&comment={0}", UrlEncode(comment ?? ""));
            }

            // Only shield and rate name a single post.
            if (type == ModType.shield || type == ModType.rate)
            {
                sb.AppendFormat("&pid={0}", pid);
            }

            // Only rate carries credits and golds.
            if (type == ModType.rate)
            {
                sb.AppendFormat("&credits={0}", credits);
                sb.AppendFormat("&golds={0}", golds);
            }

            // fid2 is sent for any type when it is non-zero.
            if (fid2 != 0)
            {
                sb.AppendFormat("&fid2={0}", fid2);
            }

            // Each type id is numbered from 1, so { 4, 0 } gives typeid1=4&typeid2=0. A null or
            // empty array sends none.
            if (typeids != null && typeids.Length > 0)
            {
                for (int i = 0; i < typeids.Length; i++)
                {
                    sb.AppendFormat("&typeid{0}={1}", i + 1, typeids[i]);
                }
            }

            // Only down, top and digest send rank.
            if (type == ModType.down || type == ModType.top || type == ModType.digest)
            {
                sb.AppendFormat("&rank={0}", rank);
            }

            // Shield sends rank as its status value.
            if (type == ModType.shield)
            {
                sb.AppendFormat("&status={0}", rank);
            }

            // The endpoint is the enum member's name, with any '_' turned into '-'.
            string url = $"{Const.homePage}mod-{type.ToString().Replace('_', '-')}.htm";
            string html = GetText(url, sb.ToString());
            // Copies this call's error into errMsg, which is null after a success.
            errMsg = _errMsg;
            return !string.IsNullOrEmpty(html);
        }


        /// <summary>
        /// 论坛用户登录，通过接口，返回 AUTH 值
        /// </summary>
        /// <param name="uid">用户名称</param>
        /// <param name="pwd">用户密码</param>
        public static bool Login(string uid, string pwd)
        {
            string url = $"{Const.homePage}user-login.htm";
            // The uid argument is sent in the email field. The password is sent as the lowercase
            // hex MD5 of its bytes.
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&format=json&email={uid}&password={GetMD5(pwd)}";
            string text = GetText(url, post);
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            // Read before the new key overwrites it, so the value is true when a session already
            // existed.
            bool isReLogin = _userKey != null;
            // Parsing here is outside any try, so an exception from it reaches the caller.
            JToken userJT = JObject.Parse(text)["user"];
            _userID = userJT["uid"].ToString();
            _userName = userJT["username"].ToString();
            _userKey = userJT["auth"].ToString();
            // Saved to the user section of the ini file so the static constructor can restore the
            // session on the next start.
            ini.Write("user", "uid", _userID, Const.iniPath);
            ini.Write("user", "name", _userName, Const.iniPath);
            ini.Write("user", "auth", _userKey, Const.iniPath);
            // The forum list is refreshed with the new auth before subscribers are told.
            _forumInfoArray = GetForumList();
            _onLoginSuccess?.Invoke(isReLogin);
            return true;
        }


        /// <summary>
        /// 云通行证登录
        /// </summary>
        public static bool LoginZDC()
        {
            StringBuilder uid = new StringBuilder(32);
            StringBuilder name = new StringBuilder(128);
            StringBuilder auth = new StringBuilder(256);
            // Fills the three buffers, whose capacities are 32, 128 and 256 characters.
            int result = ZDCloudAPI.GetLoginInfo(uid, name, auth);

            // A result of 1 calls ZDCloudAPI.Login and reports false. Any other result takes uid,
            // name and auth from the buffers.
            if (result == 1)
            {
                ZDCloudAPI.Login();
                return false;
            }

            // Unlike Login, this neither writes the ini file nor raises onLoginSuccess.
            _userID = uid.ToString();
            _userName = name.ToString();
            _userKey = auth.ToString();
            _forumInfoArray = GetForumList();
            return true;
        }


        /// <summary>
        /// 判断 Token 正确性
        /// </summary>
        private static bool CheckToken()
        {
            string uid = ini.Read("user", "uid", "", Const.iniPath);
            string name = ini.Read("user", "name", "", Const.iniPath);
            string auth = ini.Read("user", "auth", "", Const.iniPath);

            string url = $"{Const.homePage}user-check_login.htm";
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&uid={uid}&auth={auth}&format=json";
            string text = "";
            // The server is asked only when at least one saved value is non-empty. Otherwise text
            // stays empty and the check fails without a request.
            if (!string.IsNullOrEmpty(auth) || !string.IsNullOrEmpty(name) || !string.IsNullOrEmpty(uid))
            {
                text = Request.post(url, post);
            }

            // Any reply containing "OK" anywhere accepts the saved values as the session.
            if (text.IndexOf("OK") != -1)
            {
                _userKey = auth;
                _userName = name;
                _userID = uid;
                _restored = true;
                return true;
            }

            return false;
        }


        /// <summary>
        /// 获取字符的 MD5
        /// </summary>
        private static string GetMD5(string text)
        {
            MD5 md5 = MD5.Create();
            // Encoding.Default is the system default encoding, so a non-ASCII password hashes the
            // bytes of that encoding.
            byte[] arrEntry = Encoding.Default.GetBytes(text);
            byte[] arrCoding = md5.ComputeHash(arrEntry);
            string coding = null;

            for (int i = 0; i < arrCoding.Length; i++)
            {
                // Two lowercase hex digits per byte, so the 16-byte hash gives 32 characters.
                coding += arrCoding[i].ToString("x2");
            }

            return coding;
        }


        /// <summary>
        /// 获取用户信息
        /// </summary>
        public static UserInfo GetUserInfo(string uid)
        {
            string url;
            // The logged-in user's own uid uses the my-index endpoint. Any other uid uses
            // user-index.
            if (uid == _userID)
            {
                url = $"{Const.homePage}my-index-format-json.htm";
            }
            else
            {
                url = $"{Const.homePage}user-index-uid-{uid}-format-json.htm";
            }
            string post = $"appkey={Const.appKey}&seckey={Const.secKey}&auth={_userKey}";

            try
            {
                string text = GetText(url, post);
                if (string.IsNullOrEmpty(text))
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<UserInfo>(text);
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// 管理方式
        /// </summary>
        public enum ModType
        {
            /// <summary>
            /// 关闭
            /// </summary>
            close,
            /// <summary>
            /// 开始
            /// </summary>
            open,
            /// <summary>
            /// 移动
            /// </summary>
            move,
            /// <summary>
            /// 分类
            /// </summary>
            type,
            /// <summary>
            /// 删除
            /// </summary>
            delete,
            /// <summary>
            /// 置顶
            /// </summary>
            top,
            /// <summary>
            /// 压帖
            /// </summary>
            down,
            /// <summary>
            /// 推荐
            /// </summary>
            digest,
            /// <summary>
            /// 屏蔽
            /// </summary>
            shield,
            /// <summary>
            /// 评分
            /// </summary>
            rate
        }
    }
}
