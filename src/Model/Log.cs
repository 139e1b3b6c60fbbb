/*
 * Defines the two log categories, result and system, and the Log row class for the Log table; a
 * new Log starts with an empty Message rather than null.
 */
using System;

namespace Obremex.LuckyDraw.Model
{
    public enum LogType
    {
        /// <summary>
        /// 成绩
        /// </summary>
        Result,

        /// <summary>
        /// 系统
        /// </summary>
        System  
    }

    public class Log
    {
        public static string TableName = "Log";

        public int Id;

        public string BizCode;

        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime Time { get; set; }

        public string Message;

        public Log()
        {
            Message = "";
        }
    }
}
