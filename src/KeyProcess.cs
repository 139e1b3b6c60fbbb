/*
 * Turns keyboard input on the main form into lottery actions. A factory picks the handler: the
 * base handler for plain shortcut mode, or a class named in configuration when scan-code start is
 * on, falling back to the base handler if that class cannot be made. The base handler looks up
 * each key in the stored shortcut table and calls the matching MainForm action. The scan-code
 * handler KM collects letters and digits typed by a card reader into a shared buffer. On Enter it
 * checks the buffer against the ScanCode settings before starting a draw, then passes the key on
 * to the shortcut lookup.
 */
using Obremex.CommonLib.App;
using Obremex.CommonLib.UI.WinForm;
using Obremex.LuckyDraw.BLL;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class KeyProcessBase
    {

        /// <summary>
        /// Set once by CreateInstance after construction; every action call goes through it, so a
        /// handler built with new alone has no form to act on.
        /// </summary>
        protected MainForm _form;

        public static KeyProcessBase CreateInstance(MainForm form)
        {
            KeyProcessBase ret = null;
            if (Global.Instance.IsUseScanCode)
            {
                Type tp = Type.GetType(Obremex.CommonLib.App.Global.config.getValue("ScanCodeClassName"));
                if (tp != null)
                {
                    // The true argument allows a non-public parameterless constructor; the as cast
                    // yields null when the named type is not a KeyProcessBase, which leads to the
                    // fallback below.
                    object obj = Activator.CreateInstance(tp, true);
                    if (obj != null)
                    {
                        ret = obj as KeyProcessBase;
                    }
                }
                if (ret == null)
                {
                    // The notice is shown only when the edition is not Enterprise; either way the
                    // base handler is used so the keyboard still works.
                    if (Obremex.CommonLib.App.Global.Serial != "Enterprise")
                    {
                        MessageBox.Show("检测到基础版和专业版无法使用读卡启动功能，请在 控制台->系统设置 中禁用该功能");
                    }
                    ret = new KeyProcessBase();
                }
            }
            else
            {
                ret = new KeyProcessBase();
            }

            ret.setMainForm(form);
            return ret;
        }


        /// <summary>
        /// Holds characters collected by the scan-code subclass; shortcut actions below clear it so
        /// a half-typed code does not carry into the next draw.
        /// </summary>
        protected string InputBuffer = "";

        public KeyProcessBase()
        {

        }



        private void setMainForm(MainForm form)
        {
            _form = form;
        }



        /// <summary>
        /// Keys with no stored shortcut go through the fixed checks below and return without
        /// setting Handled; any matched shortcut sets Handled, even when its case does nothing, for
        /// example SwitchController pressed without Control.
        /// </summary>
        public virtual void DoKeyDownEvent(ref KeyEventArgs e)
        {
            Model.ShortKey model = ShortKey.query_by_keycode(e.KeyCode.ToString(), e.Control, e.Alt, e.Shift);
            if (model == null)
            {
                // Escape and A to J are consumed here whatever their modifiers, so these keys
                // never reach the Y check.
                if (e.KeyCode == Keys.Escape || (e.KeyCode >= Keys.A && e.KeyCode <= Keys.J))
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        _form.Close();//退出
                    }
                    else if (e.Control)
                    {
                        // Ctrl plus A to J passes the key to the wheel manager as its pressed key;
                        // plain A to J does nothing.
                        WheelManager.Instance.press_key = e.KeyCode;
                    }
                    return;
                }

                // The global settings dialog opens only on Ctrl+Alt+Y and is modal, so key
                // handling waits until it closes.
                if (e.KeyCode == Keys.Y)
                {
                    if (e.Control && e.Alt)
                    {
                        GlobalSettingForm frm = new GlobalSettingForm();
                        frm.ShowDialog();
                    }
                    return;
                }


                return;
            }
            switch (model.BizCode)
            {
                case "SwitchScroll":
                case "SwitchScroll2":
                    _form.DoAction(false);//默认点击出下一组奖品
                    break;
                case "EndScroll":
                    _form.Stop();
                    InputBuffer = "";
                    break;
                case "SwitchController":
                    if (e.Control)
                    {
                        _form.ShowControllForm();
                        InputBuffer = "";
                    }
                    break;
                case "Restart":
                    if (e.Control)
                    {
                        _form.Restart();
                        InputBuffer = "";
                    }
                    break;
                case "SwitchMusicPlay":
                    _form.MusicPauseOrStart();
                    InputBuffer = "";
                    break;
                case "SwitchSetting":
                    _form.ShowSettingForm();
                    InputBuffer = "";
                    break;
                case "MiniBox":
                    _form.Minimize();
                    break;
                default:
                    break;
            }

            e.Handled = true;
        }

        public virtual void DoKeyPressEvent(ref KeyPressEventArgs e)
        {

        }
    }

    /// <summary>
    /// Scan-code handler that can be chosen through the ScanCodeClassName setting; it reads codes
    /// from reader keystrokes.
    /// </summary>
    public class KM : KeyProcessBase
    {
        public KM()
        {
        }

        /// <summary>
        /// Checks the buffered code against the length limits, the marker rule and the repeat rule,
        /// and on success stores it as the current schema's key.
        /// </summary>
        private bool isEnableStart()
        {
            string s_min = Setting.get_value("ScanCode.WordCountMin");
            if (string.IsNullOrEmpty(s_min))
            {
                s_min = "1";
            }
            string s_max = Setting.get_value("ScanCode.WordCountMax");
            if (string.IsNullOrEmpty(s_max))
            {
                s_max = "9999";
            }
            int min = 1;
            // A value that does not parse leaves the limit at 0, not at the default written above.
            int.TryParse(s_min, out min);
            int max = 1;
            int.TryParse(s_max, out max);
            // With the defaults min 1 and max 9999, a buffer "A12345" of length 6 passes; with max
            // 5 it would fail.
            if (InputBuffer.Length > max || InputBuffer.Length < min)
            {
                MessageBox.Show("号码位数与读卡设置不匹配，请核对读卡设备或读卡设置");
                return false;
            }

            string verify_type = Setting.get_value("ScanCode.VerifyCodeType");
            string verify_code = Setting.get_value("ScanCode.VerifyCode");

            bool verified = false;
            // A missing or unknown verify type rejects every code.
            switch (verify_type)
            {
                case "None":
                    verified = true;
                    break;
                case "StartWith":
                    verified = InputBuffer.StartsWith(verify_code);
                    break;
                case "EndWith":
                    verified = InputBuffer.EndsWith(verify_code);
                    break;
                case "Contain":
                    verified = InputBuffer.Contains(verify_code);
                    break;
                default:
                    verified = false;
                    break;
            }
            if (!verified)
            {
                MessageBox.Show("号码标识与读卡设置不匹配，请核对读卡设备或读卡设置");
                return false;
            }

            // Unless repeats are enabled with "1", a code that already has a stored win is refused
            // and the buffer is cleared.
            if (Setting.get_value("ScanCode.GoalRepeat.Enable") != "1")
            {
                if (BLL.Goal.hasGoal(InputBuffer))
                {
                    MessageBox.Show("该号码已抽过奖了");
                    InputBuffer = "";
                    return false;
                }
            }
            SchemaManager.CurrentSchema.CurKey = InputBuffer;

            return true;
        }

        public override void DoKeyDownEvent(ref KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // An empty buffer returns before the base call, so Enter then triggers no shortcut
                // action at all.
                if (string.IsNullOrEmpty(InputBuffer))
                {
                    return;
                }
                if (isEnableStart())
                {
                    _form.DoAction(true);
                }
                // The buffer is cleared whether the code was accepted or refused.
                InputBuffer = "";
            }

            // Every key, Enter included, is also passed to the shortcut lookup; with the default
            // seed Enter maps to EndScroll, so the form's Stop follows the started draw.
            base.DoKeyDownEvent(ref e);
        }


        public override void DoKeyPressEvent(ref KeyPressEventArgs e)
        {
            // Only ASCII letters and digits are kept; other characters from the reader are
            // dropped.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9')
                || (e.KeyChar >= 'a' && e.KeyChar <= 'z')
                || (e.KeyChar >= 'A' && e.KeyChar <= 'Z'))
            {
                InputBuffer += e.KeyChar;
            }
            // The current buffer is shown as debug information after each key press, including
            // presses that added nothing.
            SchemaManager.Instance.DebugInfo = InputBuffer;
        }
    }
}
