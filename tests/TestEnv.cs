using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Xunit;
using Timer = System.Windows.Forms.Timer;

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
            string output = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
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
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs trigger while a UI timer hands each dialog it opens, once, to the action given for
        /// its type name (the modal loops pump the timer).
        /// </summary>
        public static void Drive(Action trigger, params KeyValuePair<string, Action<Form>>[] actions)
        {
            List<Form> handled = new List<Form>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        foreach (KeyValuePair<string, Action<Form>> action in actions)
                        {
                            if (form.GetType().Name == action.Key && form.Visible && !handled.Contains(form))
                            {
                                handled.Add(form);
                                action.Value(form);
                                return;
                            }
                        }
                    }
                };
                timer.Start();
                trigger();
            }
        }

        public static KeyValuePair<string, Action<Form>> On(string typeName, Action<Form> action)
        {
            return new KeyValuePair<string, Action<Form>>(typeName, action);
        }

        /// <summary>
        /// Runs trigger and closes the message boxes it shows; returns their texts.
        /// </summary>
        public static string Dismiss(Action trigger)
        {
            string texts = "";
            Drive(trigger, On("MessageBoxForm", form =>
            {
                texts += Field<string>(form, "msgbox_text") + "\n";
                form.Close();
            }));
            return texts;
        }

        /// <summary>
        /// Pumps the UI until condition holds or 30 s pass.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }
    }
}
