using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;


namespace ForumCommon
{
    /// <summary>
    /// Local list of blocked users, one "uid=name" line per entry, kept in memory and rewritten to
    /// the file on every change.
    /// </summary>
    internal static class Blacklist
    {
        private static string _path;
        private static Dictionary<int, string> _listD;


        public static int[] UidList => _listD.Keys.ToArray();
        public static string[] NameList => _listD.Values.ToArray();


        static Blacklist()
        {
            _listD = new Dictionary<int, string>();
            _path = Const.blacklistPath;

            // A missing file or a repeated uid leaves the list empty rather than failing; a blank
            // line, a line without '=' or one with a non-numeric uid is skipped.
            try
            {
                string[] lines = File.ReadAllLines(_path);
                // Splits at the first '=', so a name may itself contain '='; for example "42=a=b"
                // gives uid 42 and name "a=b".
                _listD = lines.Where(line => line.IndexOf('=') > 0 && int.TryParse(line.Substring(0, line.IndexOf('=')), out _)).ToDictionary(key => int.Parse(key.Substring(0, key.IndexOf('='))), value => value.Substring(value.IndexOf('=') + 1));
            }
            catch
            {
            }
        }


        /// <summary>
        /// 将 UID 添加至黑名单
        /// </summary>
        public static void Add(int uid, string name)
        {
            // Throws if the uid is already listed, and then the file is not rewritten.
            _listD.Add(uid, name);
            WriteFile();
        }


        /// <summary>
        /// 从黑名单移除 UID
        /// </summary>
        public static void Remove(int uid)
        {
            _listD.Remove(uid);
            WriteFile();
        }


        /// <summary>
        /// 判断是否在黑名单中存在指定 UID
        /// </summary>
        public static bool Exists(int uid)
        {
            return _listD.ContainsKey(uid);
        }


        /// <summary>
        /// The whole file is replaced each time; a failed write is reported only through the return
        /// value.
        /// </summary>
        private static bool WriteFile()
        {
            IEnumerable<string> lines = _listD.Select(kvp => string.Join("=", kvp.Key, kvp.Value));
            string data = string.Join("\n", lines);

            try
            {
                File.WriteAllText(_path, data);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
