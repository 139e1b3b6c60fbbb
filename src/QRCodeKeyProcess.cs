/*
 * Accumulates scanned letters and digits in InputBuffer and, on Enter, checks it as a 37-character
 * code starting with "DZRI". A matching code that Goal.hasGoal does not report becomes the current
 * schema's key and triggers the form's action; otherwise a message is shown. The buffer is cleared
 * after every Enter.
 */
using System;
using System.Windows.Forms;


using Obremex.LuckyDraw.BLL;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Handles scanner input for QR codes.
    /// </summary>
    public class QRCodeKeyProcess : KeyProcessBase
    {
        public QRCodeKeyProcess() { }

        public override void DoKeyDownEvent(ref KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // For example, "DZRI" followed by 33 letters or digits passes.
                    if ((InputBuffer.StartsWith("DZRI") && InputBuffer.Length == 37))
                    {
                        if (Goal.hasGoal(InputBuffer))
                        {
                            MessageBox.Show("这块玻璃已领完！");
                            this.InputBuffer = "";
                            return;
                        }
                        // Stored before DoAction runs; both early returns skip the base handler.
                        SchemaManager.CurrentSchema.CurKey = InputBuffer;
                        this.InputBuffer = "";
                        _form.DoAction(true);
                        return;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(InputBuffer))
                        {
                            MessageBox.Show("扫描型号不对！");
                        }                        
                        this.InputBuffer = "";
                    }
                    break;
            }
            base.DoKeyDownEvent(ref e);
        }

        public override void DoKeyPressEvent(ref KeyPressEventArgs e)
        {
            // Other characters, including the Enter itself, never reach the buffer, so the length
            // check counts only letters and digits.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= 'A' && e.KeyChar <= 'Z'))
            {
                this.InputBuffer += e.KeyChar;
            }
            
            SchemaManager.Instance.DebugInfo = InputBuffer;
        }
    }
}
