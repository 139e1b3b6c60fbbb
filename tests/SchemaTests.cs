/*
 * Covers the schema on its own: saving to XML and loading it back, the angle layout and the sector
 * the wheel stops on, and how BeginLucky sets each prize's count for a new round. SchemaFile maps
 * a name to an XML file in the Schema folder under TestEnv.Dir, which is where Sample is read
 * from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Obremex.LuckyDraw.Tests
{
    public class SchemaTests
    {
        static string SchemaFile(string name)
        {
            return Path.Combine(TestEnv.Dir, "Schema", name + ".xml");
        }

        [Fact]
        public void SavedSchemaLoadsBackTheSame()
        {
            TestEnv.Reset();
            Schema.Schema schema = Schema.Schema.LoadFromXml(SchemaFile("Sample"));
            LuckyItem item = schema.LuckyItems[1];
            item.Schema = "Index";
            item.SchemaIndex = "2,5";
            item.Image.Name = "礼品.png";
            item.GoalMusic.Name = "中奖.mp3";
            schema.Title.Caption = "年会";
            schema.Wheel.TurnSpeed = "Fast";
            schema.IsShowGoal = true;
            // The changed prize rule, file names, title, speed and flag are saved and then
            // compared with a fresh load.
            Assert.True(schema.SaveToXml(SchemaFile("RoundTrip")));

            Schema.Schema back = Schema.Schema.LoadFromXml(SchemaFile("RoundTrip"));
            Assert.Equal(schema.LuckyItems.Count, back.LuckyItems.Count);
            LuckyItem loaded = back.LuckyItems[1];
            Assert.Equal(new object[] { item.Number, item.Name, item.LuckyCount, item.CellCount, "Index", "2,5", "礼品.png", "中奖.mp3" },
                new object[] { loaded.Number, loaded.Name, loaded.LuckyCount, loaded.CellCount, loaded.Schema, loaded.SchemaIndex, loaded.Image.Name, loaded.GoalMusic.Name });
            // A prize without goal music loads back with an empty name, not null.
            Assert.Equal("", back.LuckyItems.Find(li => li.Name == "谢谢参与").GoalMusic.Name);
            Assert.Equal("年会", back.Title.Caption);
            Assert.Equal(schema.Title.Font.Size, back.Title.Font.Size);
            // Values left unchanged, such as the radius, dot count and deceleration track, come
            // back as the file had them.
            Assert.Equal(new object[] { "Fast", schema.Wheel.DiskRadius, schema.Wheel.DotCount, true, "仙境.mp3" },
                new object[] { back.Wheel.TurnSpeed, back.Wheel.DiskRadius, back.Wheel.DotCount, back.IsShowGoal, back.DecelerationMusic.Name });

            // A missing file gives null.
            Assert.Null(Schema.Schema.LoadFromXml(SchemaFile("Missing")));
        }

        [Fact]
        public void WheelStoppedByTheTravelShowsTheChosenPrize()
        {
            Schema.Schema schema = new Schema.Schema();
            foreach (int cells in new[] { 1, 2, 3, 5 })
            {
                LuckyItem item = new LuckyItem();
                item.Number = cells.ToString();
                item.CellCount = cells;
                schema.LuckyItems.Add(item);
            }
            // The cells 1, 2, 3 and 5 make 11 in all, so each cell covers 360/11 ≈ 32.73 degrees.
            // The last prize spans 5 × 32.73 ≈ 163.64 degrees and ends at 360.
            schema.AutoLayout(1024, 768);
            Assert.Equal(0, schema.LuckyItems[0].StartAngle);
            Assert.Equal(360, schema.LuckyItems[3].EndAngle);
            Assert.Equal(360f * 5 / 11, schema.LuckyItems[3].EndAngle - schema.LuckyItems[3].StartAngle, 3);

            foreach (float start in new[] { 0f, 45.5f, 200f, 359f })
            {
                foreach (LuckyItem item in schema.LuckyItems)
                {
                    schema.IncreaseAngle(start - schema.GetCurAngle());
                    // The wheel is set to the start angle, then turned so the sector's middle
                    // reaches 270 after three more full turns. For the 1-cell prize (middle 16.36)
                    // from 0, that adds 1333.64 degrees, yet GetCurAngle reads 253.64, within 0 to
                    // 360, so the angle wraps.
                    schema.IncreaseAngle(270.0f + 360.0f * 3 - (item.StartAngle + item.EndAngle) / 2 - schema.GetCurAngle());
                    Assert.InRange(schema.GetCurAngle(), 0, 360);
                    Assert.Same(item, schema.GetGoal());
                }
            }
        }

        [Fact]
        public void NewRoundTakesCountsFromTheCacheElseFromConfirmedResults()
        {
            TestEnv.Reset();
            Schema.Schema schema = Schema.Schema.LoadFromXml(SchemaFile("Sample"));
            string number = schema.LuckyItems[0].Number;
            // The first prize gets two Confirm results, one Cancel and one New. With no cache,
            // BeginLucky counts only the confirmed ones, giving 2, puts the round in Plan and
            // clears the win effect.
            foreach (GoalStatus status in new[] { GoalStatus.Confirm, GoalStatus.Confirm, GoalStatus.Cancel, GoalStatus.New })
            {
                BLL.Goal.add(new Model.Goal() { Index = 1, Key = "k", Man = "m", LuckyItemNumber = number, LuckyItemName = "n", Status = status, Time = DateTime.Now });
            }
            schema.IsShowingGoalEffect = true;
            schema.BeginLucky(null);
            Assert.Equal(2, schema.LuckyItems[0].DidCount);
            Assert.Equal(0, schema.LuckyItems[1].DidCount);
            Assert.Equal(LuckyRunStatus.Plan, schema.Status);
            Assert.False(schema.IsShowingGoalEffect);

            LuckyItem cached = new LuckyItem();
            cached.Number = schema.LuckyItems[1].Number;
            cached.DidCount = 3;
            // When a cache is given, its count of 3 for the second prize is taken instead.
            schema.BeginLucky(new Cache() { LuckyItems = new List<LuckyItem>() { cached } });
            Assert.Equal(3, schema.LuckyItems[1].DidCount);
        }
    }
}
