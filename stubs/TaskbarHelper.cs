// Stand-in for the outside part BaseLib.TaskbarHelper (not available here): finds the taskbar
// side from the primary screen's working area against its bounds.
using System.Drawing;
using System.Windows.Forms;

namespace BaseLib
{
    public static class TaskbarHelper
    {
        public enum TaskbarPosition
        {
            TPS_LEFT,
            TPS_TOP,
            TPS_RIGHT,
            TPS_BOTTOM
        }

        // The side on which the working area is short of the bounds; bottom when they are the
        // same (no taskbar).
        public static TaskbarPosition GetTaskbarPosition()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            Rectangle work = Screen.PrimaryScreen.WorkingArea;
            if (work.Left > bounds.Left)
            {
                return TaskbarPosition.TPS_LEFT;
            }
            if (work.Top > bounds.Top)
            {
                return TaskbarPosition.TPS_TOP;
            }
            if (work.Right < bounds.Right)
            {
                return TaskbarPosition.TPS_RIGHT;
            }
            return TaskbarPosition.TPS_BOTTOM;
        }
    }
}
