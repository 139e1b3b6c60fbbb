/*
 * Integration tests that start the lucky-draw program and its SQLite database on fresh files and
 * check what start-up leaves behind. Each test first calls TestEnv.Reset, which deletes the
 * database, config and day files, recopies the Schema folder, reloads config and reconnects the
 * database, so each test begins from the same state. Checks then read back through the BLL classes
 * and raw SQL queries.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Sqlite;
using Xunit;

namespace Obremex.LuckyDraw.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramStartsTheWheelAsATrial()
        {
            TestEnv.Reset();
            // Presetting a license type and clearing IsTrial lets the asserts below show that
            // start-up itself sets the trial flag while keeping the configured type.
            Global.config.setValue("LicenseType", "SoftDog.YT", true);
            Global.IsTrial = false;
            // The entry point runs the program's own message loop; the timer closes MainForm once
            // it is visible, which lets Invoke return.
            TestEnv.Drive(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null),
                TestEnv.On("MainForm", form => form.Close()));

            Assert.True(Global.IsTrial);
            Assert.Equal("SoftDog.YT", Global.LicenseType);
            Assert.NotNull(SchemaManager.CurrentSchema);
            // Result and log folders hold one text file per local day.
            string day = DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            Assert.Contains("打开软件", File.ReadAllText(Path.Combine(TestEnv.Dir, "抽奖结果", day)));
            Assert.Contains("程序运行结束", File.ReadAllText(Path.Combine(TestEnv.Dir, "抽奖日志", day)));
        }

        [Fact]
        public void NewDatabaseGetsTablesKeysAndPrintTexts()
        {
            TestEnv.Reset();
            Assert.True(File.Exists(Path.Combine(TestEnv.Dir, "database", "current.db")));
            Assert.Equal(4, SqlLiteHelper.Instance.query("select name from sqlite_master where type='table'").Count);
            Assert.Equal("SwitchScroll", BLL.ShortKey.query_by_keycode("Space", false, false, false).BizCode);
            Assert.Equal("谢谢参与", BLL.Setting.get_setting_value("Print.Exclude"));
            Assert.Equal(3, BLL.Setting.get_setting().Count);
        }

        [Fact]
        public void ExistingDatabaseKeepsItsRows()
        {
            TestEnv.Reset();
            BLL.Setting.set_setting("Keep.Me", "1");
            // Connecting again to an existing file must succeed without losing rows, and seeding
            // must not add a second SwitchScroll key.
            Assert.True(DBController.connect_db());
            Assert.Equal("1", BLL.Setting.get_setting_value("Keep.Me"));
            Assert.Single(SqlLiteHelper.Instance.query("select * from ShortKey where BizCode='SwitchScroll'"));
        }

        [Fact]
        public void UpdatedSettingIsReadBack()
        {
            TestEnv.Reset();
            BLL.Setting.update_value("Print.Title", "新标题");
            Assert.Equal("新标题", BLL.Setting.get_value("Print.Title"));
            Assert.Equal("新标题", BLL.Setting.get_setting_value("Print.Title"));
            // Only one row remains, so update_value replaced the value instead of inserting a new
            // row.
            Assert.Single(SqlLiteHelper.Instance.query("select * from setting where Key='Print.Title'"));
        }

        [Fact]
        public void ShortKeyMatchesOnlyItsOwnModifiers()
        {
            TestEnv.Reset();
            // The same key maps to different BizCodes depending on the first modifier flag;
            // setting only the second flag matches no row and yields null.
            Assert.Equal("SwitchAllResult", BLL.ShortKey.query_by_keycode(Keys.F5.ToString(), false, false, false).BizCode);
            Assert.Equal("SwitchFixResult", BLL.ShortKey.query_by_keycode(Keys.F5.ToString(), true, false, false).BizCode);
            Assert.Null(BLL.ShortKey.query_by_keycode(Keys.F5.ToString(), false, true, false));
        }
    }
}
