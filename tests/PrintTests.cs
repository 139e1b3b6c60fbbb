/*
 * Checks that, in EveryOnce print mode, each win queues one ticket, except for prizes named in
 * Print.Exclude, whose results are still stored.
 */
using Xunit;

namespace Obremex.LuckyDraw.Tests
{
    public class PrintTests
    {
        static void Win(Schema.Schema schema, LuckyItem item)
        {
            // Turns the wheel so that the middle of the item's sector comes to 270 degrees, where
            // GetGoal reports it, then records the result. For a sector from 0 to 90, the middle
            // is 45, so the wheel is turned by 270 - 45 - current angle.
            schema.IncreaseAngle(270 - (item.StartAngle + item.EndAngle) / 2 - schema.GetCurAngle());
            SchemaManager.Instance.GenerateResult();
        }

        [Fact]
        public void EveryWinQueuesATicketExceptExcludedPrizes()
        {
            TestEnv.Reset();
            SchemaManager.Instance.LoadSchema();
            Schema.Schema schema = SchemaManager.CurrentSchema;
            schema.AutoLayout(800, 600);
            BLL.Setting.update_value("Print.Mode", "EveryOnce");
            BLL.Setting.update_value("Print.Exclude", "谢谢参与");
            // This empties tickets left in the shared queue by earlier tests.
            PrintManager.Instance.caches.Dequeue(100);

            Win(schema, schema.LuckyItems[0]);
            PrintEntity entity = Assert.Single(PrintManager.Instance.caches.Dequeue(100));
            Assert.Equal(schema.LuckyItems[0].Name, entity.goal.LuckyItemName);

            // The excluded prize queues nothing, yet its result is stored, which makes two
            // results.
            Win(schema, schema.LuckyItems.Find(li => li.Name == "谢谢参与"));
            Assert.Empty(PrintManager.Instance.caches.Dequeue(100));
            Assert.Equal(2, BLL.Goal.query_all().Count);
        }
    }
}
