/*
 * Holds the state of one drawing round on top of Scene: the item being drawn, a second item named
 * liParent, the run status and the list of winners. Reset empties the winners, and AddLuckyName
 * keeps that list free of repeats.
 */
using System.Collections.Generic;
using Obremex.CommonLib.Media;
using System.Drawing.Drawing2D;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.UI.WinForm;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 抽奖序列
    /// </summary>
    public class LuckyScene:Scene
    {
        /// <summary>
        /// 生成结果标记
        /// </summary>
        public bool IsGenerateResult;

        public LuckyScene()
        {
            this.Luckys = new List<string>();
            
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            Luckys.Clear();
        }


        /// <summary>
        /// 中奖人
        /// </summary>
        public List<string> Luckys { get;set;}


        /// <summary>
        /// 增加中奖人，重复的不再增加
        /// </summary>
        /// <param name="name"></param>
        public void AddLuckyName(string name)
        {
            // Linear scan with exact ordinal string equality, so names differing only in case or
            // spacing are both added.
            foreach (string item in Luckys)
            {
                if (item == name)
                {
                    return;
                }
            }
            Luckys.Add(name);
        }

        /// <summary>
        /// 当前的序列项目
        /// </summary>
        public LuckyItem item { get; set; }

        /// <summary>
        /// 抽奖状态
        /// </summary>
        public LuckyRunStatus Status { get; set; }

        public bool IsShowLuckyItem { get; set; }

        public LuckyItem liParent{ get; set; }
      
    }
}
