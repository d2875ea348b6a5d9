/*
 * Keeps the SaveHistory setting from the settings section of the ini file at Const.iniPath. It is
 * read once and defaults to true, and each assignment writes it back straight away.
 */
using System;


namespace ForumCommon
{
    internal static class Config
    {
        private static string sectionName = "settings";


        private static bool _saveHistory;
        public static bool SaveHistory
        {
            get => _saveHistory;
            set
            {
                _saveHistory = value;
                ini.Write(sectionName, "SaveHistory", value.ToString(), Const.iniPath);
            }
        }


        static Config()
        {
            _saveHistory = ini.Read(sectionName, "SaveHistory", "True", Const.iniPath).ToLower() == "true";
        }
    }
}
