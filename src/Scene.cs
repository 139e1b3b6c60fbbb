/*
 * Base for the drawing screens: Number and Name identify a scene, and the three virtual methods do
 * nothing here, so a subclass overrides only the ones it needs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 抽奖场景，即画面的界面
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// 场景编码
        /// </summary>
        public string Number {get;set;}

        /// <summary>
        /// 场景描述
        /// </summary>
        public string Name { get; set; }

        public virtual void Run(Graphics graphics, int width, int height)
        { 
        }

        public virtual void Next()
        {
        }

        public virtual void ShowTemplate(Control container)
        {
        }
    }
}
