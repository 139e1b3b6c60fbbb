/*
 * JSON shape of the crash-recovery cache: SchemaManager writes its prize items here and
 * deserializes them to restore a draw.
 */
using System.Collections.Generic;

namespace Obremex.LuckyDraw
{
    public class Cache
    {
        /// <summary>
        /// 获奖名单
        /// </summary>
        public List<LuckyResult> Results { get; set; }
        /// <summary>
        /// 一等奖的二等奖等抽过了的信息
        /// </summary>
        public List<LuckyItem> LuckyItems { get; set; }
    }
}
