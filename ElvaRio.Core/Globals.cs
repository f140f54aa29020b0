using ElvaRio.Data;
using ElvaRio.Language;

namespace ElvaRio.Core
{
    /// <summary>
    /// The state the whole framework shares: the connection, the structure class and the language.
    /// </summary>
    public static class Globals
    {
        private static LangSetting _langSetting = null;

        public static DBConnectionBase Connection { get; set; }

        public static DBStructureBase DbStrcuture { get; set; }

        /// <summary>
        /// Setting the language loads its resources into LangResource.
        /// </summary>
        public static LangSetting LangSetting
        {
            get { return _langSetting; }
            set
            {
                _langSetting = value;
                LangResource = new LangResource(value);
            }
        }

        public static LangResource LangResource { get; set; }

        /// <summary>
        /// Sets the default language (English) when none is set yet.
        /// </summary>
        public static void Initialize()
        {
            if (_langSetting == null)
                LangSetting = new LangSetting();
        }
    }
}
