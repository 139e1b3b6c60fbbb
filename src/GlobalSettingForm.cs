using System;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 系统设置: the rows of the setting table as key and value. Saved values go through
    /// BLL.Setting.update_value, so the running program reads them at once.
    /// </summary>
    public partial class GlobalSettingForm : Form
    {
        public GlobalSettingForm()
        {
            InitializeComponent();
        }

        private void GlobalSettingForm_Load(object sender, EventArgs e)
        {
            foreach (Obremex.LuckyDraw.Model.Setting setting in BLL.Setting.get_setting())
            {
                dgvSetting.Rows.Add(setting.Key, setting.Value);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvSetting.Rows)
            {
                // The empty row for adding a setting, or one left without a key, is skipped.
                if (row.IsNewRow || row.Cells[0].Value == null || string.IsNullOrEmpty(row.Cells[0].Value.ToString().Trim()))
                {
                    continue;
                }
                string value = row.Cells[1].Value == null ? "" : row.Cells[1].Value.ToString();
                BLL.Setting.update_value(row.Cells[0].Value.ToString().Trim(), value);
            }
            MessageBox.Show("保存成功");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
