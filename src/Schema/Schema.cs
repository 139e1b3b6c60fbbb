using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Obremex.LuckyDraw.Schema
{
    /// <summary>
    /// 抽奖方案: the wheel, its prizes and the state of the current round.
    /// </summary>
    public class Schema
    {
        private float _angle;
        private float _centerX;
        private float _centerY;
        private float _radius;
        private Brush _backgroundBrush;
        private Dictionary<string, Image> _images = new Dictionary<string, Image>();

        public Schema()
        {
            Title = new LuckyTitle();
            Wheel = new LuckyWheel();
            DecelerationMusic = new LuckyMusic();
            WheelStopType = "";
            LuckyItems = new List<LuckyItem>();
            CurKey = "";
            CurName = "";
        }

        public string Name { get; set; }

        public string Number { get; set; }

        public LuckyTitle Title { get; set; }

        public LuckyWheel Wheel { get; set; }

        /// <summary>
        /// 减速音乐
        /// </summary>
        public LuckyMusic DecelerationMusic { get; set; }

        /// <summary>
        /// Immediately: 即刻停; anything else slows down before stopping.
        /// </summary>
        public string WheelStopType { get; set; }

        public bool IsInputInfo { get; set; }

        public bool IsShowGoal { get; set; }

        public List<LuckyItem> LuckyItems { get; set; }

        /// <summary>
        /// One scene per prize, built from LuckyItems on every read so that added prizes are
        /// listed too.
        /// </summary>
        public List<LuckyScene> LuckyScenes
        {
            get
            {
                List<LuckyScene> scenes = new List<LuckyScene>();
                foreach (LuckyItem item in LuckyItems)
                {
                    scenes.Add(new LuckyScene() { Number = item.Number, Name = item.Name, item = item });
                }
                return scenes;
            }
        }

        public LuckyScene CurrentLuckyScene { get; set; }

        #region 运行状态

        public string CurKey { get; set; }

        public string CurName { get; set; }

        public int CurNameTurnCount { get; set; }

        /// <summary>
        /// 刚抽中的奖项
        /// </summary>
        public LuckyItem CurLI { get; set; }

        public bool IsShowingGoalEffect { get; set; }

        public LuckyRunStatus Status { get; set; }

        #endregion

        /// <summary>
        /// Returns null when the file can't be read.
        /// </summary>
        public static Schema LoadFromXml(string path)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                using (FileStream stream = File.OpenRead(path))
                {
                    document.Load(stream);
                }
                XmlNode root = document.SelectSingleNode("Schema");
                Schema schema = new Schema();
                XmlAttribute xa = root.Attributes["WheelStopType"];
                if (xa != null)
                {
                    schema.WheelStopType = xa.Value;
                }
                schema.IsInputInfo = read_bool(root, "IsInputInfo");
                schema.IsShowGoal = read_bool(root, "IsShowGoal");
                schema.Title = LuckyTitle.LoadFromXml(root, "Title");
                schema.Wheel = LuckyWheel.LoadFromXml(root.SelectSingleNode("Wheel"));
                schema.DecelerationMusic = LuckyMusic.LoadFromXml(root, "DecelerationMusic");
                foreach (XmlNode node in root.SelectNodes("LuckyItems/LuckyItem"))
                {
                    schema.LuckyItems.Add(LuckyItem.LoadFromXml(node));
                }
                return schema;
            }
            catch (Exception e)
            {
                Obremex.CommonLib.App.Log.OutputException(e);
                return null;
            }
        }

        /// <summary>
        /// Writes the schema in the format LoadFromXml reads. Returns false when it can't be
        /// written.
        /// </summary>
        public bool SaveToXml(string path)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = document.CreateElement("Schema");
                document.AppendChild(root);
                root.SetAttribute("WheelStopType", WheelStopType);
                root.SetAttribute("IsInputInfo", IsInputInfo ? "1" : "0");
                root.SetAttribute("IsShowGoal", IsShowGoal ? "1" : "0");
                root.AppendChild(Title.SaveToXml(document, "Title"));
                root.AppendChild(Wheel.SaveToXml(document, "Wheel"));
                root.AppendChild(DecelerationMusic.SaveToXml(document, "DecelerationMusic"));
                XmlNode items = document.CreateElement("LuckyItems");
                root.AppendChild(items);
                foreach (LuckyItem item in LuckyItems)
                {
                    items.AppendChild(item.SaveToXml(document, "LuckyItem"));
                }
                using (FileStream stream = File.Create(path))
                {
                    document.Save(stream);
                }
                return true;
            }
            catch (Exception e)
            {
                Obremex.CommonLib.App.Log.OutputException(e);
                return false;
            }
        }

        private static bool read_bool(XmlNode node, string name)
        {
            XmlAttribute xa = node.Attributes[name];
            return xa != null && (xa.Value == "1" || xa.Value.ToLower() == "true");
        }

        #region 布局与角度

        /// <summary>
        /// The wheel's DiskRadius, shrunk to fit the canvas with room for the rim and pointer.
        /// </summary>
        private float get_radius(int width, int height)
        {
            float radius = Math.Min(Wheel.DiskRadius, Math.Min(width, height) / 2f - 20);
            return Math.Max(radius, 1f);
        }

        /// <summary>
        /// Centres the wheel in the canvas and gives the prizes consecutive sectors sized by
        /// CellCount (at least 1 each), from 0 to 360 degrees.
        /// </summary>
        public void AutoLayout(int width, int height)
        {
            _centerX = width / 2f;
            _centerY = height / 2f;
            _radius = get_radius(width, height);

            int total = 0;
            foreach (LuckyItem item in LuckyItems)
            {
                total += Math.Max(item.CellCount, 1);
            }
            float angle = 0;
            for (int i = 0; i < LuckyItems.Count; i++)
            {
                LuckyItem item = LuckyItems[i];
                item.StartAngle = angle;
                angle += 360f * Math.Max(item.CellCount, 1) / total;
                item.EndAngle = (i == LuckyItems.Count - 1) ? 360f : angle;
                angle = item.EndAngle;
            }
        }

        /// <summary>
        /// Turns the wheel by delta degrees, keeping the angle in [0, 360).
        /// </summary>
        public void IncreaseAngle(float delta)
        {
            float angle = (_angle + delta) % 360f;
            if (angle < 0)
            {
                angle += 360f;
            }
            if (angle >= 360f)
            {
                angle -= 360f;
            }
            _angle = angle;
        }

        public float GetCurAngle()
        {
            return _angle;
        }

        /// <summary>
        /// The prize under the pointer at the top (270 degrees). Sectors are drawn from
        /// StartAngle + the current angle, so the pointer sits at 270 - angle in prize terms.
        /// </summary>
        public LuckyItem GetGoal()
        {
            float position = (270f - _angle) % 360f;
            if (position < 0)
            {
                position += 360f;
            }
            foreach (LuckyItem item in LuckyItems)
            {
                if (item.StartAngle <= position && position < item.EndAngle)
                {
                    return item;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Starts a round. DidCount comes from the cached prize with the same Number, or, without
        /// a cache or a cached match, from the confirmed results.
        /// </summary>
        public void BeginLucky(Cache cache)
        {
            Status = LuckyRunStatus.Plan;
            IsShowingGoalEffect = false;
            foreach (LuckyItem item in LuckyItems)
            {
                LuckyItem cached = null;
                if (cache != null && cache.LuckyItems != null)
                {
                    cached = cache.LuckyItems.Find(li => li.Number == item.Number);
                }
                if (cached != null)
                {
                    item.DidCount = cached.DidCount;
                }
                else
                {
                    item.DidCount = Obremex.LuckyDraw.BLL.Goal.get_count(item.Number);
                }
            }
        }

        /// <summary>
        /// Whether the point is on the start/stop button, a circle of a fifth of the wheel's
        /// radius at its centre.
        /// </summary>
        public bool IsInButton(Point point, Rectangle canvas)
        {
            float radius = get_radius(canvas.Width, canvas.Height) / 5f;
            float dx = point.X - canvas.Width / 2f;
            float dy = point.Y - canvas.Height / 2f;
            return dx * dx + dy * dy <= radius * radius;
        }

        #region 绘制

        public void Draw(Graphics graphics, int width, int height)
        {
            // 背景
            if (_backgroundBrush == null)
            {
                Color color1 = Wheel.BackgroundColor.IsEmpty ? Color.DarkRed : Wheel.BackgroundColor;
                Color color2 = Wheel.BackgroundColor2.IsEmpty ? color1 : Wheel.BackgroundColor2;
                _backgroundBrush = new LinearGradientBrush(new Rectangle(0, 0, width, height), color1, color2, LinearGradientMode.Vertical);
            }
            graphics.FillRectangle(_backgroundBrush, 0, 0, width, height);

            // 标题
            if (!string.IsNullOrEmpty(Title.Caption))
            {
                using (Font font = Title.Font != null ? Title.Font.ToFont() : new Font("宋体", 36, FontStyle.Bold))
                using (Brush brush = new SolidBrush(Title.Font != null ? Title.Font.Color : Color.White))
                {
                    SizeF size = graphics.MeasureString(Title.Caption, font);
                    graphics.DrawString(Title.Caption, font, brush, (width - size.Width) / 2, 10);
                }
            }

            float r = _radius;
            RectangleF disk = new RectangleF(_centerX - r, _centerY - r, 2 * r, 2 * r);

            // 扇区
            using (Brush brush1 = new SolidBrush(Color.FromArgb(255, 200, 40)))
            using (Brush brush2 = new SolidBrush(Color.FromArgb(255, 245, 225)))
            using (Brush brush3 = new SolidBrush(Color.FromArgb(255, 140, 60)))
            using (Brush textBrush = new SolidBrush(Color.FromArgb(160, 20, 20)))
            using (Font font = new Font("宋体", Math.Max(r / 14, 8f), FontStyle.Bold, GraphicsUnit.Pixel))
            {
                int count = LuckyItems.Count;
                for (int i = 0; i < count; i++)
                {
                    LuckyItem item = LuckyItems[i];
                    Brush brush = (i % 2 == 0) ? brush1 : brush2;
                    if (count > 1 && count % 2 == 1 && i == count - 1)
                    {
                        // An odd count would put two sectors of the same colour side by side.
                        brush = brush3;
                    }
                    graphics.FillPie(brush, disk.X, disk.Y, disk.Width, disk.Height, item.StartAngle + _angle, item.EndAngle - item.StartAngle);

                    // The rotation points "up" at the middle of the sector.
                    graphics.TranslateTransform(_centerX, _centerY);
                    graphics.RotateTransform((item.StartAngle + item.EndAngle) / 2 + _angle + 90);
                    SizeF size = graphics.MeasureString(item.Name, font);
                    float y = -r * 0.8f;
                    graphics.DrawString(item.Name, font, textBrush, -size.Width / 2, y);
                    Image image = get_image(item.Image.Name);
                    if (image != null)
                    {
                        float side = r / 5;
                        graphics.DrawImage(image, -side / 2, y + size.Height + 4, side, side);
                    }
                    graphics.ResetTransform();
                }
            }

            // 外圈与圆点
            float rim = Math.Max(r / 20, 2f);
            using (Pen pen = new Pen(Wheel.CircleColor.IsEmpty ? Color.Gold : Wheel.CircleColor, rim))
            {
                graphics.DrawEllipse(pen, disk.X - rim / 2, disk.Y - rim / 2, disk.Width + rim, disk.Height + rim);
            }
            if (Wheel.DotCount > 0)
            {
                float dot = rim * 0.7f;
                for (int i = 0; i < Wheel.DotCount; i++)
                {
                    double a = Math.PI * 2 * i / Wheel.DotCount;
                    float x = _centerX + (r + rim / 2) * (float)Math.Cos(a);
                    float y = _centerY + (r + rim / 2) * (float)Math.Sin(a);
                    graphics.FillEllipse(Brushes.White, x - dot / 2, y - dot / 2, dot, dot);
                }
            }

            // 指针
            float p = Math.Max(r / 12, 6f);
            PointF[] pointer = new PointF[]
            {
                new PointF(_centerX - p, _centerY - r - p),
                new PointF(_centerX + p, _centerY - r - p),
                new PointF(_centerX, _centerY - r + p * 1.5f)
            };
            graphics.FillPolygon(Brushes.Red, pointer);
            graphics.DrawPolygon(Pens.White, pointer);

            // 按钮
            float b = r / 5;
            graphics.FillEllipse(Brushes.Red, _centerX - b, _centerY - b, 2 * b, 2 * b);
            using (Pen pen = new Pen(Color.White, Math.Max(b / 12, 1f)))
            {
                graphics.DrawEllipse(pen, _centerX - b, _centerY - b, 2 * b, 2 * b);
            }
            string caption = Status == LuckyRunStatus.Running ? "停止" : "开始";
            using (Font font = new Font("宋体", Math.Max(b / 2, 8f), FontStyle.Bold, GraphicsUnit.Pixel))
            {
                SizeF size = graphics.MeasureString(caption, font);
                graphics.DrawString(caption, font, Brushes.White, _centerX - size.Width / 2, _centerY - size.Height / 2);
            }

            // 中奖效果
            if (IsShowingGoalEffect && CurLI != null)
            {
                string text = CurLI.Name;
                if (IsShowGoal && !string.IsNullOrEmpty(SchemaManager.Instance.ShowName4AllGoal))
                {
                    text = SchemaManager.Instance.ShowName4AllGoal + "\n" + text;
                }
                using (Font font = new Font("宋体", Math.Max(height / 12f, 12f), FontStyle.Bold, GraphicsUnit.Pixel))
                using (Brush back = new SolidBrush(Color.FromArgb(160, 0, 0, 0)))
                {
                    SizeF size = graphics.MeasureString(text, font);
                    float x = (width - size.Width) / 2;
                    float y = height * 0.75f - size.Height / 2;
                    graphics.FillRectangle(back, x - 20, y - 10, size.Width + 40, size.Height + 20);
                    graphics.DrawString(text, font, Brushes.Yellow, x, y);
                }
            }
        }

        /// <summary>
        /// The picture of a prize, loaded once; null when the name is empty or the file is missing
        /// or unreadable.
        /// </summary>
        private Image get_image(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            Image image;
            if (_images.TryGetValue(name, out image))
            {
                return image;
            }
            image = null;
            string path = Application.StartupPath + "\\Schema\\Images\\Items\\" + name;
            try
            {
                if (File.Exists(path))
                {
                    image = new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
                }
            }
            catch (Exception e)
            {
                Obremex.CommonLib.App.Log.OutputException(e);
            }
            _images[name] = image;
            return image;
        }

        /// <summary>
        /// Drops the background brush, which was made for the old canvas size.
        /// </summary>
        public void ResetBackGroundImage()
        {
            if (_backgroundBrush != null)
            {
                _backgroundBrush.Dispose();
                _backgroundBrush = null;
            }
        }

        /// <summary>
        /// Drops what Draw keeps: the background brush and the loaded pictures.
        /// </summary>
        public void clear_resource()
        {
            ResetBackGroundImage();
            foreach (Image image in _images.Values)
            {
                if (image != null)
                {
                    image.Dispose();
                }
            }
            _images.Clear();
        }

        #endregion
    }
}
