/*
 * Tests the prize rules of WheelManager.getGoal on small wheels built by hand. Wheel resets the
 * environment, lays out the given prizes, makes them the current schema and clears any forced key.
 * Prize builds a prize whose number is also its name. Draws calls getGoal repeatedly, because the
 * pick among eligible prizes is random. One test instead runs a whole stop through execute_task
 * and checks where the wheel lands.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Xunit;

namespace Obremex.LuckyDraw.Tests
{
    /// <summary>
    /// WheelManager.getGoal. The forced, number and info rules need the CoreCode values that only a
    /// registration writes: each test sets them itself.
    /// </summary>
    public class RuleTests
    {
        static LuckyItem Prize(string number, int count, string rule)
        {
            LuckyItem item = new LuckyItem();
            item.Number = number;
            item.Name = number;
            item.LuckyCount = count;
            item.Schema = rule;
            return item;
        }

        static void Wheel(params LuckyItem[] items)
        {
            TestEnv.Reset();
            Schema.Schema schema = new Schema.Schema();
            schema.LuckyItems.AddRange(items);
            schema.AutoLayout(800, 600);
            SchemaManager.CurrentSchema = schema;
            WheelManager.Instance.press_key = Keys.None;
        }

        static bool Draws(LuckyItem item)
        {
            // Thirty tries make it very unlikely that an eligible prize is missed by chance, so
            // false is taken to mean the prize is left out.
            for (int i = 0; i < 30; i++)
            {
                if (WheelManager.Instance.getGoal() == item)
                {
                    return true;
                }
            }
            return false;
        }

        [Fact]
        public void ForcedKeyTakesThePrizeInItsPlaceWhileItLasts()
        {
            LuckyItem forced = Prize("C", 1, "PressAfter");
            Wheel(Prize("A", 5, "None"), Prize("B", 5, "None"), forced);
            // press_key C names prize C, but without CoreCode1 the forced rule does not apply.
            WheelManager.Instance.press_key = Keys.C;
            Assert.False(Draws(forced));

            Global.config.setValue("CoreCode1", "PressAfter", false);
            // With the code set, the forced prize comes on the first call. Once its single place
            // is used (DidCount 1), it drops out.
            Assert.Same(forced, WheelManager.Instance.getGoal());
            forced.DidCount = 1;
            Assert.False(Draws(forced));
        }

        [Fact]
        public void SlowWheelLandsOnTheForcedPrizeFromALargeAngleWithOneSlowDownTrack()
        {
            LuckyItem wide = Prize("A", 5, "None");
            wide.CellCount = 6;
            LuckyItem next = Prize("B", 5, "None");
            next.CellCount = 2;
            LuckyItem forced = Prize("C", 1, "PressAfter");
            // Sectors 0..240, 240..320 and 320..360.
            Wheel(wide, next, forced);
            Schema.Schema schema = SchemaManager.CurrentSchema;
            // Slow speed plays a deceleration track. The track gets a fresh random name so the log
            // holds no earlier mention of it.
            schema.Wheel.TurnSpeed = "Slow";
            schema.DecelerationMusic.Name = Guid.NewGuid() + ".mp3";
            Global.config.setValue("CoreCode1", "PressAfter", false);
            WheelManager.Instance.press_key = Keys.C;
            // The manager is started and its task allowed, the wheel is turned 350 degrees, and
            // the status is set to Stop, so a single execute_task call handles the stop.
            WheelManager.Instance.Start();
            WheelManager.Instance.EnableRunTask = true;
            schema.IncreaseAngle(350);
            schema.Status = LuckyRunStatus.Stop;

            WheelManager.Instance.execute_task(null);
            Assert.Same(forced, schema.GetGoal());
            Assert.Equal("C", Assert.Single(BLL.Goal.query_all()).LuckyItemNumber);
            string log = File.ReadAllText(Path.Combine(TestEnv.Dir, "log", DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
            // Splitting the log on the track name gives 2 pieces when the name appears exactly
            // once, so the slow-down track was logged one time.
            Assert.Equal(2, log.Split(new[] { schema.DecelerationMusic.Name }, StringSplitOptions.None).Length);
        }

        [Fact]
        public void WinnerNumberTakesItsPrize()
        {
            // The Index rule lists winner numbers 2 and 3. With no results stored, the prize is
            // never drawn.
            LuckyItem numbered = Prize("B", 2, "Index");
            numbered.SchemaIndex = "2, 3";
            Wheel(Prize("A", 5, "None"), numbered);
            Global.config.setValue("CoreCode2", "Index", false);
            Assert.False(Draws(numbered));

            // After one stored result the next winner is number 2, which is on the list, so the
            // numbered prize is returned.
            BLL.Goal.add(new Model.Goal() { Index = 1, Key = "k", Man = "m", LuckyItemNumber = "A", LuckyItemName = "A", Status = GoalStatus.Confirm, Time = DateTime.Now });
            Assert.Same(numbered, WheelManager.Instance.getGoal());
        }

        [Fact]
        public void NameInfoTakesItsPrize()
        {
            // The Input rule lists two comma-separated entries. A current name that matches
            // neither never draws this prize, while a name that matches one does.
            LuckyItem input = Prize("B", 2, "Input");
            input.SchemaInput = "张,李";
            Wheel(Prize("A", 5, "None"), input);
            Global.config.setValue("CoreCode3", "Input", false);
            SchemaManager.CurrentSchema.CurName = "王五";
            Assert.False(Draws(input));

            SchemaManager.CurrentSchema.CurName = "李四";
            Assert.Same(input, WheelManager.Instance.getGoal());
        }

        [Fact]
        public void TimeAfterPrizeJoinsOnceItsTimeHasCome()
        {
            // The only plain prize is used up, so while the TimeAfter prize's time is two minutes
            // ahead, getGoal returns null. Moved two minutes back, the timed prize is returned.
            LuckyItem gone = Prize("A", 1, "None");
            gone.DidCount = 1;
            LuckyItem timed = Prize("T", 1, "TimeAfter");
            timed.SchemaTime = DateTime.Now.AddMinutes(2);
            Wheel(gone, timed);
            Assert.Null(WheelManager.Instance.getGoal());

            timed.SchemaTime = DateTime.Now.AddMinutes(-2);
            Assert.Same(timed, WheelManager.Instance.getGoal());
        }

        [Fact]
        public void RandomDrawLeavesOutRulePrizesAndExhaustedOnes()
        {
            LuckyItem gone = Prize("A", 2, "None");
            gone.DidCount = 2;
            LuckyItem left = Prize("N", 3, "None");
            Wheel(gone, Prize("P", 5, "PressAfter"), Prize("I", 5, "Input"), left);
            Global.config.setValue("CoreCode1", "PressAfter", false);
            Global.config.setValue("CoreCode3", "Input", false);
            for (int i = 0; i < 30; i++)
            {
                Assert.Same(left, WheelManager.Instance.getGoal());
            }
        }
    }
}
