using System.Windows.Forms;
using ElvaRio.Common;
using ElvaRio.WinForms.Util;

namespace ElvaRio
{
    internal static class AppGlobal
    {
        public static EmbeddedResources EmbeddedRes;
        /// <summary>
        /// Runs once, before the first use of EmbeddedRes, and reads resources from this
        /// executable's assembly.
        /// </summary>
        static AppGlobal()
        {
            EmbeddedRes = null;
            EmbeddedRes = new EmbeddedResources(System.Reflection.Assembly.GetExecutingAssembly());
        }
    }
}
