using ElvaRio.Data;
using ElvaRio.Language;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms
{
    /// <summary>
    /// WinForms facade over ElvaRio.Core.Globals; every property reads and writes the core values,
    /// so both share one state.
    /// </summary>
    public static class Globals
    {
        #region .Fields.

        public static FormBase ProgressBarForm = null;
      
        #endregion

        #region .Contructors.
        /// <summary>
        /// Runs once, before first use of any member, creating the progress bar form and
        /// initializing the core globals.
        /// </summary>
        static Globals()
        {
            ProgressBarForm = new FormBase();
            ElvaRio.Core.Globals.Initialize();
            ElvaRio.Core.Globals.LangSetting = ElvaRio.Core.Globals.LangSetting;
        }

        private static void Initialize()
        { }
        #endregion

        #region .Properties.

        /// <summary>
        /// Gets or sets DbStructureBase object, use this property only to provide structure.
        /// </summary>
        public static DBStructureBase DbStrcuture
        {
            get { return ElvaRio.Core.Globals.DbStrcuture; }
            set { ElvaRio.Core.Globals.DbStrcuture = value; }
        }
        /// <summary>
        /// Gets or sets value of current language.
        /// </summary>
        public static LangSetting LangSetting
        {
            get { return ElvaRio.Core.Globals.LangSetting; }
            set { ElvaRio.Core.Globals.LangSetting = value; }
        }

        /// <summary>
        /// Gets value of current language.
        /// </summary>
        public static LangResource LangResource
        {
            get { return ElvaRio.Core.Globals.LangResource; }
            set { ElvaRio.Core.Globals.LangResource = value; }
        }
        /// <summary>
        /// Gets or sets DBConnection object.
        /// </summary>
        public static DBConnectionBase Connection
        {
            get { return ElvaRio.Core.Globals.Connection; }
            set { ElvaRio.Core.Globals.Connection = value; }
        }
        #endregion
    }
}
