/*
 * Tests scan-code entry on the main window. ScanStart turns scanning on in the config and names
 * the key-handler class, which CreateInstance is expected to return. Scan types a code one
 * character at a time and ends it with Enter, so the length, prefix and repeat checks show up in
 * the returned messages. WaitForWin waits until the win effect is showing and the given number of
 * results is stored.
 */
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Xunit;

namespace Obremex.LuckyDraw.Tests
{
    public class ScanTests
    {
        static KeyProcessBase ScanStart(string className, out MainForm form)
        {
            TestEnv.Reset();
            Global.config.setValue("IsUseScanCode", "1", true);
            Global.config.setValue("ScanCodeClassName", className, true);
            form = MainFormTests.Open();
            return KeyProcessBase.CreateInstance(form);
        }

        /// <summary>
        /// Types the number as a scanner does and ends it with Enter; returns the messages shown.
        /// </summary>
        static string Scan(KeyProcessBase keys, string number)
        {
            foreach (char c in number)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                keys.DoKeyPressEvent(ref e);
            }
            return TestEnv.Dismiss(() => MainFormTests.Press(keys, Keys.Enter));
        }

        static void WaitForWin(int count)
        {
            TestEnv.WaitFor(() => SchemaManager.CurrentSchema.IsShowingGoalEffect && BLL.Goal.query_all().Count == count);
        }

        [Fact]
        public void CardNumberIsCheckedThenDrawnAsTheWinnersKey()
        {
            MainForm form;
            KeyProcessBase keys = ScanStart("Obremex.LuckyDraw.KM", out form);
            try
            {
                Assert.IsType<KM>(keys);
                // Codes must be exactly 6 characters long and start with 88, and repeated codes
                // are refused.
                BLL.Setting.update_value("ScanCode.WordCountMin", "6");
                BLL.Setting.update_value("ScanCode.WordCountMax", "6");
                BLL.Setting.update_value("ScanCode.VerifyCodeType", "StartWith");
                BLL.Setting.update_value("ScanCode.VerifyCode", "88");
                BLL.Setting.update_value("ScanCode.GoalRepeat.Enable", "0");

                // 88123 has 5 characters and fails the length check, and 123456 fails the prefix
                // check. Neither starts the wheel, so the status stays Plan.
                Assert.Contains("号码位数", Scan(keys, "88123"));
                Assert.Contains("号码标识", Scan(keys, "123456"));
                Assert.Equal(LuckyRunStatus.Plan, SchemaManager.CurrentSchema.Status);

                // A valid code shows no message and becomes the Key of the stored result.
                Assert.Equal("", Scan(keys, "881234"));
                WaitForWin(1);
                Assert.Equal("881234", BLL.Goal.query_all()[0].Key);

                // The same code is refused while repeats are off and accepted once
                // GoalRepeat.Enable is 1.
                Assert.Contains("该号码已抽过奖了", Scan(keys, "881234"));
                BLL.Setting.update_value("ScanCode.GoalRepeat.Enable", "1");
                Assert.Equal("", Scan(keys, "881234"));
                WaitForWin(2);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void QRCodeIsTakenOnce()
        {
            MainForm form;
            KeyProcessBase keys = ScanStart("Obremex.LuckyDraw.QRCodeKeyProcess", out form);
            try
            {
                Assert.IsType<QRCodeKeyProcess>(keys);
                // A 37-character code made of DZRI followed by 33 sevens. The short DZRI123 is
                // refused with the wrong-model message.
                string code = "DZRI" + new string('7', 33);
                Assert.Contains("扫描型号不对", Scan(keys, "DZRI123"));

                // A valid code starts the wheel. An empty scan, Enter alone, then ends the spin,
                // and the result keeps the code as its Key.
                Assert.Equal("", Scan(keys, code));
                Assert.Equal(LuckyRunStatus.Running, SchemaManager.CurrentSchema.Status);
                Assert.Equal("", Scan(keys, ""));
                WaitForWin(1);
                Assert.Equal(code, BLL.Goal.query_all()[0].Key);

                // Scanning the same code again is refused with the already-claimed message.
                Assert.Contains("这块玻璃已领完", Scan(keys, code));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
