using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using ElvaRio.Common;

namespace ElvaRio.Language
{
    /// <summary>
    /// The language the texts are shown in; its file is Language\&lt;Language&gt;.ini beside the program.
    /// </summary>
    public class LangSetting
    {
        public LangSetting()
            : this("English")
        {
        }

        public LangSetting(string language)
        {
            Language = language;
        }

        public string Language { get; set; }

        public string FilePath
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"), Language + ".ini"); }
        }
    }

    /// <summary>
    /// The texts of one language, read from its INI file: [Common] and [Error] by key, and the
    /// [Font] (Name, Size) the texts are shown in.
    /// </summary>
    public class LangResource
    {
        private INISetting _ini = null;

        public LangResource(LangSetting setting)
        {
            _ini = new INISetting(setting.FilePath);
            _ini.Load();
            DictionaryFx<string, string> font = _ini.Settings["Font"];
            Font = new Font(font["Name"], float.Parse(font["Size"], CultureInfo.InvariantCulture));
        }

        public DictionaryFx<string, string> Common { get { return _ini.Settings["Common"]; } }

        public DictionaryFx<string, string> Error { get { return _ini.Settings["Error"]; } }

        public Font Font { get; private set; }
    }
}
