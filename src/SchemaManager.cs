/*
 * A single shared instance that drives the lucky draw. LoadSchema reads a schema XML file and
 * restores prize counts from result.cache. LaunchTask starts a one-thread loop whose execute_task
 * draws the current schema into an off-screen bitmap and copies it through a buffered graphics
 * onto a control. ResetCanvas must set the canvas first, because Draw uses the bitmap it creates,
 * and it swaps those surfaces under the same lock the loop holds. GenerateResult takes the
 * schema's current goal, records a winner and lowers the item's remaining count. It then writes
 * the cache, the log and the result file, and may play music and queue a printout.
 */
namespace Obremex.LuckyDraw
{
    using Newtonsoft.Json;
    using Obremex.CommonLib.App;
    using Obremex.CommonLib.Media;
    using Obremex.CommonLib.Util;
    using Obremex.LuckyDraw;
    using Obremex.LuckyDraw.BLL;
    using Obremex.LuckyDraw.Model;
    using Obremex.LuckyDraw.Schema;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    [JsonObject(MemberSerialization.OptIn)]
    public class SchemaManager
    {
        /// <summary>
        /// Set true by GenerateResult when the drawn prize has a goal music file.
        /// </summary>
        public bool IsPlayGoalMusic;
        /// <summary>
        /// Runs execute_task over and over on one thread once LaunchTask starts it.
        /// </summary>
        private Obremex.CommonLib.App.MultiThreadManager mtmExecute = new Obremex.CommonLib.App.MultiThreadManager();
        /// <summary>
        /// Draws onto _bmpBackground; ResetCanvas creates both at the canvas size.
        /// </summary>
        private Graphics _gBackground;
        /// <summary>
        /// The control's own surface that each frame is rendered to. LaunchTask creates it, and
        /// ResetCanvas only replaces it when one already exists.
        /// </summary>
        private Graphics _graphic;
        /// <summary>
        /// Allocated lazily by Draw for the current Canvas. ResetCanvas drops it so the next frame
        /// allocates one for the new size.
        /// </summary>
        private BufferedGraphics myBuffer;
        /// <summary>
        /// Counts drawn frames; Draw raises it once per frame.
        /// </summary>
        public int RunTick;
        /// <summary>
        /// Keeps the typed name of the last winner when the schema shows goals, because
        /// GenerateResult clears CurName right after.
        /// </summary>
        public String ShowName4AllGoal = "";
        private Bitmap _bmpBackground;
        private Control _control;
        protected static SchemaManager _Instance;
        /// <summary>
        /// The lists and table start empty, so UpdateDidNames and IsInDidNames work before anything
        /// is loaded.
        /// </summary>
        public SchemaManager()
        {
            this.LuckyItems = new List<LuckyItem>();
            this.LuckyAssignRanges = new List<LuckyAssignRange>();
            this.htDidNames = new Hashtable();
        }

        /// <summary>
        /// Uses Canvas, which stays 0 by 0 until ResetCanvas has run.
        /// </summary>
        public void AutoLayout()
        {
            CurrentSchema.AutoLayout(this.Canvas.Width, this.Canvas.Height);
        }

        public void NextLuckyScene()
        {
        }
        /// <summary>
        /// Starts a fresh draw. The old cache is deleted and rewritten from the prize items after
        /// BeginLucky(null), so a crash from here on restores this round's counts rather than
        /// those in an earlier file.
        /// </summary>
        public void BeginLucky()
        {
            string file = string.Format("{0}\\result.cache", Application.StartupPath);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            CurrentSchema.BeginLucky(null);
            this.update_cache();
        }

