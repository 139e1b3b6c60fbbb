/*
 * Enumerates the commands for music playback: prepare, play, pause, resume, raise or lower volume,
 * and mute.
 */
using System.Windows.Forms;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;

using Obremex.LuckyDraw;
using Obremex.CommonLib.Util;

namespace Obremex.LuckyDraw
{
    public enum MusicPlayAction
    {
        /// <summary>
        /// 准备
        /// </summary>
        Prepare,

        Play,

        Pause,

        Resume,

        AddVolume,

        ReduceVolume,

        /// <summary>
        /// 静音处理
        /// </summary>
        Mute
    }
}
