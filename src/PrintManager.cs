/*
 * Prints draw results on a background worker. execute_task takes entries from caches and hands
 * each one to DoPrint, which chooses between a single-win ticket and a paged list of all results.
 * DoPrint and the page handlers share _pe, _curRow and _curPage, and DoPrint resets them at the
 * start of each job, so jobs must not overlap. Ticket size, title and tail text come from the
 * Print settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.IO;
using App = Obremex.CommonLib.App;
using Log = Obremex.CommonLib.App.Log;
using Setting = Obremex.LuckyDraw.BLL.Setting;

namespace Obremex.LuckyDraw
{
    #region PrintEntity

    /// <summary>
    /// One print job: goal feeds the ticket layout and goals the full list, and only the part the
    /// chosen layout reads needs to be set.
    /// </summary>
    public class PrintEntity
    {
        public Model.Goal goal { get; set; }
        public List<LuckyResult> goals { get; set; }
        /// <summary>
        /// Gives an empty string for a null or empty goal key so the ticket always shows a value;
        /// goal itself must be set.
        /// </summary>
        public string Key
        {
            get
            {
                if (string.IsNullOrEmpty(goal.Key))
                {
                    return "";
                }
                return goal.Key;
            }
        }
    }

    #endregion

    #region class PrintManager

    public class PrintManager
    {
        #region definition

        /// <summary>
        /// Queue of pending jobs; execute_task removes entries through Instance, so producers must
        /// add them to the singleton's cache.
        /// </summary>
        public SmartCache<PrintEntity> caches = new SmartCache<PrintEntity>();
        MultiThreadManager mtmExecute = new MultiThreadManager();
        PrintEntity _pe = new PrintEntity();
        Font fontTitle = new Font("Arial", 12, FontStyle.Bold);
        Font fontIndex = new Font("Arial", 12, FontStyle.Regular);
        Font fontName = new Font("Arial", 16, FontStyle.Bold);
        Font fontGoal = new Font("Arial", 9, FontStyle.Regular);
        Font fontTip = new Font("Arial", 8, FontStyle.Regular);
        Brush brush = Brushes.Black;
        Pen pen = Pens.Black;
        /// <summary>
        /// Page number for the footer of the full list, reset to 1 in DoPrint and raised after
        /// every page.
        /// </summary>
        int _curPage = 1;   
        PrintDocument pdoc = new PrintDocument();

        #endregion

        public PrintManager()
        {

        }

        #region properties

        protected static PrintManager _Instance;

        /// <summary>
        /// Created on first access and kept for the rest of the process.
        /// </summary>
        public static PrintManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new PrintManager();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Checked by execute_task on each pass; stop clears it and LaunchTask sets it again.
        /// </summary>
        bool EnableRunTask = false;

        #endregion

        /// <summary>
        /// One-shot switch: when true, the next DoPrint prints the full list and clears it, so each
        /// manual print must set it again.
        /// </summary>
        public bool isManual = false;

        public LuckyItem CurLuckyItem { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Removes the worker and clears EnableRunTask, so a pass that still runs returns false.
        /// </summary>
        public void stop()
        {
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }

        /// <summary>
        /// Creates and starts the worker only when the manager has no thread; otherwise it just
        /// re-enables the loop. The timeout handed to the thread manager is 1, whatever Sleep
        /// holds.
        /// </summary>
        public void LaunchTask(Control control)
        {
            if (mtmExecute.GetThreadCount() == 0)
            {
                string strSleep = App.Global.config.getValue("Sleep");
                int intSleepTimeOut = string.IsNullOrEmpty(strSleep) ? 10 * 1000 : int.Parse(strSleep);
                intSleepTimeOut = 1;
                mtmExecute.UseSingleThread = true;
                mtmExecute.ChangeSleepTimeOut(intSleepTimeOut);
                mtmExecute.AddThread(new ExecuteCallbackFunction(execute_task), control, 1, null, null);
                EnableRunTask = true;
                mtmExecute.Start();
            }
            else
            {
                EnableRunTask = true;
            }
        }

        /// <summary>
        /// Called over and over by the worker. It returns false once EnableRunTask is off and true
        /// after a pass or an exception, so a failing print is logged and the loop keeps going.
        /// </summary>
        public bool execute_task(object param)
        {
            try
            {
                if (!EnableRunTask)
                {//停止线程
                    return false;
                }
                //输出轮播信息
                List<PrintEntity> lst = Instance.caches.Dequeue(1);
                foreach(PrintEntity item in lst)
                {
                    DoPrint(item);
                }
                
                return true;
            }
            catch (Exception e)
            {
                Log.OutputInfo("任务执行异常");
                Log.OutputException(e);
                return true;
            }
        }

        int _curRow = 0;

        /// <summary>
        /// Runs on the calling thread: PrintDocument.Print raises PrintPage for each page before it
        /// returns.
        /// </summary>
        public void DoPrint(PrintEntity pe)
        {
            _curRow = 0;
            _curPage = 1;
            _pe = pe;

            // A fresh document for each job, so handlers attached for earlier jobs do not fire
            // again.
            PrintDocument pdoc = new PrintDocument();

            // StandardPrintController prints without the progress dialog that Windows Forms
            // otherwise shows.
            pdoc.PrintController = new StandardPrintController();


            if (isManual)
            {
                isManual = false;
                pdoc.PrintPage += new PrintPageEventHandler(PrintPage_All);
            }
            else
            {
                pdoc.PrintPage += new PrintPageEventHandler(PrintPage_CurBatch);
            }
            pdoc.Print();
        }

        /// <summary>
        /// Lays out one ticket in millimeters and centres each line with startX = w/2 -
        /// textWidth/2; for example, w = 58 and a 30 mm title give startX = 14. Vertical gaps are
        /// fractions of h, and HasMorePages is never set, so the job is one page.
        /// </summary>
        void PrintPage_CurBatch(object sender, PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            float startX = 0;
            float startY = 0;


            float w = Setting.get_int_value("Print.Width");
            float h = Setting.get_int_value("Print.Height");
            
            // A zero width or height logs the error and leaves the page blank.
            if (w == 0 || h == 0)
            {
                Log.OutputError("打印宽度设置有误");
                return;
            }

            int intMargin = 2;
            startX += intMargin;
            startY += intMargin;

            // The title starts 2 mm plus 10% of the height down: for h = 80 that is 2 + 8 = 10 mm.
            startY += h * 0.1f;//10%
            
            string strTitle = Setting.get_value("Print.Title");
            SizeF sizeTitle = e.Graphics.MeasureString(strTitle, fontTitle);
            startX = w / 2 - sizeTitle.Width / 2;
            e.Graphics.DrawString(Setting.get_value("Print.Title"), fontTitle, brush, startX, startY);
            startY += h * 0.15f;

            string strTime = "中奖时间 : " + _pe.goal.Time.ToString("yyyy-MM-dd HH:mm:ss");
            SizeF sizeTime = e.Graphics.MeasureString(strTime, fontGoal);
            startX = w / 2 - sizeTime.Width / 2;
            e.Graphics.DrawString(strTime, fontGoal, brush, startX, startY);
            // The gap below the time is 1% of the width, while the other gaps use h or a fixed 2
            // mm.
            startY += sizeTime.Height+(w * 0.01f);

            //识别码
            string strKey = string.Format("识别码 : {0}",_pe.Key);
            SizeF sizeKey = e.Graphics.MeasureString(strKey, fontGoal);
            startX = w / 2 - sizeKey.Width / 2;
            e.Graphics.DrawString(strKey, fontGoal, brush, startX, startY);
            startY += sizeKey.Height+2;

            string strIndex = string.Format("第{0}位", _pe.goal.Index.ToString());
            SizeF sizeIndex = e.Graphics.MeasureString(strIndex, fontIndex);
            startX = w / 2 - sizeIndex.Width / 2;
            e.Graphics.DrawString(strIndex, fontIndex, brush, startX, startY);
            startY += h * 0.15f;

            string strName = _pe.goal.LuckyItemName;
            SizeF sizeName = e.Graphics.MeasureString(strName, fontName);
            startX = w / 2 - sizeName.Width / 2;
            e.Graphics.DrawString(_pe.goal.LuckyItemName, fontName, brush, startX, startY);
            startY += h * 0.15f;

            string strDot = "~~~~~~~~~~~~~~~~~~~~~~";
            SizeF sizeDot = e.Graphics.MeasureString(strDot, fontTip);
            startX = w / 2 - sizeDot.Width / 2;
            e.Graphics.DrawString(strDot, fontTip, brush, startX, startY);

            startY += h * 0.1f;//10%

            string strTip = Setting.get_value("Print.Tail");
            SizeF sizeTip = e.Graphics.MeasureString(strTip, fontTip);
            startX = w / 2 - sizeTip.Width / 2;
            // The tail ignores the running startY and sits at the bottom at h - 4 minus its
            // height, so for h = 80 and a 3 mm line it starts at 73 mm.
            startY = h - 2 * intMargin - sizeTip.Height;
            e.Graphics.DrawString(strTip, fontTip, brush, startX, startY);
        }

        /// <summary>
        /// Draws the full list in page units from row _curRow on. A title comes first, then a
        /// header row at y 60 with columns at x 0, 40, 320, 440, 560 and 700, then rows every 25
        /// units (20 to the rule, then 5). Continuation pages start again at _curRow, and the
        /// footer shows _curPage.
        /// </summary>
        void PrintPage_All(object sender, PrintPageEventArgs e)
        {
            int x = 0;
            int y = 0;
            e.Graphics.DrawString(SchemaManager.CurrentSchema.Title.Caption + " - 中奖结果", fontTitle, brush, x, y);
            y += 60;
            e.Graphics.DrawString("序号", fontGoal, brush, x, y);
            x += 40;
            e.Graphics.DrawString("中奖记录", fontGoal, brush, x, y);
            x += 280;
            e.Graphics.DrawString("奖项", fontGoal, brush, x, y);
            x += 120;
            e.Graphics.DrawString("奖品", fontGoal, brush, x, y);
            x += 120;
            e.Graphics.DrawString("中奖时间", fontGoal, brush, x, y);
            x += 140;
            e.Graphics.DrawString("备注", fontGoal, brush, x, y);

            y += 20;
            x = 0;
            e.Graphics.DrawLine(pen, x, y, e.PageBounds.Right, y);
            y += 5;

            // index follows i and numbers rows from 1 across pages, so page two goes on where page
            // one stopped.
            int index = _curRow;

            for (int i = _curRow; i < _pe.goals.Count; i++)
            {
                LuckyResult lr = _pe.goals[i];
                x = 0;
                e.Graphics.DrawString((index + 1).ToString(), fontGoal, brush, x, y);
                x += 40;
                string strName = StringHelper.cutString(lr.LuckyName, 40, true);
                e.Graphics.DrawString(strName, fontGoal, brush, x, y);

                x += 280;
                e.Graphics.DrawString(lr.Key, fontGoal, brush, x, y);
                x += 240;
                e.Graphics.DrawString(lr.dtGenerate.ToString("yyyy-MM-dd HH:mm:ss"), fontGoal, brush, x, y);

                y += 20;
                x = 0;
                e.Graphics.DrawLine(pen, x, y, e.PageBounds.Right, y);
                y += 5;

                index++;
                // A new page starts once a row ends within 60 units of the printable bottom, which
                // leaves room for the page footer drawn at bottom - 50, and rows are left.
                if (y > (int)e.PageSettings.PrintableArea.Bottom - 60 && index < _pe.goals.Count)
                {
                    _curRow = index;
                    e.HasMorePages = true;
                    break;
                }
                else
                {
                    // An empty or finished list skips the loop and leaves HasMorePages at its
                    // default false, which ends the job.
                    e.HasMorePages = false;
                }
            }

            // The footer is drawn on every page, 50 units above the printable bottom.
            y = (int)e.PageSettings.PrintableArea.Bottom - 50;
            string strInfo = string.Format(" - 第 {0} 页 -", _curPage);
            e.Graphics.DrawString(strInfo, fontGoal, brush, 0, y);
            _curPage++;
        }
    }

    #endregion
}
