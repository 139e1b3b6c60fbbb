namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 常量定义
    /// </summary>
    public class Const
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Const()
        { 
        }
    }
}
