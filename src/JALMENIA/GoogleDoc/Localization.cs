/*
 * Turns a comma-separated phrase table into lookups by key and language. The first Get parses the
 * Resources text with ParseCsv, maps the header columns to LangCode values and fills a
 * key-to-language dictionary that later calls reuse. CurrentLanguage holds the selected language
 * and raises OnLanguageChanged only when the value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace JALMENIA.GoogleDoc {

    /// <summary>
    /// The phrase table exported from the sheet, Resources/Localization.csv: a key column, then one
    /// column per LangCode name. Fields may be double-quoted to hold commas, quotes ("") or line
    /// breaks.
    /// </summary>
    public static class Localization {

        public static event Action OnLanguageChanged;

        private static LangCode currentLanguage = LangCode.en;

        // key -> language -> phrase; read on the first lookup
        private static Dictionary<string, Dictionary<LangCode, string>> phrases;

        public static LangCode CurrentLanguage {
            get {
                return currentLanguage;
            }
            set {
                if (currentLanguage == value) {
                    return;
                }
                currentLanguage = value;
                Debug.Log("* Localization.CurrentLanguage = " + currentLanguage);
                if (OnLanguageChanged != null) {
                    OnLanguageChanged();
                }
            }
        }

        /// <summary>
        /// Null when the key or its phrase in that language is missing or empty.
        /// </summary>
        public static string Get(string key, LangCode lang) {
            if (phrases == null) {
                // LoadTable assigns an empty dictionary before reading, so a missing or empty
                // asset leaves an empty table that later calls do not reload.
                LoadTable();
            }

            Dictionary<LangCode, string> row;
            string phrase;
            // The null key is checked first because Dictionary.TryGetValue throws on null; an
            // empty phrase counts as missing, so callers can fall back to another language.
            if (key == null || !phrases.TryGetValue(key, out row) || !row.TryGetValue(lang, out phrase) || phrase.Length == 0) {
                return null;
            }
            return phrase;
        }

        private static void LoadTable() {
            phrases = new Dictionary<string, Dictionary<LangCode, string>>();

            TextAsset asset = Resources.Load<TextAsset>("Localization");
            if (asset == null) {
                Debug.LogError("* Localization: Resources/Localization not found");
                return;
            }

            // Dropping a leading byte order mark keeps it out of the first header cell.
            List<List<string>> rows = ParseCsv(asset.text.TrimStart('\uFEFF'));
            if (rows.Count == 0) {
                return;
            }

            // Header: "key", then language names; a column that names no LangCode is skipped.
            List<string> header = rows[0];
            // Indexed by column; slot 0, the key column, and any header that names no LangCode
            // stay null. Enum.TryParse is case-sensitive here, so a header en matches LangCode.en
            // but EN does not.
            LangCode?[] columnLangs = new LangCode?[header.Count];
            for (int i = 1; i < header.Count; i++) {
                LangCode lang;
                if (Enum.TryParse(header[i].Trim(), out lang)) {
                    columnLangs[i] = lang;
                }
            }

            for (int r = 1; r < rows.Count; r++) {
                List<string> fields = rows[r];
                // Every parsed row has at least one field, so index 0 exists; blank lines give an
                // empty key and are skipped.
                string key = fields[0].Trim();
                if (key.Length == 0) {
                    continue;
                }
                Dictionary<LangCode, string> row = new Dictionary<LangCode, string>();
                // Bounded by both counts: a short row simply lacks the later languages, and fields
                // past the header are ignored.
                for (int i = 1; i < fields.Count && i < columnLangs.Length; i++) {
                    if (columnLangs[i] != null) {
                        row[columnLangs[i].Value] = fields[i];
                    }
                }
                // A repeated key replaces the earlier row.
                phrases[key] = row;
            }
            Debug.Log("* Localization: " + phrases.Count + " keys");
        }

        private static List<List<string>> ParseCsv(string text) {
            List<List<string>> rows = new List<List<string>>();
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;

            for (int i = 0; i < text.Length; i++) {
                char c = text[i];
                // Inside quotes, commas and line breaks are kept as text; a doubled quote becomes
                // one quote and a single one ends the quoted part. For a,"b,""c""" the row holds a
                // and b,"c".
                if (quoted) {
                    if (c == '"') {
                        if (i + 1 < text.Length && text[i + 1] == '"') {
                            field.Append('"');
                            i++;
                        } else {
                            quoted = false;
                        }
                    } else {
                        field.Append(c);
                    }
                } else if (c == '"') {
                    quoted = true;
                } else if (c == ',') {
                    fields.Add(field.ToString());
                    field.Length = 0;
                } else if (c == '\n') {
                    fields.Add(field.ToString());
                    field.Length = 0;
                    rows.Add(fields);
                    fields = new List<string>();
                } else if (c != '\r') {
                    field.Append(c);
                }
            }
            // Adds a last row that lacks a closing line break; after a trailing newline both are
            // empty, so no blank row is added.
            if (field.Length > 0 || fields.Count > 0) {
                fields.Add(field.ToString());
                rows.Add(fields);
            }
            return rows;
        }
    }
}
