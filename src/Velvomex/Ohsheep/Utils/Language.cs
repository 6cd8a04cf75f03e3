/*
 * Builds one shared text table on the first use of Instance and answers every later lookup from
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using Velvomex.Ohsheep.Database;

namespace Velvomex.Ohsheep.Utils
{
    /// <summary>
    /// The texts of the saved game language (English when none is saved), read once from its
    /// "key=text" lines in Resources/Languages.
    /// </summary>
    public class Language
    {
        private static Language instance;
        private Dictionary<string, string> texts = new Dictionary<string, string>();

        public static Language Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Language();
                }
                return instance;
            }
        }

        private Language()
        {
            string language = DatabaseManager.GetString("SavedGameLanguageKeyNew", string.Empty);
            if (language == string.Empty)
            {
                language = "English";
            }
            // Lines are split on newlines only; the value's Trim removes a trailing carriage
            // return, but the key is not trimmed.
            foreach (string line in Resources.Load<TextAsset>("Languages/" + language).text.Split('\n'))
            {
                int separator = line.IndexOf('=');
                // Lines without '=', or that start with one, are skipped; a repeated key keeps its
                // last text.
                if (separator > 0)
                {
                    // Split at the first '=', so the line "A=b=c" gives key A the text "b=c".
                    texts[line.Substring(0, separator)] = line.Substring(separator + 1).Trim();
                }
            }
        }

        public string GetText(string key)
        {
            // A key that is not in the table throws KeyNotFoundException.
            return texts[key];
        }
    }
}
