/*
 * Drives the console forms through their controls as a user would: the prize edit form, the
 * console's edit, add, cancel and print buttons, and the global setting grid. Each test starts
 * from TestEnv.Reset and, where prizes are involved, loads the schema through SchemaManager, so
 * each works from the same data. Controls are reached by their field names and buttons are pressed
 * with PerformClick. TestEnv.Dismiss wraps a click, and the messages it returns are checked.
 * TestEnv.Drive pairs a click with handlers, named by form class, for the forms that click opens.
 * Results are checked in memory and in the files under TestEnv.Dir.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Obremex.LuckyDraw.Tests
{
    public class ConsoleTests
    {
        /// <summary>
        /// PerformClick raises the button's Click event, so the form's own handler runs just as it
        /// does for a mouse click.
        /// </summary>
        static void Click(Form form, string button)
        {
            TestEnv.Field<Button>(form, button).PerformClick();
        }

        [Fact]
        public void EditFormRefusesBadInputAndCancelKeepsThePrize()
        {
            TestEnv.Reset();
            SchemaManager.Instance.LoadSchema();
            LuckyItem first = SchemaManager.CurrentSchema.LuckyItems[0];
            string name = first.Name;
            // The item is set before Show, and the preview check right after Show relies on the
            // form having taken the prize's image by then.
            LuckyItemEditForm edit = new LuckyItemEditForm();
            edit.item = first;
            edit.Show();
            Assert.NotNull(TestEnv.Field<PictureBox>(edit, "pbxPreview").Image);
            // Giving the first prize the second prize's number turns the save into a
            // duplicate-number case.
            TestEnv.Field<TextBox>(edit, "tbxNumber").Text = SchemaManager.CurrentSchema.LuckyItems[1].Number;
            TestEnv.Field<TextBox>(edit, "tbxName").Text = "改名";

            // The save is refused with the duplicate-code message. The prize keeps its old name,
            // so nothing was copied into the item, and DialogResult stays None, so the form does
            // not close.
            Assert.Contains("奖项编码不能重复", TestEnv.Dismiss(() => Click(edit, "btnSave")));
            Assert.Equal(name, first.Name);
            Assert.Equal(DialogResult.None, edit.DialogResult);

            TestEnv.Field<TextBox>(edit, "tbxNumber").Text = first.Number;
            // The count written in words rather than digits fails the integer check, and the name
            // is still untouched.
            TestEnv.Field<ComboBox>(edit, "cbxLuckyCount").Text = "两个";
            Assert.Contains("奖项数量必须是整数", TestEnv.Dismiss(() => Click(edit, "btnSave")));
            Assert.Equal(name, first.Name);

            // Choosing the Index rule shows panelIndex, the panel that holds the winner-number box
            // used in the add test below.
            TestEnv.Field<ComboBox>(edit, "cbxSchema").SelectedValue = "Index";
            Assert.True(TestEnv.Field<Panel>(edit, "panelIndex").Visible);
            TestEnv.Field<ComboBox>(edit, "cbxGoalMusic").SelectedValue = "";
            // Closing without saving leaves the rule at None and the goal music unchanged, even
            // though both controls were changed.
            Click(edit, "btnClose");
            Assert.Equal("None", first.Schema);
            Assert.Equal("中奖.mp3", first.GoalMusic.Name);

            // With the prize's music file deleted from the Goal folder, a reopened form still
            // saves the prize with its old track name.
            File.Delete(Path.Combine(TestEnv.Dir, "Schema", "Music", "Goal", "中奖.mp3"));
            edit = new LuckyItemEditForm();
            edit.item = first;
            edit.Show();
            TestEnv.Field<TextBox>(edit, "tbxName").Text = "Gift1";
            Click(edit, "btnSave");
            Assert.Equal(new[] { "Gift1", "中奖.mp3" }, new[] { first.Name, first.GoalMusic.Name });
        }

        [Fact]
        public void ConsoleEditsAndAddsPrizesAndSavesTheSchema()
        {
            TestEnv.Reset();
            SchemaManager.Instance.LoadSchema();
            ControllForm console = new ControllForm();
            console.Show();
            // An empty track is written to the temp folder, and any copy already in the Goal
            // folder is deleted, so the import starts from a folder without it.
            string track = Path.Combine(Path.GetTempPath(), "新曲.mp3");
            File.WriteAllBytes(track, new byte[0]);
            File.Delete(Path.Combine(TestEnv.Dir, "Schema", "Music", "Goal", "新曲.mp3"));

            // Edit first opens the prize picker. Choosing index 2, the third prize, and saving
            // leads to that prize's edit form, which the second handler fills in.
            TestEnv.Drive(() => Click(console, "btnEdit"),
                TestEnv.On("SelectLuckyItemForm", form =>
                {
                    TestEnv.Field<ComboBox>(form, "cbxLuckyItem").SelectedIndex = 2;
                    Click(form, "btnSave");
                }),
                TestEnv.On("LuckyItemEditForm", form =>
                {
                    TestEnv.Field<TextBox>(form, "tbxName").Text = "三等奖改";
                    // Import opens a file dialog, which shows as a DialogForm. Its owner field
                    // gives the CommonDialog, whose file-name box is filled and whose open button
                    // is pressed directly.
                    TestEnv.Drive(() => Click(form, "btnImport"), TestEnv.On("DialogForm", dialogForm =>
                    {
                        CommonDialog dialog = TestEnv.Field<CommonDialog>(dialogForm, "owner");
                        TestEnv.Field<ComboBox>(dialog, "fileNameComboBox").Text = track;
                        TestEnv.Field<Button>(dialog, "openSaveButton").PerformClick();
                    }));
                    // After the import, the track can be chosen from the goal-music list by its
                    // file name.
                    TestEnv.Field<ComboBox>(form, "cbxGoalMusic").SelectedValue = "新曲.mp3";
                    Click(form, "btnSave");
                }));
            TestEnv.Drive(() => Click(console, "btnAdd"),
                TestEnv.On("LuckyItemEditForm", form =>
                {
                    // The new prize is number 9, with its count typed as the text "2" and the
                    // Index rule set to winner number 3.
                    TestEnv.Field<TextBox>(form, "tbxNumber").Text = "9";
                    TestEnv.Field<TextBox>(form, "tbxName").Text = "特别奖";
                    TestEnv.Field<ComboBox>(form, "cbxLuckyCount").Text = "2";
                    TestEnv.Field<ComboBox>(form, "cbxSchema").SelectedValue = "Index";
                    TestEnv.Field<TextBox>(form, "tbxIndex").Text = "3";
                    Click(form, "btnSave");
                }));
            console.Close();

            // The added prize has one cell and ends at 360, so it sits last on the wheel, and its
            // count text became the integer 2.
            LuckyItem added = SchemaManager.CurrentSchema.LuckyItems.Find(li => li.Number == "9");
            Assert.Equal(new object[] { "特别奖", 2, "Index", "3", 1, 360f },
                new object[] { added.Name, added.LuckyCount, added.Schema, added.SchemaIndex, added.CellCount, added.EndAngle });
            // Reading Default.xml back from disk shows that both the edit and the addition were
            // written, not only kept in memory.
            Schema.Schema saved = Schema.Schema.LoadFromXml(Path.Combine(TestEnv.Dir, "Schema", "Default.xml"));
            Assert.Equal("三等奖改", saved.LuckyItems[2].Name);
            Assert.Equal("新曲.mp3", saved.LuckyItems[2].GoalMusic.Name);
            Assert.Equal("特别奖", saved.LuckyItems.Find(li => li.Number == "9").Name);
        }

        [Fact]
        public void ConsoleCancelsAResultAndPrintsTheList()
        {
            TestEnv.Reset();
            SchemaManager.Instance.LoadSchema();
            // Dequeue(100) clears tickets that earlier tests left in the shared PrintManager
            // queue, so Assert.Single below sees only this test's ticket.
            PrintManager.Instance.caches.Dequeue(100);
            // A confirmed result is stored directly, so the console lists it at index 0.
            BLL.Goal.add(new Model.Goal() { Index = 1, Key = "k1", Man = "张三", LuckyItemNumber = "1", LuckyItemName = "一等奖", Status = GoalStatus.Confirm, Time = DateTime.Now });
            ControllForm console = new ControllForm();
            console.Show();
            TestEnv.Field<ListBox>(console, "lbxResults").SelectedIndex = 0;

            // Cancelling sets the stored result to Cancel and adds a cancel line to the day's
            // result file, which is named by the date in yyyy-MM-dd form.
            Click(console, "btnCancelResult");
            Assert.Equal(GoalStatus.Cancel, BLL.Goal.query_all()[0].Status);
            string results = File.ReadAllText(Path.Combine(TestEnv.Dir, "抽奖结果", DateTime.Now.ToString("yyyy-MM-dd") + ".txt"));
            Assert.Contains("作废>> 第1位 中奖人:张三 奖品:一等奖", results);

            // Print queues one ticket whose goals are the listed results and sets isManual. The
            // flag is reset afterwards because PrintManager.Instance is shared with the other
            // tests.
            Click(console, "btnPrint");
            PrintEntity entity = Assert.Single(PrintManager.Instance.caches.Dequeue(100));
            Assert.True(PrintManager.Instance.isManual);
            Assert.Equal("k1", Assert.Single(entity.goals).Key);
            PrintManager.Instance.isManual = false;
            console.Close();
        }

        [Fact]
        public void SettingSavedInTheFormIsReadNext()
        {
            TestEnv.Reset();
            BLL.Setting.get_value("Print.Title");
            GlobalSettingForm settings = new GlobalSettingForm();
            settings.Show();
            DataGridView grid = TestEnv.Field<DataGridView>(settings, "dgvSetting");
            // Rows are matched by the key in column 0, and the value is written to column 1. The
            // trailing new row is skipped.
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!row.IsNewRow && (string)row.Cells[0].Value == "Print.Title")
                {
                    row.Cells[1].Value = "年会兑奖单";
                }
            }
            // A row added with a key and a value checks that saving takes new rows as well as
            // edited ones.
            grid.Rows.Add("Print.Mode", "EveryOnce");

            // After the success message, BLL.Setting returns both values, so the save reached the
            // store and not just the grid.
            Assert.Contains("保存成功", TestEnv.Dismiss(() => Click(settings, "btnSave")));
            Assert.Equal("年会兑奖单", BLL.Setting.get_value("Print.Title"));
            Assert.Equal("EveryOnce", BLL.Setting.get_value("Print.Mode"));
            settings.Close();
        }
    }
}
