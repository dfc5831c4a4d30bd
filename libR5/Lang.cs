using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace libR5
{
    /// <summary>
    /// Translation of the interface texts. A language file is Work.FolderLanguage + name +
    /// languageExtention, a UTF-8 text, one entry a line:
    ///     flag: (the country flag, an image file in base64)
    ///     source text = translated text
    /// Empty lines and lines starting with '#' are skipped. In the texts "\n" stands for a line
    /// break, "\r" for a carriage return and "\\" for a backslash (Syntax.Unescape). The name of
    /// the language is the file name.
    /// A text with no translation is shown as it is.
    /// </summary>
    public static class Lang
    {
        const string flagHeader = "flag:";
        const string separator = " = ";

        static string folder = "";
        static Dictionary<string, string> translations = new Dictionary<string, string>();

        /// <summary>
        /// The flag of the current language; null with no language file.
        /// </summary>
        public static Image countryFLAG { get; private set; }
        public static string languageExtention { get; } = ".lng";

        /// <summary>
        /// Sets the folder of the language files; the texts stay untranslated until
        /// CreateTranslator.
        /// </summary>
        public static void Init(string folder)
        {
            Lang.folder = folder;
            translations = new Dictionary<string, string>();
            countryFLAG = null;
        }

        /// <summary>
        /// Loads the translations and the flag of the named language. An empty or unknown name
        /// leaves every text untranslated.
        /// </summary>
        public static void CreateTranslator(string language)
        {
            translations = new Dictionary<string, string>();
            countryFLAG = null;
            string path = folder + language + languageExtention;
            if (language == "" || !File.Exists(path)) return;
            byte[] data = File.ReadAllBytes(path);
            string flag;
            ReadLanguageFile(data, out flag, translations);
            countryFLAG = ImageFromBase64(flag);
        }

        /// <summary>
        /// The flag held by a language file's bytes; null when it has none or it is no image.
        /// </summary>
        public static Image extractCountryFlag(byte[] data)
        {
            string flag;
            ReadLanguageFile(data, out flag, new Dictionary<string, string>());
            return ImageFromBase64(flag);
        }

        /// <summary>
        /// The translation of the text in the current language, or the text itself.
        /// </summary>
        public static string TranslateAndCheck(string text)
        {
            string translated;
            if (translations.TryGetValue(text, out translated)) return translated;
            return text;
        }

        static void ReadLanguageFile(byte[] data, out string flag, Dictionary<string, string> entries)
        {
            flag = "";
            using (var reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim() == "" || line.StartsWith("#")) continue;
                    if (line.StartsWith(flagHeader))
                    {
                        flag = line.Substring(flagHeader.Length).Trim();
                        continue;
                    }
                    int s = line.IndexOf(separator, StringComparison.Ordinal);
                    if (s <= 0) continue;
                    entries[Syntax.Unescape(line.Substring(0, s))] = Syntax.Unescape(line.Substring(s + separator.Length));
                }
            }
        }

        static Image ImageFromBase64(string text)
        {
            if (text == "") return null;
            try
            {
                byte[] bytes = Convert.FromBase64String(text);
                using (var stream = new MemoryStream(bytes))
                using (Image image = Image.FromStream(stream))
                    return new Bitmap(image);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
