/*
 * One keyboard shortcut tied to a BizCode: a Windows Forms key plus Ctrl, Alt and Shift flags,
 * starting as Keys.None.
 */
namespace Obremex.LuckyDraw.Model
{
    public class ShortKey
    {
        public static string TableName = "ShortKey";

        /// <summary>
        /// 系统自动分配的序号，id
        /// </summary>
        public int Id;

        /// <summary>
        /// /业务流程
        /// </summary>
        public string BizCode;

        public System.Windows.Forms.Keys KeyCode;

        public bool Control;

        public bool Alt;

        public bool Shift;

        public ShortKey()
        {
            KeyCode = System.Windows.Forms.Keys.None;
        }

        /// <summary>
        /// Modifiers come first in fixed Ctrl, Alt, Shift order, e.g. Control with F5 gives "Ctrl +
        /// F5"; with no flags and no key it gives "None".
        /// </summary>
        public string toString()
        {
            string s = "";
            if (this.Control)
                s += "Ctrl + ";
            if (this.Alt)
                s += "Alt + ";
            if (this.Shift)
                s += "Shift  + ";
            s += this.KeyCode.ToString();
            return s;
        }
    }
}
