using System.Windows.Forms;


using Obremex.CommonLib;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obremex.LuckyDraw.Model;

using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.BLL;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Phases of a draw run.
    /// </summary>
    public enum LuckyRunStatus
    {
        /// <summary>
        /// 等待开始
        /// </summary>
        Plan,

        /// <summary>
        /// 抽奖中
        /// </summary>
        Running,

        /// <summary>
        /// 暂停
        /// </summary>
        Stop,

        /// <summary>
        /// 结束
        /// </summary>
        Over
    }

    /// <summary>
    /// 中奖状态
    /// </summary>
    public enum GoalStatus
    {
        /// <summary>
        /// 新中奖
        /// </summary>
        New,

        /// <summary>
        /// 确认中奖
        /// </summary>
        Confirm,

        /// <summary>
        /// 取消中奖
        /// </summary>
        Cancel,

        /// <summary>
        /// 增补
        /// </summary>
        Append,

        /// <summary>
        /// 已经删除的记录，原先增补的
        /// </summary>
        Deleted
    }
}