        /// <summary>
        /// Writes one cancellation line to both the result file and the log, where WriteLog adds a
        /// timestamp suffix. It then rewrites the cache from the schema's current item counts; no
        /// count is changed here.
        /// </summary>
        public void CancelResult(Obremex.LuckyDraw.Model.Goal goal)
        {
            string content = string.Format("作废>> 第{0}位 中奖人:{1} 奖品:{2} 作废时间:{3}", new object[] { goal.Index, goal.Man, goal.LuckyItemName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            Instance.WriteResult(content);
            Instance.WriteLog(content);
            this.update_cache();
        }

        /// <summary>
        /// Each surface is disposed and set to null, so a second call does nothing for it. With
        /// _graphic null, ResetCanvas does not recreate it.
        /// </summary>
        public void clear_resource()
        {
            if (this._graphic != null)
            {
                this._graphic.Dispose();
                this._graphic = null;
            }
            if (this._bmpBackground != null)
            {
                this._bmpBackground.Dispose();
                this._bmpBackground = null;
            }
            if (this._gBackground != null)
            {
                this._gBackground.Dispose();
                this._gBackground = null;
            }
            if (CurrentSchema != null)
            {
                CurrentSchema.clear_resource();
            }
        }

        /// <summary>
        /// Clearing EnableRunTask makes any execute_task that still runs return false without
        /// drawing; the cache is saved as the loop stops.
        /// </summary>
        public void stop()
        {
            this.mtmExecute.RemoveAllThread();
            this.EnableRunTask = false;
            this.mtmExecute.Stop();
            this.update_cache();
        }

        public bool EnableRunTask { get; set; }

        /// <summary>
        /// Only the first call, when no thread exists, sets up the graphics and starts the loop. A
        /// later call only turns drawing back on and ignores the control it is given.
        /// </summary>
        public void LaunchTask(Control control)
        {
            if (this.mtmExecute.GetThreadCount() == 0)
            {
                this._control = control;
                this._graphic = this._control.CreateGraphics();
                this._graphic.SmoothingMode = SmoothingMode.AntiAlias;
                this._graphic.CompositingQuality = CompositingQuality.HighQuality;
                this._graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
                this._graphic.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                this.mtmExecute.UseSingleThread = true;
                this.mtmExecute.ChangeSleepTimeOut(1);
                this.mtmExecute.AddThread(new ExecuteCallbackFunction(this.execute_task), control, 1, null, null);
                this.EnableRunTask = true;
                this.mtmExecute.Start();
                return;
            }
            this.EnableRunTask = true;
        }

        /// <summary>
        /// Returns false without drawing while disabled. It returns true after a frame, and also
        /// after an exception has been logged.
        /// </summary>
        public bool execute_task(object param)
        {
            try
            {
                if (!this.EnableRunTask)
                {
                    return false;
                }
                // ShowSleep sets the wait before each frame: "20" waits 20 ms. An empty or
                // non-numeric value makes TryParse give 0, which becomes 1.
                string showSleep = Global.config.getValue("ShowSleep");
                int timeOut = 1;
                int.TryParse(showSleep, out timeOut);
                if (timeOut == 0)
                {
                    timeOut = 1;
                }
                Thread.Sleep(timeOut);
                // ResetCanvas swaps the surfaces under the same lock, so a frame never uses
                // disposed ones.
                lock (this)
                {
                    Instance.Draw(this._graphic);
                }
                return true;
            }
            catch (Exception exception)
            {
                Obremex.CommonLib.App.Log.OutputInfo("任务执行异常");
                Obremex.CommonLib.App.Log.OutputException(exception);
                return true;
            }
        }

        /// <summary>
        /// Does nothing when the schema has no current goal item.
        /// </summary>
        public void GenerateResult()
        {
            LuckyItem curLI = CurrentSchema.GetGoal();
            if (curLI != null)
            {
                string key = CurrentSchema.CurKey;
                // With no key from the schema, a fresh one is made from a new GUID by
                // Cryptography.MD5.Encrypt16, so every goal gets a key.
                if (string.IsNullOrEmpty(key))
                {
                    key = Cryptography.MD5.Encrypt16(Guid.NewGuid().ToString());
                }
                // Checks the remaining count before recording anything. For example, LuckyCount 3
                // with DidCount 3 leaves 0, so the draw is logged as an overrun, a message is
                // shown and no goal is stored.
                if ((curLI.LuckyCount - curLI.DidCount) <= 0)
                {
                    Obremex.LuckyDraw.BLL.Log.add(LogType.System, string.Format("出现奖项超出情况。奖项编号{0} 奖项名称{1} 奖项数量{2}", curLI.Number, curLI.Name, curLI.LuckyCount));
                    MessageBox.Show(string.Format("“{0}”已抽完，请重新抽奖", curLI.Name));
                }
                else
                {
                    Obremex.LuckyDraw.Model.Goal goal = new Obremex.LuckyDraw.Model.Goal();
                    // The index goes on from the last stored goal: if the last index is 41, this
                    // goal is number 42.
                    goal.Index = Obremex.LuckyDraw.BLL.Goal.get_last_index() + 1;
                    goal.Key = key;
                    goal.LuckyItemName = curLI.Name;
                    goal.LuckyItemNumber = curLI.Number;
                    // With no typed name, the key stands in for the winner.
                    goal.Man = string.IsNullOrEmpty(CurrentSchema.CurName) ? key : CurrentSchema.CurName;
                    goal.Status = GoalStatus.Confirm;
                    goal.Time = DateTime.Now;
                    Obremex.LuckyDraw.BLL.Goal.add(goal);
                    // Example: LuckyCount 5 and DidCount 2 become DidCount 3, so OddCount is 2.
                    curLI.DidCount++;
                    goal.OddCount = curLI.LuckyCount - curLI.DidCount;
                    if (goal.OddCount < 0)
                    {
                        string msg = string.Format("出现奖项超出情况。奖项编号{0} 奖项名称{1} 奖项数量{2}", curLI.Number, curLI.Name, curLI.LuckyCount);
                        Obremex.CommonLib.App.Log.OutputInfo(msg);
                        Obremex.LuckyDraw.BLL.Log.add(LogType.System, msg);
                    }
                    CurrentSchema.CurLI = curLI;
                    // With typed names, once CurNameTurnCount is 0 or below the name is cleared so
                    // the next winner needs new input. When goals are shown, the name is first
                    // kept in ShowName4AllGoal.
                    if (CurrentSchema.IsInputInfo)
                    {
                        if (CurrentSchema.CurNameTurnCount <= 0)
                        {
                            if (CurrentSchema.IsShowGoal)
                            {
                                ShowName4AllGoal = CurrentSchema.CurName;
                                CurrentSchema.CurNameTurnCount = 0;
                            }
                            CurrentSchema.CurName = "";
                        }
                    }
                    if (!string.IsNullOrEmpty(curLI.GoalMusic.Name))
                    {
                        this.IsPlayGoalMusic = true;
                        // Goal music files are read from Schema\Music\Goal under the startup
                        // folder.
                        string audioFileName = string.Format("{0}\\Schema\\Music\\Goal\\{1}", Application.StartupPath, curLI.GoalMusic.Name);
                        Mp3Manager.Instance.AsynPlay(audioFileName, false);
                    }
                    // The cache is saved before the log and result lines are written.
                    this.update_cache();
                    this.WriteLog(goal);
                    this.WriteResult(goal);
                    CurrentSchema.IsShowingGoalEffect = true;
                    // Goals are queued for printing only when Print.Mode is "EveryOnce".
                    if (Obremex.LuckyDraw.BLL.Setting.get_value("Print.Mode") == "EveryOnce")
                    {
                        bool excluded = false;
                        string exclude = Obremex.LuckyDraw.BLL.Setting.get_value("Print.Exclude");
                        if (!string.IsNullOrEmpty(exclude))
                        {
                            // Exclusion is a plain substring test on untrimmed entries, so "A, B"
                            // only excludes names containing " B" with its space. An empty entry,
                            // as from a trailing comma, is skipped: Contains("") would match every
                            // name.
                            string[] entries = exclude.Split(new char[] { ',' });
                            foreach (string entry in entries)
                            {
                                if (entry != "" && curLI.Name.Contains(entry))
                                {
                                    excluded = true;
                                }
                            }
                        }
                        if (!excluded)
                        {
                            PrintEntity entity = new PrintEntity();
                            entity.goal = goal;
                            // The queue key is the current tick count as text.
                            PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), entity);
                        }
                    }
                    // Clearing the key means the next result without a schema key gets a new one.
                    CurrentSchema.CurKey = "";
                }
            }
        }

