/*
 * Plain record of one draw outcome, linking the winner's name and key to the item and scene it
 * came from, with an index, a time and a deletion flag.
 */
using System;

namespace Obremex.LuckyDraw
{
    public class LuckyResult
    {
        public LuckyResult()
        {
        }


        public bool isDelete { get; set; }

        public int index { get; set; }


        public DateTime dtGenerate { get; set; }


        public LuckyItem LuckyItem { get; set; }

        public string LuckyName { get; set; }

        public string Key { get; set; }

        public LuckyScene LuckyScene { get; set; }

    }
}
