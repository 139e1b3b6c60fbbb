/*
 * Runs the main window through whole draws. Open shows MainForm and sets the wheel to stop at
 * once. DoAction and Stop start and end a spin, and TestEnv.WaitFor waits until the win effect or
 * a pause shows the spin is over. Press hands a key to a KeyProcessBase, the way the form's key
 * handling does, so shortcuts are tested without a keyboard. The tests check the stored result,
 * the day's result file and result.cache, and that prize counts come back through load_cache.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace Obremex.LuckyDraw.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The main window as the program starts it, its wheel stopping at once to keep tests short.
        /// </summary>
        internal static MainForm Open()
        {
            // WheelStopType is set after Show, on the schema the form has made current by then.
            MainForm form = new MainForm();
            form.Show();
            SchemaManager.CurrentSchema.WheelStopType = "Immediately";
            return form;
        }

        internal static void Press(KeyProcessBase keys, Keys key)
        {
            // DoKeyDownEvent takes its arguments by ref, so they are built in a local first.
            KeyEventArgs e = new KeyEventArgs(key);
            keys.DoKeyDownEvent(ref e);
        }

        [Fact]
        public void SpinAndStopRecordTheWinner()
        {
            TestEnv.Reset();
            MainForm form = Open();
            try
            {
                Schema.Schema schema = SchemaManager.CurrentSchema;
                // DoAction(false) starts the spin, and the status reads Running straight away.
                form.DoAction(false);
                Assert.Equal(LuckyRunStatus.Running, schema.Status);
                // The short sleep lets the wheel turn before Stop is called.
                Thread.Sleep(300);
                form.Stop();
                TestEnv.WaitFor(() => schema.IsShowingGoalEffect);

                // Exactly one confirmed result, numbered 1, is stored for the prize the wheel
                // shows through GetGoal, and that prize's count is now 1.
                Model.Goal goal = Assert.Single(BLL.Goal.query_all());
                Assert.Equal(GoalStatus.Confirm, goal.Status);
                Assert.Equal(1, goal.Index);
                LuckyItem won = schema.GetGoal();
                Assert.Equal(won.Number, goal.LuckyItemNumber);
                Assert.Equal(1, won.DidCount);
                // The winning line in the day's file uses a full-width colon before the prize
                // name, unlike the cancel line checked in the console tests.
                string results = File.ReadAllText(Path.Combine(TestEnv.Dir, "抽奖结果", System.DateTime.Now.ToString("yyyy-MM-dd") + ".txt"));
                Assert.Contains(string.Format("第1位 {0} 奖品：{1}", goal.Man, won.Name), results);

                // result.cache holds the prize counts as JSON. Zeroing the count in memory and
                // calling load_cache brings the 1 back from it.
                Cache cache = JsonConvert.DeserializeObject<Cache>(File.ReadAllText(Path.Combine(TestEnv.Dir, "result.cache")));
                Assert.Equal(1, cache.LuckyItems.Find(li => li.Number == won.Number).DidCount);
                won.DidCount = 0;
                SchemaManager.Instance.load_cache();
                Assert.Equal(1, won.DidCount);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void WheelStandsWhenNoPrizeIsLeft()
        {
            TestEnv.Reset();
            MainForm form = Open();
            try
            {
                Schema.Schema schema = SchemaManager.CurrentSchema;
                // Every prize is at its limit, so nothing can be won. Stop then ends in a pause
                // with no result stored, and a later DoAction still starts the wheel.
                schema.LuckyItems.ForEach(li => li.DidCount = li.LuckyCount);
                form.DoAction(false);
                form.Stop();
                TestEnv.WaitFor(() => WheelManager.Instance.IsPause);
                Assert.Empty(BLL.Goal.query_all());
                form.DoAction(false);
                Assert.Equal(LuckyRunStatus.Running, schema.Status);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void BoundKeysRunFirstThenTheBuiltInOnes()
        {
            TestEnv.Reset();
            MainForm form = Open();
            KeyProcessBase keys = KeyProcessBase.CreateInstance(form);
            Schema.Schema schema = SchemaManager.CurrentSchema;

            // Ctrl+C has no binding, so C is recorded in press_key, the key that getGoal checks
            // for a forced prize. It is cleared so the draws below are not forced.
            Press(keys, Keys.C | Keys.Control);
            Assert.Equal(Keys.C, WheelManager.Instance.press_key);
            WheelManager.Instance.press_key = Keys.None;

            // Space starts the wheel and Enter stops it.
            Press(keys, Keys.Space);
            Assert.Equal(LuckyRunStatus.Running, schema.Status);
            Press(keys, Keys.Enter);
            Assert.Equal(LuckyRunStatus.Stop, schema.Status);
            TestEnv.WaitFor(() => schema.IsShowingGoalEffect);

            // Once Ctrl+D is bound to SwitchScroll, pressing it starts the wheel and leaves
            // press_key at None, so the bound action is taken before any key is recorded.
            BLL.ShortKey.add(new Model.ShortKey() { BizCode = "SwitchScroll", KeyCode = Keys.D, Control = true });
            Press(keys, Keys.D | Keys.Control);
            Assert.Equal(LuckyRunStatus.Running, schema.Status);
            Assert.Equal(Keys.None, WheelManager.Instance.press_key);
            Press(keys, Keys.Enter);
            TestEnv.WaitFor(() => schema.IsShowingGoalEffect);
            Assert.Equal(2, BLL.Goal.query_all().Count);

            // Escape closes the form, which is then disposed.
            Press(keys, Keys.Escape);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void CountsComeBackFromTheCacheAndRestartBeginsANewRound()
        {
            TestEnv.Reset();
            SchemaManager.Instance.LoadSchema();
            SchemaManager.CurrentSchema.LuckyItems[0].DidCount = 1;
            // Closing writes result.cache, as a crash after a win leaves it.
            SchemaManager.Instance.stop();

            MainForm form = Open();
            try
            {
                // Opening the form takes the count of 1 back from result.cache.
                Assert.Equal(1, SchemaManager.CurrentSchema.LuckyItems[0].DidCount);
                // Ctrl+R starts a new round: the count returns to 0 and the status to Plan.
                Press(KeyProcessBase.CreateInstance(form), Keys.R | Keys.Control);
                Assert.Equal(0, SchemaManager.CurrentSchema.LuckyItems[0].DidCount);
                Assert.Equal(LuckyRunStatus.Plan, SchemaManager.CurrentSchema.Status);
                // A crash right after the restart brings back the new round's counts.
                SchemaManager.Instance.load_cache();
                Assert.Equal(0, SchemaManager.CurrentSchema.LuckyItems[0].DidCount);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
