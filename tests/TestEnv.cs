using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw.Tests
{
    /// <summary>
    /// Each test starts on fresh files in the program's folder (Application.StartupPath, which under
    /// the test host is the host's folder): the shipped Schema folder copied from the test output,
    /// no database, config, cache, day files or Default.xml; then the database is created as at start.
    /// </summary>
    public static class TestEnv
    {
        public static string Dir
        {
            get { return Application.StartupPath; }
        }

        public static void Reset()
        {
            foreach (string folder in new[] { "database", "抽奖结果", "抽奖日志" })
            {
                if (Directory.Exists(Path.Combine(Dir, folder)))
                {
                    Directory.Delete(Path.Combine(Dir, folder), true);
                }
            }
            foreach (string file in new[] { "config.ini", "result.cache", Path.Combine("Schema", "Default.xml") })
            {
                File.Delete(Path.Combine(Dir, file));
            }
            string output = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);
            foreach (string file in Directory.GetFiles(Path.Combine(output, "Schema"), "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Dir, file.Substring(output.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            Global.config.loadConfig();
            DBController.connect_db();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs action while a UI timer closes each message box it shows; returns their texts.
        /// </summary>
        public static string Dismiss(Action action)
        {
            string texts = "";
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            foreach (Control control in form.Controls)
                            {
                                texts += control.Text + "\n";
                            }
                            texts += form.Text;
                            form.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
