/*
 * Waiting screen: the constructor fixes its name and number, and Run draws nothing and only hands
 * bg.mp3 to Mp3Manager on each call.
 */
using System.Windows.Forms;
using System.Drawing;
using Obremex.CommonLib.Media;
using System.Xml.Serialization;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 等待场景，播放背景音乐
    /// </summary>
    [XmlInclude(typeof(WaitScene))]
    public class WaitScene:Scene
    {
        public WaitScene()
        {
            this.Name = "等待";
            this.Number = "Wait";
        }

        public override void Run(Graphics g, int width, int height)
        {
            Mp3Manager.Instance.AsynPlay("bg.mp3", true);
            return;
        }
    }
}
