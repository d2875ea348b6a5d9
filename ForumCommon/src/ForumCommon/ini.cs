/*
 * Reads and writes key=value lines under [section] headers, loading the whole file on every call.
 * Read and Write both use Find, which gives the key's line and the insert position at the
 * section's end. Write then replaces that line, inserts at that position, or appends a new
 * section, and rewrites the whole file.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace ForumCommon
{
    /// <summary>
    /// 读写 ini 设置文件 (节与键不区分大小写)
    /// </summary>
    public static class ini
    {
        /// <summary>
        /// 读取键值，文件、节或键不存在时返回默认值
        /// </summary>
        public static string Read(string section, string key, string def, string path)
        {
            if (!File.Exists(path))
            {
                return def;
            }

            List<string> lines = new List<string>(File.ReadAllLines(path));
            int i = Find(lines, section, key, out _);
            // The value is everything after the first '=', trimmed, so "a = b=c" reads as "b=c".
            return i < 0 ? def : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }


        /// <summary>
        /// 写入键值，必要时创建文件与节
        /// </summary>
        public static void Write(string section, string key, string value, string path)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int i = Find(lines, section, key, out int end);
            if (i >= 0)
            {
                lines[i] = $"{key}={value}";
            }
            else if (end >= 0)
            {
                // end lies just after the section's last non-blank line, so the key stays inside
                // the section even when blank lines or another section follow.
                lines.Insert(end, $"{key}={value}");
            }
            else
            {
                lines.Add($"[{section}]");
                lines.Add($"{key}={value}");
            }

            // The path may be written with backslashes, which Mono's file calls take but its Path does not split at.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar))));
            File.WriteAllLines(path, lines);
        }


        /// <summary>
        /// 返回键所在行，不存在时返回 -1；end 为该节末尾的插入位置，节不存在时为 -1
        /// </summary>
        private static int Find(List<string> lines, string section, string key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A later header with the same name reopens the section. With duplicate
                    // sections, the first matching key wins and end follows the last copy.
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && line.IndexOf('=') > 0 && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }

                // Blank lines never move end, while a matching header sets it, so an empty section
                // gets keys right under its header. Example: with [a], x=1, a blank line and [b],
                // end is 2, and a new key goes between x=1 and the blank line.
                if (inSection && line.Length > 0)
                {
                    end = i + 1;
                }
            }
            return -1;
        }
    }
}
