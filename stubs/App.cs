// Stand-in for the maker's Obremex.CommonLib.App library (not available here): the global
// settings and licence state, the key=value config file, the day-file log and the worker-thread
// manager. Written from the program's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Obremex.CommonLib.App
{
    public delegate bool ExecuteCallbackFunction(object param);

    public class Global
    {
        public static Config config = new Config();

        public static bool IsTrial;
        public static string OfficalDomain;
        public static string ProductCode;
        public static string LicenseType;
        public static string LoginName;
        public static string Password;
        public static string Token;
        public static string Serial;
        public static bool IsDebugMode;
        public static Hashtable KeyCode = new Hashtable();

        public static readonly Global Instance = new Global();

        public static void Init()
        {
            LicenseType = config.getValue("LicenseType");
            LoginName = config.getValue("LoginName");
            Password = config.getValue("Password");
            IsDebugMode = config.getValue("IsDebugMode") == "1";
        }

        public bool OfficalSiteIsOK { get; set; }

        public bool IsUseScanCode
        {
            get { return config.getValue("IsUseScanCode") == "1"; }
        }

        public void ClearCoreCode()
        {
            config.setValue("CoreCode1", "", false);
            config.setValue("CoreCode2", "", false);
            config.setValue("CoreCode3", "", true);
        }

        // The licence check. No dongle, key file or registration can be read here, so the answer
        // is always "not registered" and Serial is never set.
        public bool IsReg(string module)
        {
            return false;
        }
    }

    // Settings kept as key=value lines in config.ini in the program's folder.
    public class Config
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly object _lock = new object();

        private static string FilePath
        {
            get { return Path.Combine(Application.StartupPath, "config.ini"); }
        }

        public void loadConfig()
        {
            lock (_lock)
            {
                _values.Clear();
                if (!File.Exists(FilePath))
                {
                    return;
                }
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        _values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
                    }
                }
            }
        }

        public string getValue(string key)
        {
            lock (_lock)
            {
                string value;
                return _values.TryGetValue(key, out value) ? value : "";
            }
        }

        public void setValue(string key, string value, bool save)
        {
            lock (_lock)
            {
                _values[key] = value;
                if (save)
                {
                    List<string> lines = new List<string>();
                    foreach (KeyValuePair<string, string> pair in _values)
                    {
                        lines.Add(pair.Key + "=" + pair.Value);
                    }
                    try
                    {
                        File.WriteAllLines(FilePath, lines, new UTF8Encoding(false));
                    }
                    catch (Exception e)
                    {
                        Log.OutputException(e);
                    }
                }
            }
        }

        public bool getBoolValue(string key, bool defaultValue)
        {
            string value = getValue(key);
            if (value == "")
            {
                return defaultValue;
            }
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public void setBoolValue(string key, bool value, bool save)
        {
            setValue(key, value ? "1" : "0", save);
        }

        public int getIntValue(string key, int defaultValue)
        {
            int result;
            return int.TryParse(getValue(key), out result) ? result : defaultValue;
        }
    }

    // Timestamped lines appended to log/yyyy-MM-dd.log in the program's folder.
    public static class Log
    {
        private static readonly object _lock = new object();

        public static void OutputInfo(string message)
        {
            Write("INFO", message);
        }

        public static void OutputError(string message)
        {
            Write("ERROR", message);
        }

        public static void OutputException(Exception e)
        {
            Write("EXCEPTION", e.ToString());
        }

        private static void Write(string level, string message)
        {
            DateTime now = DateTime.Now;
            string folder = Path.Combine(Application.StartupPath, "log");
            string file = Path.Combine(folder, now.ToString("yyyy-MM-dd") + ".log");
            string line = string.Format("{0} [{1}] {2}{3}", now.ToString("yyyy-MM-dd HH:mm:ss"), level, message, Environment.NewLine);
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(file, line, new UTF8Encoding(false));
                }
                catch (Exception)
                {
                    // A log that cannot be written must not break the caller.
                }
            }
        }
    }

    // Runs registered callbacks on background threads, calling each over and over with a pause
    // in between, until it returns false or the manager stops or drops it.
    public class MultiThreadManager
    {
        private class Worker
        {
            public ExecuteCallbackFunction Callback;
            public object Param;
            public Thread Thread;
            public volatile bool Stopped;
        }

        private readonly List<Worker> _workers = new List<Worker>();
        private readonly object _lock = new object();
        private volatile int _sleepTimeOut = 1000;

        public bool UseSingleThread { get; set; }

        public void ChangeSleepTimeOut(int milliseconds)
        {
            _sleepTimeOut = milliseconds;
        }

        // count threads run the callback, or one when UseSingleThread is set. x and y are
        // accepted as the callers pass them and not used.
        public void AddThread(ExecuteCallbackFunction callback, object param, int count, object x, object y)
        {
            int threads = UseSingleThread ? 1 : Math.Max(1, count);
            lock (_lock)
            {
                for (int i = 0; i < threads; i++)
                {
                    _workers.Add(new Worker { Callback = callback, Param = param });
                }
            }
        }

        public void Start()
        {
            lock (_lock)
            {
                foreach (Worker worker in _workers)
                {
                    if (worker.Thread == null)
                    {
                        Worker w = worker;
                        w.Thread = new Thread(() => Run(w));
                        w.Thread.IsBackground = true;
                        w.Thread.Start();
                    }
                }
            }
        }

        private void Run(Worker worker)
        {
            while (!worker.Stopped)
            {
                bool keep;
                try
                {
                    keep = worker.Callback(worker.Param);
                }
                catch (Exception e)
                {
                    Log.OutputException(e);
                    keep = false;
                }
                if (!keep || worker.Stopped)
                {
                    break;
                }
                Thread.Sleep(_sleepTimeOut);
            }
            worker.Stopped = true;
            lock (_lock)
            {
                _workers.Remove(worker);
            }
        }

        public int GetThreadCount()
        {
            lock (_lock)
            {
                int count = 0;
                foreach (Worker worker in _workers)
                {
                    if (!worker.Stopped)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        // Dropped workers end at their next check.
        public void RemoveAllThread()
        {
            lock (_lock)
            {
                foreach (Worker worker in _workers)
                {
                    worker.Stopped = true;
                }
                _workers.Clear();
            }
        }

        // Threads end at their next check; nothing is aborted.
        public void Stop()
        {
            lock (_lock)
            {
                foreach (Worker worker in _workers)
                {
                    worker.Stopped = true;
                }
            }
        }
    }
}
