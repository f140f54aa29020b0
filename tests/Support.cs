using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElvaRio.Common.Log;
using ElvaRio.Data.PostgreSql;
using Globals = ElvaRio.WinForms.Globals;

namespace ElvaRio.Tests
{
    // What the form tests share: the connection to the seeded elvario database, a form's private
    // fields, and answering the modal dialogs a click opens.
    static class Support
    {
        public static void Connect()
        {
            if (Globals.Connection == null)
            {
                Globals.Connection = new PostgreSqlConnection("Host=127.0.0.1;Port=5432;Database=elvario;Username=elvario;Password=elvario");
                Globals.Connection.Open();
            }
        }

        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        // Reads ElvaRio.log sharing it for writing, so that a test logging on another thread meanwhile
        // still appends its line.
        public static string Log()
        {
            using (var reader = new StreamReader(new FileStream(LogTrace.LogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        public static object Scalar(string sql)
        {
            return Globals.Connection.ExecuteScalar(sql);
        }

        // Runs act while a timer hands each modal dialog it opens to answer.
        public static void Answering(Action<Form> answer, Action act)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Visible && f.Modal && seen.Add(f))
                            answer(f);
                };
                timer.Start();
                act();
            }
        }
    }
}
