// Stand-in for I2.Loc.LocalizationManager (I2 Localization package): translations read from I2Languages.csv beside the built program; the current language starts as the file's first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private const string FileName = "I2Languages.csv";

        private static readonly Dictionary<string, string> languageCodes = new Dictionary<string, string>
        {
            { "English", "en" }, { "Japanese", "ja" }, { "Chinese (Simplified)", "zh-CN" }, { "Russian", "ru" }
        };

        private static List<string> languages;
        private static Dictionary<string, string[]> terms;
        private static readonly HashSet<string> reportedMissing = new HashSet<string>();
        private static string currentLanguage;

        /// <summary>
        /// Setting a language of the file refreshes every active Localize; other names are ignored.
        /// </summary>
        public static string CurrentLanguage
        {
            get
            {
                Load();
                return currentLanguage;
            }
            set
            {
                if (!HasLanguage(value) || value == currentLanguage)
                {
                    return;
                }
                currentLanguage = value;
                foreach (Localize localize in UnityEngine.Object.FindObjectsOfType<Localize>())
                {
                    localize.OnLocalize();
                }
            }
        }

        /// <summary>
        /// The code of the current language: en, ja, zh-CN, ru; any other language answers its name.
        /// </summary>
        public static string CurrentLanguageCode
        {
            get
            {
                string language = CurrentLanguage;
                return language != null && languageCodes.TryGetValue(language, out string code) ? code : language;
            }
        }

        /// <summary>
        /// The languages of the file, in its column order.
        /// </summary>
        public static List<string> GetAllLanguages()
        {
            Load();
            return new List<string>(languages);
        }

        public static bool HasLanguage(string language)
        {
            Load();
            return language != null && languages.Contains(language);
        }

        /// <summary>
        /// The term in the current language; null for a term the file lacks (a warning is logged
        /// once per term).
        /// </summary>
        public static string GetTranslation(string Term)
        {
            Load();
            int column = languages.IndexOf(currentLanguage);
            if (Term == null || column < 0 || !terms.TryGetValue(Term, out string[] row))
            {
                if (Term != null && reportedMissing.Add(Term))
                {
                    Debug.LogWarning("Missing translation: " + Term);
                }
                return null;
            }
            return column < row.Length ? row[column] : "";
        }

        private static void Load()
        {
            if (languages != null)
            {
                return;
            }
            languages = new List<string>();
            terms = new Dictionary<string, string[]>();
            string path = Path.Combine(AppContext.BaseDirectory, FileName);
            if (!File.Exists(path))
            {
                Debug.LogError("No translations: " + path + " not found.");
                return;
            }
            List<List<string>> rows = ParseCsv(File.ReadAllText(path, Encoding.UTF8));
            if (rows.Count == 0)
            {
                return;
            }
            languages.AddRange(rows[0].GetRange(1, rows[0].Count - 1));
            for (int i = 1; i < rows.Count; i++)
            {
                if (rows[i].Count > 1 || rows[i][0] != "")
                {
                    terms[rows[i][0]] = rows[i].GetRange(1, rows[i].Count - 1).ToArray();
                }
            }
            currentLanguage = languages.Count > 0 ? languages[0] : null;
        }

        /// <summary>
        /// Rows of fields: commas separate; a quoted field may hold commas, line breaks and doubled
        /// quotes; a written \n becomes a line break.
        /// </summary>
        private static List<List<string>> ParseCsv(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            void EndField()
            {
                row.Add(field.ToString().Replace("\\n", "\n"));
                field.Clear();
            }

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    EndField();
                }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    EndField();
                    rows.Add(row);
                    row = new List<string>();
                }
                else
                {
                    field.Append(c);
                }
            }
            if (field.Length > 0 || row.Count > 0)
            {
                EndField();
                rows.Add(row);
            }
            return rows;
        }
    }
}
