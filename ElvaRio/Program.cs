/*
 * Puts a PostgreSQL connection, a structure object built on it and language settings into Globals,
 * then starts the examples window. AppGlobal separately holds the embedded resources of this
 * assembly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ElvaRio.Common;
using ElvaRio.Data.PostgreSql;
using ElvaRio.Examples;
using ElvaRio.Language;
using ElvaRio.WinForms;

[assembly: InternalsVisibleTo("ElvaRio.Tests")]

namespace ElvaRio
{
    internal static class Program
    {
        /// <summary>
        /// Connects Globals to the database of the ConnectionString setting, in English, and runs
        /// the examples window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Globals.Connection = new PostgreSqlConnection(Properties.Settings.Default.ConnectionString);
            // Built from Globals.Connection, so it must come after the connection is assigned.
            Globals.DbStrcuture = new PostgreSqlStructure(Globals.Connection);
            Globals.LangSetting = new LangSetting();
            Application.Run(new frmExamples());
        }
    }

    internal static class AppGlobal
    {
        public static EmbeddedResources EmbeddedRes;
        static AppGlobal()
        {
            // Runs once, before AppGlobal is first used, and reads resources from the assembly
            // that contains this class.
            EmbeddedRes = new EmbeddedResources(System.Reflection.Assembly.GetExecutingAssembly());
        }
    }
}