        public bool HasNextLuckyItem()
        {
            return true;
        }

        /// <summary>
        /// With no current scene, the draw is over only if there are no scenes. Otherwise it is
        /// over when no scene follows the current one: for scenes A, B, C with B current, C is
        /// reached after the match, so the result is false; with C current the loop ends and the
        /// result is true. A current name not found in the list also gives true.
        /// </summary>
        public bool IsOver()
        {
            if (CurrentSchema.CurrentLuckyScene == null)
            {
                return CurrentSchema.LuckyScenes.Count == 0;
            }
            bool found = false;
            foreach (LuckyScene luckyScene in CurrentSchema.LuckyScenes)
            {
                if (found)
                {
                    return false;
                }
                if (luckyScene.Name == CurrentSchema.CurrentLuckyScene.Name)
                {
                    found = true;
                }
            }
            return true;
        }

        public bool IsFullScreen
        {
            get
            {
                // Read from the app config each time, true when unset.
                return Global.config.getBoolValue("IsFullScreen", true);
            }
            set
            {
                Global.config.setBoolValue("IsFullScreen", value, true);
            }
        }

        /// <summary>
        /// -1 marks a size that was never saved. Then the form keeps its size and the method
        /// returns false; both values must be present.
        /// </summary>
        public bool loadLastBounds(MainForm form)
        {
            int width = Global.config.getIntValue("LastWidth", -1);
            int height = Global.config.getIntValue("LastHeight", -1);
            if (width == -1 || height == -1)
            {
                return false;
            }
            form.Width = width;
            form.Height = height;
            return true;
        }

