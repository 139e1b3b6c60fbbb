/*
 * Edits one LuckyItem in a dialog. Load builds the lists of item images, preset counts, goal music
 * and draw rules, the first two from folders under the startup path, then copies the item into the
 * controls. Save checks the code and count before writing the controls back into that same item
 * object. The import and delete buttons change files in those folders and rebuild the lists, so
 * the choices follow what is on disk. The rule combo decides which of three overlapping panels is
 * shown, and update_musics and the rule binding both read item, so Load assigns it first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.CommonLib.UI.WinForm;
using Obremex.CommonLib.Model;
using System.IO;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.Media;
using Path = Obremex.CommonLib.IO.Path;
using File = System.IO.File;

namespace Obremex.LuckyDraw
{
    public partial class LuckyItemEditForm : Form
    {
        public LuckyItemEditForm()
        {
            // Defaults to closing on save; a caller can set it false after construction to keep
            // the dialog open while saves are applied.
            SaveAndClose = true;
            InitializeComponent();
        }

        /// <summary>
        /// The item is edited in place: save writes into this object, so a caller that passed its
        /// own item sees the changes even before the dialog closes; Load replaces a null with a new
        /// item.
        /// </summary>
        public LuckyItem item{get;set;}

        public bool SaveAndClose { get; set; }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Load always leaves item set, so this only matters for a save made without Load
            // having run.
            if (item == null)
            {
                item = new LuckyItem();
            }
            // Codes must be unique in the current schema; the entry equal to the edited item is
            // skipped so resaving with its own code passes. Example: A01 and A02 exist, editing
            // A02 and typing " A01 " trims to A01 and is refused.
            foreach (LuckyItem li in SchemaManager.CurrentSchema.LuckyItems)
            {
                if (li.Equals(item))//是当前编辑的序列项，
                { 
                }
                else 
                { 
                    // The entered text is trimmed here and stored trimmed below, so codes compare
                    // without surrounding spaces.
                    if (tbxNumber.Text.Trim() == li.Number)
                    {
                        MessageBox.Show("奖项编码不能重复");
                        return;
                    }
                }
            }
            // The count box accepts typed text, so anything that is not an integer is refused
            // before any field is written.
            int luckyCount;
            if (!int.TryParse(cbxLuckyCount.Text, out luckyCount))
            {
                MessageBox.Show("奖项数量必须是整数");
                return;
            }
            
            // Every check has passed by now, so a refused save leaves the item untouched.
            item.Number = tbxNumber.Text.Trim();
            item.Name = tbxName.Text;
            item.LuckyCount = luckyCount;
            // Choosing 无 gives an empty value, which clears the stored image name; having no
            // selection at all keeps the old name.
            if (cbxImage.SelectedValue != null)
            {
                item.Image.Name = cbxImage.SelectedValue.ToString();
            }
            // All three rule fields are stored whichever rule is chosen, so switching rule does
            // not lose the others' data.
            item.SchemaIndex = tbxIndex.Text;
            item.SchemaInput = tbxInput.Text;
            item.SchemaTime = dtSchema.Value;
            item.Schema = cbxSchema.SelectedValue.ToString();
            // As with the image, a stored track that is no longer in the Goal folder leaves no
            // selection and keeps its name; "无" clears it.
            if (cbxGoalMusic.SelectedValue != null)
            {
                item.GoalMusic.Name = cbxGoalMusic.SelectedValue.ToString();
            }
     
            // Setting DialogResult on a modal dialog closes it; with SaveAndClose false the dialog
            // stays open and the changes already sit in item.
            if (SaveAndClose)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void LuckyItemEditForm_Load(object sender, EventArgs e)
        {
           
            //图片素材
            update_images();

            //数量
            List<Dictionary> ldCount = new List<Dictionary>();
            
            // Preset counts only; the count box is not a drop-down list, so any typed integer is
            // still accepted on save, for example 7.
            foreach (int number in new []{1,2,3,4,5,10,15,20,30,50,100})
            {
                ldCount.Add(new Dictionary() { Name = number.ToString(), Value = number.ToString() });
            }
            cbxLuckyCount.DataSource = ldCount;
            cbxLuckyCount.ValueMember = "Value";
            cbxLuckyCount.DisplayMember = "Name";

            if (item != null)
            {
                tbxNumber.Text = item.Number;
                tbxName.Text = item.Name;
                cbxLuckyCount.Text = item.LuckyCount.ToString();
                // An empty name skips the lookup, leaving the first entry, 无, selected.
                if (!string.IsNullOrEmpty(item.Image.Name))
                {
                    cbxImage.SelectedValue = item.Image.Name;
                }

                // The preview is loaded here as well as from the selection handler, so it appears
                // for whatever entry ends up selected.
                if (cbxImage.SelectedValue != null)
                { 
                    loadPreview(cbxImage.SelectedValue.ToString());
                }

                // A zero cell count is raised to 1 on the item itself during load, so it sticks
                // even if the dialog is cancelled.
                if (item.CellCount == 0) { item.CellCount = 1; }
                
            }
            else
            {
                // A new item starts with a count of 1, the first preset.
                this.cbxLuckyCount.Text = "1";
                item = new LuckyItem();
            }

            #region  中奖音乐

            // Must run after item is set, because the music binding falls back to
            // item.GoalMusic.Name.
            update_musics();

            #endregion

            // Display text paired with the value kept in item.Schema; updateSchema switches on
            // these values.
            List<Obremex.CommonLib.Model.Dictionary> ldSchema = new List<Dictionary>();
            ldSchema.Add(new Dictionary() { Name = "按奖项分布概率", Value = "None" });
            ldSchema.Add(new Dictionary() { Name = "在指定时间以后按概率", Value = "TimeAfter" });  
            ldSchema.Add(new Dictionary() { Name = "按指定序号(基础版不支持)", Value = "Index" });
            ldSchema.Add(new Dictionary() { Name = "按内定键(基础版不支持)", Value = "PressAfter" });
            ldSchema.Add(new Dictionary() { Name = "含指定信息(基础版不支持)", Value = "Input" });
            Obremex.CommonLib.UI.WinForm.UIHelper.BindDictionaryComboBox(cbxSchema, ldSchema, cbxSchema_SelectedIndexChanged, item.Schema);
            // Called directly once so the panels match the initial rule even if binding raised no
            // change.
            updateSchema();

        }

        private void updateSchema()
        {
            // Each call copies the stored rule data back into all three panels, so text typed
            // there and not yet saved is replaced when the rule is switched.
            tbxIndex.Text = item.SchemaIndex;
            // An item that never stored a time has the default DateTime in year 1, which
            // DateTimePicker rejects, so the picker keeps its own value.
            if (item.SchemaTime.Year > 1970)
            {
                dtSchema.Value = item.SchemaTime;
            }
            tbxInput.Text = item.SchemaInput;
          
            
            // The panels sit almost on top of each other, so at most one is made visible; None,
            // PressAfter, no selection and any unknown value hide all three.
            switch (Convert.ToString(cbxSchema.SelectedValue))
            {
                case "Index":
                    this.panelIndex.Visible = true;
                    this.panelTime.Visible = false;
                    this.panelInput.Visible = false;
                    break;
                case "TimeAfter":
                    this.panelIndex.Visible = false;
                    this.panelTime.Visible = true;
                    this.panelInput.Visible = false;
                    break;
                case "PressAfter":
                    this.panelIndex.Visible = false;
                    this.panelTime.Visible = false;
                    this.panelInput.Visible = false;  
                    break;
                case "Input":
                    this.panelIndex.Visible = false;
                    this.panelTime.Visible = false;
                    this.panelInput.Visible = true;  
                    break;
                default:
                    this.panelIndex.Visible = false;
                    this.panelTime.Visible = false;
                    this.panelInput.Visible = false;  
                    break;
            }
        }

        //图片改变，重新预览
        private void cbxImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxImage.SelectedValue != null)
            { 
                loadPreview(cbxImage.SelectedValue.ToString());
            }
        }

        //载入图片预览
        private void loadPreview(string imageName)
        {
            // An empty name, the 无 entry, leaves the current preview in place.
            if (string.IsNullOrEmpty(imageName))
            {
                return;
            }
            string path=string.Format("{0}\\Schema\\Images\\Items\\{1}",Application.StartupPath, imageName);
            if (File.Exists(path))
            {
                // Loading from bytes in memory keeps the file from being held open, so import can
                // overwrite it and delete can remove it while it is shown.
                this.pbxPreview.Image = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
        }

        #region 标题，关闭
        
        private void btnTitleFont_Click(object sender, EventArgs e)
        {
        }

        private void btnTitleColor_Click(object sender, EventArgs e)
        { 
        }

        #endregion


        #region 奖项占比

        

        private void btnLuckyItemRateFont_Click(object sender, EventArgs e)
        { 
        }

        private void btnLuckyItemRateColor_Click(object sender, EventArgs e)
        { 
        }

        private void cbxLuckyItemRate_CheckedChanged(object sender, EventArgs e)
        { 
        }
        #endregion


        #region 奖项名称


        #endregion

        #region 奖项个数

      

        private void btnLuckyItemFont_Click(object sender, EventArgs e)
        { 
        }

        private void btnLuckyItemColor_Click(object sender, EventArgs e)
        { 
        }

        #endregion

        
        #region 中奖图标

        private void update_images()
        {
            // The first entry is 无 with an empty value, which save and delete treat as no image.
            List<Dictionary> imageDictionaries = new List<Dictionary>();
            imageDictionaries.Add(new Dictionary() { Name = "无", Value = "" });
            DirectoryInfo dir = new DirectoryInfo(string.Format("{0}\\Schema\\Images\\Items\\",Application.StartupPath));
            // Every file in the folder is listed, whatever its type.
            foreach (FileInfo file in dir.GetFiles())
            {
                string fileName = Path.getFullFileName(file.Name);
                imageDictionaries.Add(new Dictionary() { Name = fileName, Value = fileName });
            }
            // Rebinding replaces the whole list, so imports and deletions show at once.
            this.cbxImage.DataSource = imageDictionaries;
            this.cbxImage.ValueMember = "Value";
            this.cbxImage.DisplayMember = "Name";
            this.cbxImage.SelectedIndexChanged += new EventHandler(cbxImage_SelectedIndexChanged);
        }

        private void btnImportImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfileDialog = new OpenFileDialog();
            openfileDialog.Filter = "图片文件|*.png;*.jpg;*.gif";
            if (openfileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = Path.getFullFileName( openfileDialog.FileName);
                string targetPath = string.Format("{0}\\Schema\\Images\\Items\\{1}",Application.StartupPath, fileName);
                // Overwrites a file of the same name, so reimporting replaces the picture for
                // every item that uses that name.
                File.Copy(openfileDialog.FileName, targetPath, true);
                update_images();
            }
        }

        private void btnDeleteImage_Click(object sender, EventArgs e)
        {
            // Nothing to delete when nothing or 无 is selected.
            if (this.cbxImage.SelectedValue == null || string.IsNullOrEmpty(this.cbxImage.SelectedValue.ToString()))
            {
                return;
            }
            string oldFileName = string.Format("{0}\\Schema\\Images\\Items\\{1}", Application.StartupPath, this.cbxImage.SelectedValue.ToString());
            // Only the file is removed; other items that store this name keep it even though the
            // file is gone.
            File.Delete(oldFileName);
            update_images();
        }

        #endregion
        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void tbxRowSpace_TextChanged(object sender, EventArgs e)
        { 
        }

        private void cbxLuckyCount_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void cbxGroupCount_TextChanged(object sender, EventArgs e)
        { 
        }

        private void rbPicture_CheckedChanged(object sender, EventArgs e)
        { 
        }


        private void cbxImage_SelectedIndexChanged_1(object sender, EventArgs e)
        { 
        }

        private void cbxIsShowName_CheckedChanged(object sender, EventArgs e)
        { 
        }
        
        #region 中奖音乐

        private void update_musics()
        {
            List<Obremex.CommonLib.Model.Dictionary> ldGoalMusic = new List<Dictionary>();
            // Same 无 first entry as the image list, and saving it clears the track name.
            ldGoalMusic.Add(new Dictionary() { Name = "无", Value = "" });
            DirectoryInfo dir = new DirectoryInfo(string.Format( "{0}\\Schema\\Music\\Goal\\",Application.StartupPath));
            foreach (FileInfo file in dir.GetFiles())
            {
                string fileName = Path.getFullFileName(file.Name);
                ldGoalMusic.Add(new Dictionary() { Name = fileName, Value = fileName });
            }


            // Keeps the current selection across a rebuild after import, using the item's stored
            // track only when nothing is selected yet, as on first load.
            Obremex.CommonLib.UI.WinForm.UIHelper.BindDictionaryComboBox(cbxGoalMusic, ldGoalMusic, cbxGoalMusic_SelectedIndexChanged, Convert.ToString(cbxGoalMusic.SelectedValue ?? item.GoalMusic.Name));
        }

        //播放中奖音乐
        private void cbxGoalMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is only played here; save writes it into the item, so a cancel keeps the
            // old one. Choosing "无" plays nothing.
            string fileName = cbxGoalMusic.SelectedValue.ToString();
            if (!string.IsNullOrEmpty(fileName))
            {
                string path = string.Format("{0}\\Schema\\Music\\Goal\\{1}",Application.StartupPath, fileName);
                Mp3Manager.Instance.Play(path, false);
            }
        }
        #endregion

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfileDialog = new OpenFileDialog();
            openfileDialog.Filter = "音乐文件|*.mp3";
            if (openfileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = Path.getFullFileName(openfileDialog.FileName);
                string targetPath = string.Format("{0}\\Schema\\Music\\Goal\\{1}", Application.StartupPath, fileName);
                // Same overwrite rule as images; update_musics then keeps the current choice.
                File.Copy(openfileDialog.FileName, targetPath, true);
                update_musics();
            }
        }

        private void cbxSchema_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the music, the rule is written into the item only on save; here it just picks
            // the panel.
            updateSchema();
        }
    }
}
