/*
 * Spins the current schema's wheel on a background loop and decides where it stops. LaunchTask
 * starts the loop and Start sets the speed and unpauses. Each pass of execute_task turns the wheel
 * by turn_speed; once the schema reports LuckyRunStatus.Stop, it picks a prize with getGoal, works
 * out the angle left to that prize's middle, slows down to it in shrinking steps and calls
 * GenerateResult. getGoal tries a key-pressed prize, an index-bound prize and a name-matched prize
 * before a draw weighted by remaining counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obremex.CommonLib.App;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.BLL;
using System.Windows.Forms;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Media;
using App = Obremex.CommonLib.App;
using Log = Obremex.CommonLib.App.Log;

namespace Obremex.LuckyDraw
{
    public class WheelManager
    {
        #region singleton

        protected static WheelManager _Instance;

        public static WheelManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new WheelManager();
                }
                return _Instance;
            }
        }

        #endregion

        /// <summary>
        /// One worker thread whose callback is execute_task.
        /// </summary>
        MultiThreadManager mtmExecute = new MultiThreadManager();

        /// <summary>
        /// Degrees added on each pass; 0 until Start sets it from the wheel's TurnSpeed.
        /// </summary>
        float turn_speed = 0.0f;

        /// <summary>
        /// While true, execute_task returns at once without turning the wheel, but the loop keeps
        /// running. Set after each result and when nothing is left to draw; cleared by Start.
        /// </summary>
        public bool IsPause { get; set; }

        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="param"></param>
        public void LaunchTask(MainForm param)
        {
            // Only a call that finds no thread creates the worker; other calls just re-enable the
            // loop. The timeout handed on is 1, whatever Sleep holds.
            if (mtmExecute.GetThreadCount() == 0)
            {
                string strSleep = App.Global.config.getValue("Sleep");
                int intSleepTimeOut = string.IsNullOrEmpty(strSleep) ? 10 * 1000 : int.Parse(strSleep);
                intSleepTimeOut = 1;
                mtmExecute.UseSingleThread = true;
                mtmExecute.ChangeSleepTimeOut(intSleepTimeOut);
                mtmExecute.AddThread(new ExecuteCallbackFunction(execute_task), param, 1, null, null);
                EnableRunTask = true;
                mtmExecute.Start();
            }
            else
            {
                EnableRunTask = true;
            }
        }

        public bool EnableRunTask { get; set; }

        /// <summary>
        /// The key last pressed, compared in getFixGoal; it is cleared at each stop, so a key only
        /// steers the next result.
        /// </summary>
        public Keys press_key = Keys.None;

        /// <summary>
        /// 任务执行函数
        /// </summary>
        /// <param name="param"></param>
        /// <returns>是否清除线程,返回false则清除,true则保存继续运行</returns>
        public bool execute_task(object param)
        {
            try
            {
                if (!EnableRunTask)
                {//停止线程
                    return false;
                }
                if (IsPause)
                {
                    return true;
                }

                // The wheel turns at full speed on every unpaused pass, including the pass that
                // finds the Stop status.
                SchemaManager.CurrentSchema.IncreaseAngle(turn_speed);

                //转盘状态为无,则就要开始判断中结果了
                if (SchemaManager.CurrentSchema.Status == LuckyRunStatus.Stop)
                {//开始选择单项及判定结果
                    LuckyItem goal = getGoal();

                    press_key = Keys.None;
                    // Nothing left to draw: the wheel stands where it is and can be started again.
                    if (goal == null)
                    {
                        IsPause = true;
                        return true;
                    }

                    // The target puts the prize's middle, (StartAngle + EndAngle) / 2, at 270
                    // degrees after turn_speed extra turns. At speed 3, a prize from 30 to 90 and
                    // a current angle of 100 give 270 + 1080 - 60 - 100 = 1190.
                    float curAngle = SchemaManager.CurrentSchema.GetCurAngle();

                    float allSpace = 270.0f + 360.0f * turn_speed - (goal.StartAngle + goal.EndAngle) / 2 - curAngle;//+1*360留一圈转盘转向停止
                    // At speed 1 a large current angle and a goal past the middle go below zero:
                    // one more turn still lands on the goal.
                    if (allSpace < 0)
                    {
                        allSpace += 360.0f;
                    }
                    float leftSpace = allSpace;

                    //即刻停
                    if (SchemaManager.CurrentSchema.WheelStopType == "Immediately")
                    {
                        // Immediate stop keeps only the remainder: 1205 % 360 = 125. With leftSpace
                        // 0 the deceleration music never starts.
                        allSpace = allSpace % 360;
                        leftSpace = 0;
                    }
                    int i = 1;//慢速高速切换标识
                    bool mp3_deceleration = false;
                    // After Start, turn_speed is at least 1 and every step moves at least about
                    // 0.1, so allSpace always reaches zero, ending at most about 0.1 past the
                    // target.
                    while (allSpace > 0.001)
                    {
                        if (!EnableRunTask)
                        {//停止线程
                            return false;
                        }
                        // Steps stay at turn_speed while allSpace * 1.3 / i + 0.1 exceeds it, then
                        // shrink as i grows. With 1190 left at speed 3 the cap holds for 228
                        // steps, until 506 degrees remain.
                        float perSpace = allSpace * 1.30f / i + 0.1f;
                        if (perSpace > turn_speed)
                        {
                            perSpace = turn_speed;
                        }
                        i++;
                        SchemaManager.Instance.DebugInfo = string.Format("{0} - {1}", allSpace, perSpace);
                        // Each step waits 10 ms, so the slowdown runs at no more than 100 steps a
                        // second.
                        System.Threading.Thread.Sleep(10);
                        if (allSpace < (leftSpace / 3) && !mp3_deceleration)//减速MP3开始
                        {
                            mp3_deceleration = true;
                            string strMp3 = string.Format("{0}\\Schema\\Music\\Deceleration\\{1}", Application.StartupPath, SchemaManager.CurrentSchema.DecelerationMusic.Name);
                            Mp3Manager.Instance.AsynPlay(strMp3, true);
                        }

                        SchemaManager.CurrentSchema.IncreaseAngle(perSpace);
                        allSpace -= perSpace;
                    }
                    // Pausing before GenerateResult keeps later passes from turning the wheel
                    // until Start is called again.
                    IsPause = true;
                    SchemaManager.Instance.GenerateResult();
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

        /// <summary>
        /// Removes the worker and clears EnableRunTask, which also ends a slowdown in progress at
        /// its next step.
        /// </summary>
        public void Close()
        {
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }

        #region 选取Label

        /// <summary>
        /// Returns the first prize with draws left whose Schema equals the CoreCode1 config value
        /// and whose list position matches the pressed key as Keys.A + i; the third item (i = 2)
        /// answers to Keys.C.
        /// </summary>
        private LuckyItem getFixGoal()
        {
            for (int i = 0; i < SchemaManager.CurrentSchema.LuckyItems.Count; i++)
            {
                LuckyItem li = SchemaManager.CurrentSchema.LuckyItems[i];
                if (li.LuckyCount > li.DidCount)
                {
                    //选择固定奖项
                    string fixSchema = App.Global.config.getValue("CoreCode1");
                    if (li.Schema == fixSchema && press_key == Keys.A + i)
                    {
                        return li;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches when CurName contains any comma-separated fragment of SchemaInput. An empty
        /// fragment, as from a trailing comma, matches no name.
        /// </summary>
        private LuckyItem getInputGoal()
        {
            if (string.IsNullOrEmpty(SchemaManager.CurrentSchema.CurName))
            {
                return null;
            }
            for (int i = 0; i < SchemaManager.CurrentSchema.LuckyItems.Count; i++)
            {
                LuckyItem li = SchemaManager.CurrentSchema.LuckyItems[i];
                if (li.LuckyCount > li.DidCount)
                {
                    string inputSchema = App.Global.config.getValue("CoreCode3");
                    if (li.Schema == inputSchema)
                    {
                        // Fragments aren't trimmed, so a space after a comma becomes part of the
                        // text that must appear in CurName.
                        string[] inputs = li.SchemaInput.Split(new char[] { ',' });
                        foreach (string input in inputs)
                        {
                            if (input != "" && SchemaManager.CurrentSchema.CurName.Contains(input))
                            {
                                return li;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the coming draw number, last stored index + 1, with the comma list in
        /// SchemaIndex for prizes whose Schema equals CoreCode2. With last index 6 and SchemaIndex
        /// "3, 7" the draw is 7 and matches; fragments that don't parse are skipped.
        /// </summary>
        private LuckyItem getIndexGoal()
        {
            int intCurIndex = BLL.Goal.get_last_index() + 1;

            foreach (LuckyItem li in SchemaManager.CurrentSchema.LuckyItems)
            {
                if (li.LuckyCount > li.DidCount)
                {
                    string indexSchema = App.Global.config.getValue("CoreCode2");
                    if (li.Schema == indexSchema)
                    {
                        string[] index = li.SchemaIndex.Split(new char[] { ',' });
                        foreach (string item in index)
                        {
                            int idx = 0;
                            if (int.TryParse(item.Trim(), out idx) && intCurIndex == idx)
                            {
                                return li;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取可用的方案
        /// </summary>
        /// <returns></returns>
        private List<LuckyItem> getAvailableLuckyItems()
        {
            // Collects the prizes open to the random draw, each with draws left. A TimeAfter prize
            // waits until today's SchemaTime has passed, an Index prize with a non-empty
            // SchemaIndex is left to getIndexGoal, and PressAfter and Input prizes never enter.
            List<LuckyItem> list = new List<LuckyItem>();
            foreach (LuckyItem li in SchemaManager.CurrentSchema.LuckyItems)
            {
                if (li.DidCount < li.LuckyCount)
                {
                    if (li.Schema == "TimeAfter")
                    {
                        if (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, li.SchemaTime.Hour, li.SchemaTime.Minute, li.SchemaTime.Second) > DateTime.Now)
                        {
                            continue;
                        }
                    }
                    if (li.Schema == "Index" && !string.IsNullOrEmpty(li.SchemaIndex.Trim()))
                    {
                        continue;
                    }
                    if ((li.Schema != "PressAfter") && (li.Schema != "Input"))
                    {
                        list.Add(li);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Sum of draws left, the weight total for getGoal: remaining counts 1 and 3 give 4.
        /// </summary>
        private int getTotalCount(List<LuckyItem> listItems)
        {
            int count = 0;
            foreach (LuckyItem li in listItems)
            {
                count += (li.LuckyCount - li.DidCount);//1+2+3+4+5
            }
            return count;
        }
        /// <summary>
        /// 获取中奖对象
        /// </summary>
        /// <returns></returns>
        public LuckyItem getGoal()
        {
            // The fixed stages run first in this order, and the first hit wins even if a later
            // stage would also match.
            LuckyItem result = getFixGoal();
            if (result != null)
            {
                return result;
            }
            result = getIndexGoal();
            if (result != null)
            {
                return result;
            }
            result = getInputGoal();
            if (result != null)
            {
                return result;
            }

            //步骤1.生成随机数
            Random rd = new Random((int)DateTime.Now.Ticks);
            //步骤2.计算总权重值
            List<LuckyItem> list = getAvailableLuckyItems();
            int total = getTotalCount(list);
            if (total == 0)
            {
                return null;
            }
            //步骤3.随机落点判定
            int iRandom = rd.Next(0, total);
            int start = 0;
            foreach (LuckyItem li in list)
            {
                int iStart = start;
                int iEnd = iStart + (li.LuckyCount - li.DidCount);
                if (li.DidCount < li.LuckyCount)
                {
                    if (iStart <= iRandom && iRandom < iEnd)
                    {
                        return li;
                    }
                    start += (li.LuckyCount - li.DidCount);
                }
            }
            return null;
        }

        #endregion

        #region 控制接口

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // Maps TurnSpeed to degrees per pass; unknown or null values run as Slow.
            switch (SchemaManager.CurrentSchema.Wheel.TurnSpeed)
            {
                case "Slow":
                    turn_speed = 1f;
                    break;
                case "Normal":
                    turn_speed = 3f;
                    break;
                case "Fast":
                    turn_speed = 5f;
                    break;
                case "VeryFast":
                    turn_speed = 10f;
                    break;
                default:
                    turn_speed = 1f;
                    break;
            }

            IsPause = false;
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Stop()
        {
            // Only pauses the loop; the slowdown to a prize starts from the schema's Stop status,
            // not from this call.
            IsPause = true;
        }

        #endregion
    }
}
