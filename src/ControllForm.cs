using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 控制台: edit or add prizes and save the schema; list, cancel and print the results; open the
    /// system settings.
    /// </summary>
    public partial class ControllForm : Form
    {
        private List<Obremex.LuckyDraw.Model.Goal> goals = new List<Obremex.LuckyDraw.Model.Goal>();

        public ControllForm()
        {
            InitializeComponent();
        }

        private void ControllForm_Load(object sender, EventArgs e)
        {
            update_results();
        }

        private void update_results()
        {
            goals = BLL.Goal.query(Obremex.LuckyDraw.Model.Goal.get_list_status(11));
            lbxResults.Items.Clear();
            foreach (Obremex.LuckyDraw.Model.Goal goal in goals)
            {
                lbxResults.Items.Add(string.Format("第{0}位 {1} 奖品：{2} {3} {4}", goal.Index, goal.Man, goal.LuckyItemName, goal.Time.ToString("yyyy-MM-dd HH:mm:ss"), goal.Status));
            }
        }

        /// <summary>
        /// The wheel is laid out again and the schema written to its own file, so the edit outlives
        /// a restart.
        /// </summary>
        private void save_schema()
        {
            SchemaManager.Instance.AutoLayout();
            SchemaManager.CurrentSchema.SaveToXml(string.Format("{0}\\Schema\\{1}.xml", Application.StartupPath, SchemaManager.CurrentSchema.Name));
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            SelectLuckyItemForm frmSelect = new SelectLuckyItemForm();
            frmSelect.tip = "请选择要编辑的奖项";
            if (frmSelect.ShowDialog(this) != DialogResult.OK || frmSelect.item == null)
            {
                return;
            }
            LuckyItemEditForm frmEdit = new LuckyItemEditForm();
            frmEdit.item = frmSelect.item;
            if (frmEdit.ShowDialog(this) == DialogResult.OK)
            {
                save_schema();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            LuckyItemEditForm frmEdit = new LuckyItemEditForm();
            if (frmEdit.ShowDialog(this) == DialogResult.OK)
            {
                SchemaManager.CurrentSchema.LuckyItems.Add(frmEdit.item);
                save_schema();
            }
        }

        private void btnCancelResult_Click(object sender, EventArgs e)
        {
            if (lbxResults.SelectedIndex < 0)
            {
                return;
            }
            Obremex.LuckyDraw.Model.Goal goal = goals[lbxResults.SelectedIndex];
            if (BLL.Goal.cancel(goal))
            {
                SchemaManager.Instance.CancelResult(goal);
            }
            update_results();
        }

        /// <summary>
        /// Queues the whole list on the print thread in the full-list layout.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintEntity entity = new PrintEntity();
            entity.goals = new List<LuckyResult>();
            foreach (Obremex.LuckyDraw.Model.Goal goal in goals)
            {
                entity.goals.Add(new LuckyResult()
                {
                    index = goal.Index,
                    LuckyName = string.Format("{0} {1}", goal.Man, goal.LuckyItemName),
                    Key = goal.Key,
                    dtGenerate = goal.Time,
                    isDelete = goal.Status == GoalStatus.Cancel
                });
            }
            PrintManager.Instance.isManual = true;
            PrintManager.Instance.caches.Enqueue(DateTime.Now.Ticks.ToString(), entity);
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            new GlobalSettingForm().ShowDialog(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
