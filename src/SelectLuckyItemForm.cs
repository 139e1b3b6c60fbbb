/*
 * Shows a dialog that lists the current schema's prize items in a drop-down and returns the one
 * picked. Each label is built from the item's number, name and count in the same format on load
 * and on confirm. On confirm the chosen label is matched back to a scene's item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;
using Obremex.LuckyDraw.Schema;
using Obremex.LuckyDraw;
using Obremex.LuckyDraw.BLL;
using Obremex.CommonLib.Model;
namespace Obremex.LuckyDraw
{
    public partial class SelectLuckyItemForm : Form
    {
        public SelectLuckyItemForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A caller may fill this before showing the form; Load only builds it from the schema when
        /// it is empty.
        /// </summary>
        public List<Dictionary> listLuckyItems = new List<Dictionary>();
        public int select_index = 0;
        public LuckyItem item { get; set; }
        public String tip { get; set; }
        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (LuckyScene luckyScene in SchemaManager.CurrentSchema.LuckyScenes)
            {
                var luckyItemName = string.Format("{0} {1} 奖项{2}个", luckyScene.item.Number, luckyScene.item.Name, luckyScene.item.LuckyCount);
                // Matches on the label text, so the first scene whose label matches wins. If no
                // label matches, as with a caller-filled list in another format, item keeps its
                // previous value.
                if (cbxLuckyItem.SelectedValue.ToString() == luckyItemName)
                {
                    this.item = luckyScene.item;
                    break;
                }
            }
            select_index = cbxLuckyItem.SelectedIndex;
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way makes ShowDialog return Cancel.
            this.Close();
        }

        private void SelectLuckyItemForm_Load(object sender, EventArgs e)
        {
            this.lblTip.Text = this.tip;
            if (this.listLuckyItems.Count == 0)
            {
                foreach (LuckyScene luckyScene in SchemaManager.CurrentSchema.LuckyScenes)
                {
                    var luckyItemName = string.Format("{0} {1} 奖项{2}个", luckyScene.item.Number, luckyScene.item.Name, luckyScene.item.LuckyCount);
                    listLuckyItems.Add(new Dictionary()
                    {
                        Name = luckyItemName,
                        Value = luckyItemName
                    });
                }
            }
            // Name and Value hold the same label, so the shown text is also the value compared in
            // btnSave_Click.
            this.cbxLuckyItem.DataSource = listLuckyItems;
            this.cbxLuckyItem.ValueMember = "Value";
            this.cbxLuckyItem.DisplayMember = "Name";
        }
    }
}
