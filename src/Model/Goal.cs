/*
 * Holds one row of the Goal table, including a timestamp and a GoalStatus. It also turns a numeric
 * filter flag into the list of statuses that flag selects, so callers can filter rows by a group
 * of statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obremex.LuckyDraw.Model
{
    public class Goal
    {
        public static string TableName = "Goal";

        public int Id;

        public string LuckyItemNumber;

        public string LuckyItemName;

        public int Index;

        public string Man;

        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 状态
        /// 0：新产生的中奖号码
        /// 1：确定中奖
        /// 2：取消中奖
        /// </summary>
        public GoalStatus Status { get; set; }

        public string Key;

        public int OddCount { get; set; }

        public Goal()
        {

        }

        /// <summary>
        /// 获得当前关系的状态
        ///  0: new + confirmed + append
        /// 1:new
        /// 2:confirmed
        /// 3:cancel
        /// 4:append
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static List<GoalStatus> get_list_status(int flag)
        {
            // A fresh list is built on each call, so callers may change it freely.
            List<GoalStatus> list = new List<GoalStatus>();
            switch (flag)
            {
                case 0:
                    list.Add(GoalStatus.New);
                    list.Add(GoalStatus.Confirm);
                    list.Add(GoalStatus.Append);
                    break;
                case 1:
                    list.Add(GoalStatus.New);
                    break;
                case 2:
                    list.Add(GoalStatus.Confirm);
                    break;
                case 3:
                    list.Add(GoalStatus.Cancel);
                    break;
                case 4:
                    list.Add(GoalStatus.Append);
                    break;
                // 10 yields exactly the same three statuses as 0.
                case 10: //new + confirm + append
                    list.Add(GoalStatus.New);
                    list.Add(GoalStatus.Confirm);
                    list.Add(GoalStatus.Append);
                    break;
                // 11 returns four statuses, every one except Deleted.
                case 11://new + confirm + cancel + append
                    list.Add(GoalStatus.New);
                    list.Add(GoalStatus.Confirm);
                    list.Add(GoalStatus.Cancel);
                    list.Add(GoalStatus.Append);
                    break;
                // 12 selects Confirm and Cancel together; Deleted is never returned by any flag.
                case 12:
                    list.Add(GoalStatus.Confirm);
                    list.Add(GoalStatus.Cancel);
                    break;
            }

            // A flag outside 0–4 and 10–12, such as 5 or -1, falls through the switch and returns
            // an empty list.
            return list;
        }
    }
}
