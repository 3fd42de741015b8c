using System;
using System.Collections.Generic;
using System.IO;

namespace PELDEBEX.Client.Language
{
    public delegate void LanguageChangedDlg(object sender, string language);

    /// <summary>
    /// The texts of the language in force, read from Languages/{language}.txt beside the program, one "key=text" a
    /// line. A key with no text comes back as itself.
    /// </summary>
    public static class LanguageService
    {
        /// <summary>
        /// English is loaded at start; with no file every key shows as itself.
        /// </summary>
        private static Dictionary<string, string> mStrings = Load("en");

        public static event LanguageChangedDlg LanguageChanged;

        public static string GetString(string key)
        {
            return key != null && mStrings.TryGetValue(key, out string text) ? text : key;
        }

        public static string GetString(string key, params object[] args)
        {
            // Braces in the text are format items, so a stray one makes string.Format throw.
            return string.Format(GetString(key), args);
        }

        public static void ChangeLanguage(string language)
        {
            mStrings = Load(language);
            // Raised after the table is swapped, so handlers read the new texts; sender is null
            // and it runs on the caller's thread.
            LanguageChanged?.Invoke(null, language);
        }

        private static Dictionary<string, string> Load(string language)
        {
            var strings = new Dictionary<string, string>();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", language + ".txt");
            if (!File.Exists(path)) return strings;
            foreach (string line in File.ReadAllLines(path))
            {
                int separator = line.IndexOf('=');
                // Split at the first "=", so texts may hold "="; lines starting "#" or with no key
                // are skipped, and a later duplicate key wins.
                if (separator > 0 && !line.StartsWith("#")) strings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
            return strings;
        }
    }
}
