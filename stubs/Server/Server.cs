// Stand-in for the forum server and the lecture server: a small HTTP server on 127.0.0.1 that
// answers the routes that ForumCommon's Forum and the add-in's djt build, working on its own data
// file (writes change the data held in memory, not the file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class Server
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly JObject _data;
        private readonly Dictionary<string, int> _auths = new Dictionary<string, int>();

        public Server(int port, string dataPath)
        {
            _data = JObject.Parse(File.ReadAllText(dataPath));
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static void Main(string[] args)
        {
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            new Server(int.Parse(args[0]), data).Start();
            Console.WriteLine($"stub server on http://127.0.0.1:{args[0]}/");
            System.Threading.Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx = _listener.GetContext();
                    new System.Threading.Thread(() => Handle(ctx)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string path = ctx.Request.RawUrl.TrimStart('/').Split('?')[0];
                string[] seg = Path.GetFileNameWithoutExtension(path).Split('-');
                var q = new Dictionary<string, string>();
                for (int i = 2; i + 1 < seg.Length; i += 2)
                {
                    q[seg[i]] = Uri.UnescapeDataString(seg[i + 1]);
                }
                var form = body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
                    .GroupBy(p => p[0]).ToDictionary(g => g.Key, g => Uri.UnescapeDataString(g.Last().Length > 1 ? g.Last()[1] : ""));
                byte[] answer;
                lock (_data)
                {
                    answer = seg[0] == "lecture"
                        ? Lecture(seg[1], q, $"http://{ctx.Request.Url.Authority}/")
                        : Encoding.UTF8.GetBytes(Forum($"{seg[0]}-{seg[1]}", q, form).ToString());
                }
                ctx.Response.ContentType = path.EndsWith(".wav") ? "audio/wav" : "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = answer.Length;
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                ctx.Response.Abort();
            }
        }

        private static JObject Ok(JToken message) => new JObject { ["status"] = 1, ["message"] = message };

        private static JObject Fail(string error, string redirect = null)
        {
            var j = new JObject { ["status"] = 0, ["message"] = error };
            if (redirect != null)
            {
                j["redirect_url"] = redirect;
            }
            return j;
        }

        private IEnumerable<JObject> Items(string name) => _data[name].Cast<JObject>();

        private static int Int(Dictionary<string, string> d, string key) => d.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : 0;

        private JObject User(int uid) => Items("users").FirstOrDefault(u => (int)u["uid"] == uid);

        private JObject ThreadOf(int tid) => Items("threads").FirstOrDefault(t => (int)t["tid"] == tid);

        private List<JObject> PostsOf(int tid) => Items("posts").Where(p => (int)p["tid"] == tid).OrderBy(p => (int)p["pid"]).ToList();

        private static int Next(IEnumerable<JObject> items, string key) => items.Select(i => (int)i[key]).DefaultIfEmpty(0).Max() + 1;

        /// A thread as lists show it, with its author, last poster and reply count filled in.
        private JObject ThreadOut(JObject t)
        {
            var o = (JObject)t.DeepClone();
            List<JObject> posts = PostsOf((int)t["tid"]);
            o["username"] = User((int)t["uid"])?["username"];
            o["lastusername"] = User((int)posts.Last()["uid"])?["username"];
            o["posts_fmt"] = (posts.Count - 1).ToString();
            return o;
        }

        private static JObject Page(IEnumerable<JToken> items, int page, int size, int? total = null)
        {
            var list = items.ToList();
            return new JObject
            {
                ["threadlist"] = new JArray(list.Skip((Math.Max(page, 1) - 1) * size).Take(size)),
                ["totalpage"] = total ?? Math.Max(1, (list.Count + size - 1) / size)
            };
        }

        private JObject Forum(string route, Dictionary<string, string> q, Dictionary<string, string> form)
        {
            if (!form.TryGetValue("appkey", out string appkey) || appkey != (string)_data["appkey"]
                || !form.TryGetValue("seckey", out string seckey) || seckey != (string)_data["seckey"])
            {
                return Fail("appkey 或 seckey 错误");
            }
            int me = form.TryGetValue("auth", out string auth) && _auths.TryGetValue(auth, out int u) ? u : 0;
            if (me == 0 && (route.StartsWith("post-") || route.StartsWith("mod-") || route == "my-index"))
            {
                return Fail("请先登录", "/user-login.htm");
            }
            int page = Int(q, "page");

            switch (route)
            {
                case "user-login":
                    JObject user = Items("users").FirstOrDefault(x => (string)x["username"] == form["email"]);
                    if (user == null || Md5((string)user["password"]) != form["password"])
                    {
                        return Fail("用户名或密码错误");
                    }
                    string key = Guid.NewGuid().ToString("N");
                    _auths[key] = (int)user["uid"];
                    return Ok(new JObject { ["user"] = new JObject { ["uid"] = user["uid"], ["username"] = user["username"], ["auth"] = key } });
                case "user-check_login":
                    return _auths.TryGetValue(form["auth"], out int owner) && owner.ToString() == form["uid"] ? Ok("OK") : Fail("登录已失效");
                case "index-forumlist":
                    return Ok(_data["forums"]);
                case "index-index":
                    IEnumerable<JObject> all = Items("threads");
                    switch (q["orderby"])
                    {
                        case "tid":
                            all = all.OrderByDescending(t => (int)t["tid"]);
                            break;
                        case "hot":
                            all = all.OrderByDescending(t => (int)t["views"]);
                            break;
                        case "digest":
                            all = all.Where(t => (int)t["digest"] > 0).OrderByDescending(t => (int)t["lastpost"]);
                            break;
                        default:
                            all = all.OrderByDescending(t => (int)t["lastpost"]);
                            break;
                    }
                    return Ok(Page(all.Select(ThreadOut), page, 20));
                case "forum-index":
                    var inForum = Items("threads").Where(t => (int)t["fid"] == Int(q, "fid")
                        && Enumerable.Range(1, 4).All(i => Int(q, $"typeid{i}") == 0 || (int)t[$"typeid{i}"] == Int(q, $"typeid{i}")));
                    return Ok(Page(inForum.OrderByDescending(t => (int)t["top"]).ThenByDescending(t => (int)t["lastpost"]).Select(ThreadOut), page, 20));
                case "user-thread":
                    return Ok(Page(Items("threads").Where(t => (int)t["uid"] == Int(q, "uid")).OrderByDescending(t => (int)t["tid"]).Select(ThreadOut), page, 20));
                case "user-post":
                    var replies = Items("posts").Where(p => (int)p["uid"] == Int(q, "uid") && (int)PostsOf((int)p["tid"])[0]["pid"] != (int)p["pid"])
                        .OrderByDescending(p => (int)p["pid"]).Select(p => new JObject
                        {
                            ["pid"] = p["pid"], ["tid"] = p["tid"], ["fid"] = ThreadOf((int)p["tid"])["fid"], ["message"] = p["message"],
                            ["thread"] = ThreadOut(ThreadOf((int)p["tid"]))
                        });
                    return Ok(Page(replies, page, 20));
                case "thread-index":
                    JObject thread = ThreadOf(Int(q, "tid"));
                    if (thread == null)
                    {
                        return Fail("主题不存在");
                    }
                    thread["views"] = (int)thread["views"] + 1;
                    var posts = PostsOf(Int(q, "tid")).Where(p => Int(q, "uid") == 0 || (int)p["uid"] == Int(q, "uid")).Select(p => new JObject
                    {
                        ["pid"] = p["pid"], ["tid"] = p["tid"], ["fid"] = thread["fid"], ["uid"] = p["uid"], ["username"] = User((int)p["uid"])?["username"],
                        ["message"] = (int?)p["status"] == 1 ? "该帖已被屏蔽" : p["message"]
                    });
                    return Ok(new JObject
                    {
                        ["fid"] = thread["fid"], ["tid"] = thread["tid"], ["subject"] = thread["subject"],
                        ["postlist"] = Page(posts, page, 20)["threadlist"]
                    });
                case "search-index":
                    var found = Items("threads").Where(t => ((string)t["subject"]).Contains(q["keyword"])).OrderByDescending(t => (int)t["lastpost"]).Select(t =>
                    {
                        JObject o = ThreadOut(t);
                        o["subject"] = ((string)t["subject"]).Replace(q["keyword"], $"<span class=\"red\">{q["keyword"]}</span>");
                        return o;
                    }).ToList();
                    return Ok(Page(found, page, 30, found.Count));
                case "post-thread":
                    if (!Items("forums").Any(f => (int)f["fid"] == Int(form, "fid")) || string.IsNullOrEmpty(form["subject"]))
                    {
                        return Fail("板块不存在或标题为空");
                    }
                    int tid = Next(Items("threads"), "tid");
                    var newThread = new JObject { ["tid"] = tid, ["fid"] = Int(form, "fid"), ["subject"] = form["subject"], ["uid"] = me,
                        ["views"] = 0, ["top"] = 0, ["closed"] = 0, ["digest"] = 0, ["lastpost"] = Next(Items("threads"), "lastpost") };
                    for (int i = 1; i <= 4; i++)
                    {
                        newThread[$"typeid{i}"] = Int(form, $"typeid{i}");
                    }
                    ((JArray)_data["threads"]).Add(newThread);
                    ((JArray)_data["posts"]).Add(new JObject { ["pid"] = Next(Items("posts"), "pid"), ["tid"] = tid, ["uid"] = me, ["message"] = form["message"] });
                    return Ok(new JObject { ["tid"] = tid });
                case "post-post":
                    JObject target = ThreadOf(Int(q, "tid"));
                    if (target == null || (int)target["closed"] == 1)
                    {
                        return Fail("主题不存在或已关闭");
                    }
                    string message = form["message"];
                    JObject quoted = PostsOf(Int(q, "tid")).FirstOrDefault(p => (int)p["pid"] == Int(q, "pid"));
                    if (quoted != null)
                    {
                        message = $"[quote]{User((int)quoted["uid"])?["username"]}: {quoted["message"]}[/quote]{message}";
                    }
                    target["lastpost"] = Next(Items("threads"), "lastpost");
                    int pid = Next(Items("posts"), "pid");
                    ((JArray)_data["posts"]).Add(new JObject { ["pid"] = pid, ["tid"] = target["tid"], ["uid"] = me, ["message"] = message });
                    return Ok(new JObject { ["pid"] = pid });
                case "post-update":
                    JObject post = Items("posts").FirstOrDefault(p => (int)p["pid"] == Int(q, "pid"));
                    if (post == null || (int)post["uid"] != me)
                    {
                        return Fail("帖子不存在或无权编辑");
                    }
                    post["message"] = form["message"];
                    if (form.ContainsKey("subject") && (int)PostsOf((int)post["tid"])[0]["pid"] == (int)post["pid"])
                    {
                        ThreadOf((int)post["tid"])["subject"] = form["subject"];
                    }
                    return Ok("编辑成功");
                case "my-index":
                case "user-index":
                    JObject info = User(route == "my-index" ? me : Int(q, "uid"));
                    if (info == null)
                    {
                        return Fail("用户不存在");
                    }
                    int id = (int)info["uid"];
                    return Ok(new JObject
                    {
                        ["uid"] = id, ["username"] = info["username"], ["credits"] = info["credits"], ["golds"] = info["golds"],
                        ["threads"] = Items("threads").Count(t => (int)t["uid"] == id), ["posts"] = Items("posts").Count(p => (int)p["uid"] == id)
                    });
            }
            return route.StartsWith("mod-") ? Mod(route.Substring(4), form, me) : Fail("未知的请求");
        }

        private JObject Mod(string action, Dictionary<string, string> form, int me)
        {
            JObject thread = ThreadOf(form.ContainsKey("tid") ? Int(form, "tid") : Int(form, "tid[]"));
            if ((int?)User(me)["mod"] != 1)
            {
                return Fail("无权管理");
            }
            if (thread == null)
            {
                return Fail("主题不存在");
            }
            JObject post = PostsOf((int)thread["tid"]).FirstOrDefault(p => (int)p["pid"] == Int(form, "pid"));
            switch (action)
            {
                case "close":
                case "open":
                    thread["closed"] = action == "close" ? 1 : 0;
                    break;
                case "move":
                    thread["fid"] = Int(form, "fid2");
                    break;
                case "type":
                    for (int i = 1; i <= 4; i++)
                    {
                        thread[$"typeid{i}"] = Int(form, $"typeid{i}");
                    }
                    break;
                case "delete":
                    thread.Remove();
                    PostsOf((int)thread["tid"]).ForEach(p => p.Remove());
                    break;
                case "top":
                case "digest":
                    thread[action] = Int(form, "rank");
                    break;
                case "down":
                    thread["lastpost"] = 0;
                    break;
                case "shield":
                case "rate":
                    if (post == null)
                    {
                        return Fail("帖子不存在");
                    }
                    if (action == "shield")
                    {
                        post["status"] = Int(form, "status");
                        break;
                    }
                    JObject author = User((int)post["uid"]);
                    author["credits"] = (int)author["credits"] + Int(form, "credits");
                    author["golds"] = (int)author["golds"] + Int(form, "golds");
                    break;
                default:
                    return Fail("未知的管理操作");
            }
            return Ok("操作成功");
        }

        public static string Md5(string text) =>
            string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));

        /// The lecture routes: categories, a category's lectures or a search by page (10 a page),
        /// and each lecture's audio, silence of its length as a WAV file.
        private byte[] Lecture(string action, Dictionary<string, string> q, string root)
        {
            IEnumerable<JObject> lectures = Items("lectures");
            switch (action)
            {
                case "categories":
                    return Encoding.UTF8.GetBytes(_data["categories"].ToString());
                case "audio":
                    return Wav((int)lectures.First(l => (int)l["id"] == Int(q, "id"))["seconds"]);
                case "list":
                    lectures = lectures.Where(l => (string)l["cid"] == q["cid"]);
                    break;
                default:
                    lectures = lectures.Where(l => ((string)l["Name"]).Contains(q["keyword"]));
                    break;
            }
            int page = Math.Max(1, Int(q, "page"));
            List<JObject> list = lectures.ToList();
            return Encoding.UTF8.GetBytes(new JObject
            {
                ["itemlist"] = new JArray(list.Skip((page - 1) * 10).Take(10).Select(l => new JObject { ["Name"] = l["Name"], ["url"] = $"{root}lecture-audio-id-{l["id"]}.wav" })),
                ["nextpage"] = page * 10 < list.Count ? page + 1 : 0,
                ["prevpage"] = page - 1
            }.ToString());
        }

        /// 8 kHz 8-bit mono silence.
        private static byte[] Wav(int seconds)
        {
            var wav = new MemoryStream();
            var w = new BinaryWriter(wav);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            w.Write(36 + seconds * 8000);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(8000);
            w.Write(8000);
            w.Write((short)1);
            w.Write((short)8);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(seconds * 8000);
            w.Write(Enumerable.Repeat((byte)128, seconds * 8000).ToArray());
            return wav.ToArray();
        }
    }
}