        [JsonProperty]
        public bool IsShowResult { get; set; }

        /// <summary>
        /// Ranges are appended to the existing list, so loading twice gives duplicates. With no
        /// LuckyAssign root, SelectSingleNode returns null and the resulting exception is logged
        /// and turned into false; ranges added before an error stay in the list.
        /// </summary>
        public bool LoadLuckyAssignRange(string filepath)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(filepath);
                foreach (XmlNode node in document.SelectSingleNode("LuckyAssign").SelectNodes("AssignRange"))
                {
                    this.LuckyAssignRanges.Add(LuckyAssignRange.LoadFromXml(node));
                }
                return true;
            }
            catch (Exception exception)
            {
                Obremex.CommonLib.App.Log.OutputException(exception);
                return false;
            }
        }

        #region 从本地抽奖数据缓存中恢复

        /// <summary>
        /// Without a cache file nothing happens and BeginLucky is not called. A read or parse error
        /// is logged and swallowed, leaving the schema as loaded.
        /// </summary>
        public void load_cache()
        {
            try
            {
                string file = string.Format("{0}\\result.cache", Application.StartupPath);
                if (File.Exists(file))
                {
                    Cache cache = JsonConvert.DeserializeObject<Cache>(
                        Obremex.CommonLib.IO.File.readEntireFileContent(file)
                        );
                    CurrentSchema.BeginLucky(cache);
                }
            }
            catch (Exception exception)
            {
                Obremex.CommonLib.App.Log.OutputException(exception);
            }
        }
        #endregion 从本地抽奖数据缓存中恢复
        #region LoadSchema

        /// <summary>
        /// Clears only this manager's own LuckyItems, not the schema's. A missing schema file is
        /// first copied from Sample.xml if that exists. A null load result is reported and left in
        /// CurrentSchema. Otherwise the name is set and the cache is loaded last, so cached counts
        /// override those in the XML.
        /// </summary>
        public void LoadSchema(string SchemaName = "Default")
        {
            this.LuckyItems.Clear();
            string schemaFile = string.Format("{0}\\Schema\\{1}.xml", Application.StartupPath, SchemaName);
            if (!File.Exists(schemaFile))
            {
                String sample = string.Format("{0}\\Schema\\{1}.xml", Application.StartupPath, "Sample");
                if (File.Exists(sample))
                {
                    File.Copy(sample, schemaFile, true);
                }
            }
            CurrentSchema = Obremex.LuckyDraw.Schema.Schema.LoadFromXml(schemaFile);
            if (CurrentSchema == null)
            {
                MessageBox.Show(SchemaName + "方案读取错误");
                return;
            }
            CurrentSchema.Name = SchemaName;
            CurrentSchema.Number = SchemaName;
            this.load_cache();
        }
        #endregion LoadSchema

        public bool IsInButton(Point pt)
        {
            // Hit-testing uses the same Canvas the frames are drawn at.
            return CurrentSchema.IsInButton(pt, Canvas);
        }

        /// <summary>
        /// Takes the same lock on this instance that execute_task holds while drawing. A zero width
        /// or height makes the Bitmap constructor throw; the exception is logged and the lock is
        /// still released in finally.
        /// </summary>
        public void ResetCanvas(System.Drawing.Rectangle canvas, Control control)
        {
            Monitor.Enter(this);
            try
            {
                this._control = control;
                if (this._graphic != null)
                {
                    this._graphic.Dispose();
                    this._graphic = this._control.CreateGraphics();
                }
                this.Canvas = canvas;
                if (this._bmpBackground != null)
                {
                    this._bmpBackground.Dispose();
                }
                this._bmpBackground = new Bitmap(this.Canvas.Width, this.Canvas.Height);
                if (this._gBackground != null)
                {
                    this._gBackground.Dispose();
                }
                this._gBackground = Graphics.FromImage(this._bmpBackground);
                this._gBackground.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                // Dropping the buffer makes the next Draw allocate one that matches the new
                // canvas.
                if (this.myBuffer != null)
                {
                    this.myBuffer.Dispose();
                    this.myBuffer = null;
                }
                if (CurrentSchema == null)
                {
                    return;
                }
                CurrentSchema.ResetBackGroundImage();
                CurrentSchema.clear_resource();
            }
            catch (Exception exception)
            {
                Obremex.CommonLib.App.Log.OutputException(exception);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public String DebugInfo { get; set; }

        public DateTime dtDebugBegin { get; set; }

        public Point MousePoint { get; set; }

        /// <summary>
        /// Renders the schema into the background bitmap, copies it into the buffer and then
        /// renders the buffer onto g in one step. execute_task calls it with _graphic under the
        /// lock.
        /// </summary>
        public void Draw(Graphics g)
        {
            dtDebugBegin = DateTime.Now;
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            if (this.myBuffer == null)
            {
                this.myBuffer = currentContext.Allocate(g, this.Canvas);
            }
            CurrentSchema.Draw(this._gBackground, this.Canvas.Width, this.Canvas.Height);
            this.RunTick++;
            this.myBuffer.Graphics.DrawImage(this._bmpBackground, 0, 0);
            this.myBuffer.Render(g);

            if (Global.IsDebugMode)
            {
                Font font1 = new Font("宋体", 14);
                long time = (DateTime.Now - dtDebugBegin).Milliseconds;
                // The frame rate is 1000 divided by at least 1 ms: a 25 ms frame shows 40 fps, and
                // a 0 ms frame shows 1000.
                String fpsString = string.Format("fps:{0}帧 - delay:{1}ms", 1000 / Math.Max(time, 1), time);
                g.DrawString(fpsString, font1, System.Drawing.Brushes.Aqua, new PointF(0, 0));
                String posStr = string.Format("x:{0} y:{1}", MousePoint.X, MousePoint.Y);
                g.DrawString(posStr, font1, System.Drawing.Brushes.Aqua, new PointF(0, 20));
                g.DrawString(DebugInfo, font1, System.Drawing.Brushes.Aqua, new PointF(0, 40));
                font1.Dispose();
            }
        }

        #region 成员属性
        [JsonProperty]
        public List<LuckyItem> LuckyItems { get; set; }
        [JsonProperty]
        public List<LuckyAssignRange> LuckyAssignRanges { get; set; }
        /// <summary>
        /// Stores each name as both key and value; only key lookups are used.
        /// </summary>
        [JsonProperty]
        public Hashtable htDidNames { get; set; }
        
        /// <summary>
        /// 添加已抽过名字的记录
        /// </summary>
        public void UpdateDidNames(String name)
        {
            // A name already present is skipped, so calling this twice with the same name is
            // harmless.
            if (!this.htDidNames.ContainsKey(name))
            {
                this.htDidNames.Add(name, name);
            }
        }

        /// <summary>
        /// 滚动的名字是否为中奖该次比赛印鉴的记录
        /// </summary>
        public Boolean IsInDidNames(String name)
        {
            return this.htDidNames.ContainsKey(name);
        }

        /// <summary>
        /// Set only by ResetCanvas; Draw, AutoLayout and IsInButton all read it.
        /// </summary>
        private Rectangle Canvas { get; set; }
        public static SchemaManager Instance
        {
            get
            {
                // Created lazily on first use.
                if (_Instance == null)
                {
                    _Instance = new SchemaManager();
                }
                return _Instance;
            }
        }
        /// <summary>
        /// Static, so every instance and every form shares the one current schema.
        /// </summary>
        [JsonProperty]
        public static Obremex.LuckyDraw.Schema.Schema CurrentSchema { get; set; }
        public Rectangle Bounds { get; set; }
        #endregion 成员属性
        #region json缓存（将抽奖项目缓存到本地，防止软件意外crash，用于对抽奖结果的恢复）
        private void update_cache()
        {
            // Only the schema's prize items are written; Results stays null in the file.
            String json = JsonConvert.SerializeObject(new Cache()
            {
                LuckyItems = CurrentSchema.LuckyItems
            });
            // Passing false rewrites the file each time instead of appending, so it holds just the
            // latest counts.
            Obremex.CommonLib.IO.File.WriteFileContent(string.Format("{0}\\result.cache", Application.StartupPath)
                , json , Encoding.GetEncoding("utf-8"), false);
        }
        #endregion json缓存（将抽奖项目缓存到本地，防止软件意外crash，用于对抽奖结果的恢复）
        #region 处理执行结果
        #region WriteLog 写日志与结果

        /// <summary>
        /// 结果文件
        /// </summary>
        public String ResultFilename { 
            get { 
                // The date is read on every call, so there is one file per day named yyyy-MM-dd,
                // and writes after midnight go to the next day's file.
                return string.Format("{0}\\{1}.txt", ResultFolder, DateTime.Now.ToString("yyyy-MM-dd")); 
            } 
        }

        public String ResultFolder { 
            get { 
                return string.Format("{0}\\抽奖结果\\", Application.StartupPath); 
            } 
        }

        /// <summary>
        /// 写入抽获结果
        /// </summary>
        public void WriteResult(Obremex.LuckyDraw.Model.Goal goal)
        {
            string content = string.Format("第{0}位 {1} 奖品：{2} {3}", 
                goal.Index,
                goal.Man, 
                goal.LuckyItemName,
                goal.Time.ToString("HH:mm:ss"));
            WriteResult(content);
        }

        /// <summary>
        /// 写入抽获结果
        /// </summary>
        public void WriteResult(string content)
        {
            // The folder is created on first write, before the line is appended.
            if (!Directory.Exists(this.ResultFolder))
            {
                Obremex.CommonLib.IO.Path.createFolder(this.ResultFolder);
            }
            // Appends one CRLF-ended line per call.
            Obremex.CommonLib.IO.File.WriteFileContent(this.ResultFilename, content + "\r\n", Encoding.GetEncoding("utf-8"), true);
        }

        /// <summary>
        /// 日志文件
        /// </summary>
        public String LogFilename
        {
            get
            {
                return string.Format("{0}\\{1}.txt", LogFolder, DateTime.Now.ToString("yyyy-MM-dd")); 
            }
        }

        public String LogFolder { 
            get { 
                return string.Format("{0}\\抽奖日志\\", Application.StartupPath); 
            } 
        }

        /// <summary>
        /// 写入抽获日志
        /// </summary>
        public void WriteLog(string content)
        {
            if (!Directory.Exists(LogFolder))
            {
                Obremex.CommonLib.IO.Path.createFolder(LogFolder);
            }
            // Each line is the content, then " - @" and the time, then CRLF.
            content = string.Format("{0} - @{1}\r\n", content , DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Obremex.CommonLib.IO.File.WriteFileContent(LogFilename, content, Encoding.GetEncoding("utf-8"), true);
        }

        /// <summary>
        /// 写入抽获日志
        /// </summary>
        public void WriteLog(Obremex.LuckyDraw.Model.Goal goal)
        {
            string content = string.Format("第{0}位 {1} 奖品：{2} {3} 剩余数量:{4}",
                goal.Index,
                goal.Man,
                goal.LuckyItemName,
                goal.Time.ToString("yyyy-MM-dd HH:mm:ss"),
                goal.OddCount);
            // This overload goes to the BLL log store as a Result entry, not to the text log file.
            Obremex.LuckyDraw.BLL.Log.add(LogType.Result, content);
        }
        #endregion WriteLog 写日志与结果

        #endregion 处理执行结果

        /// <summary>
        /// Writes an indented UTF-8 XML document with a LuckyAssign root to filepath. Returns true,
        /// or logs an exception and returns false.
        /// </summary>
        public bool SaveLuckyAssignRange(string filepath)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                XmlNode root = document.CreateElement("LuckyAssign");
                document.AppendChild(root);
                foreach (LuckyItem item in CurrentSchema.LuckyItems)
                {
                }
                XmlTextWriter writer = new XmlTextWriter(filepath, Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;
                document.WriteTo(writer);
                writer.Close();
                return true;
            }
            catch (Exception exception)
            {
                Obremex.CommonLib.App.Log.OutputException(exception);
                return false;
            }
        }
    }
}
