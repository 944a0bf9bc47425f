/*
 * Holds the labels from one language file and returns each one by key, falling back to the
 * caller's default text.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OutlookAddIn
{
    /// <summary>
    /// Translated labels, read from "&lt;language_dir&gt;\&lt;code&gt;.lang" files of KEY=text lines.
    /// Until a file is loaded, and for keys it lacks, the default text is returned.
    /// </summary>
    public class Language
    {
        private Dictionary<string, string> labels = new Dictionary<string, string>();

        /// <summary>
        /// Forms check this before translating, and it is true only when the last load produced at
        /// least one label.
        /// </summary>
        public bool CUSTOM_LANG_FOUND
        {
            get { return labels.Count > 0; }
        }

        /// <summary>
        /// A new dictionary is filled and then swapped in at the end. A failed read therefore
        /// leaves no labels at all, including any loaded earlier, and CUSTOM_LANG_FOUND becomes
        /// false.
        /// </summary>
        public void LoadLanguage(string dir, string code)
        {
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            try
            {
                foreach (string line in File.ReadAllLines(Path.Combine(dir, code + ".lang")))
                {
                    int eq = line.IndexOf('=');
                    // Lines without '=' or starting with it are skipped, and a later duplicate key
                    // wins. Only the key is trimmed, and the two characters backslash-n become a
                    // newline. For example, "LBL_X = A\nB" gives key "LBL_X" and value " A", a
                    // newline, then "B".
                    if (eq > 0)
                    {
                        loaded[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Unable to load language " + code + ": " + ex.Message, "ERROR");
            }
            labels = loaded;
        }

        public string Translate(string key, string defaultText)
        {
            string text;
            return labels.TryGetValue(key, out text) ? text : defaultText;
        }
    }
}
