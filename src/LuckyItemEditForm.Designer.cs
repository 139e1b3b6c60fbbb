namespace Obremex.LuckyDraw
{
    partial class LuckyItemEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.pbxPreview = new System.Windows.Forms.PictureBox();
            this.cbxImage = new System.Windows.Forms.ComboBox();
            this.btnImportImage = new System.Windows.Forms.Button();
            this.btnDeleteImage = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxLuckyCount = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxGoalMusic = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxSchema = new System.Windows.Forms.ComboBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.panelIndex = new System.Windows.Forms.Panel();
            this.tbxIndex = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelTime = new System.Windows.Forms.Panel();
            this.dtSchema = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.panelInput = new System.Windows.Forms.Panel();
            this.tbxInput = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPreview)).BeginInit();
            this.panelIndex.SuspendLayout();
            this.panelTime.SuspendLayout();
            this.panelInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(275, 198);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "应用";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(356, 198);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "奖品图片：";
            // 
            // pbxPreview
            // 
            this.pbxPreview.Location = new System.Drawing.Point(83, 111);
            this.pbxPreview.Name = "pbxPreview";
            this.pbxPreview.Size = new System.Drawing.Size(128, 120);
            this.pbxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxPreview.TabIndex = 4;
            this.pbxPreview.TabStop = false;
            // 
            // cbxImage
            // 
            this.cbxImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxImage.FormattingEnabled = true;
            this.cbxImage.Location = new System.Drawing.Point(83, 62);
            this.cbxImage.Name = "cbxImage";
            this.cbxImage.Size = new System.Drawing.Size(128, 20);
            this.cbxImage.TabIndex = 3;
            this.cbxImage.SelectedIndexChanged += new System.EventHandler(this.cbxImage_SelectedIndexChanged_1);
            // 
            // btnImportImage
            // 
            this.btnImportImage.Location = new System.Drawing.Point(157, 85);
            this.btnImportImage.Name = "btnImportImage";
            this.btnImportImage.Size = new System.Drawing.Size(54, 23);
            this.btnImportImage.TabIndex = 0;
            this.btnImportImage.Text = "导入";
            this.btnImportImage.UseVisualStyleBackColor = true;
            this.btnImportImage.Click += new System.EventHandler(this.btnImportImage_Click);
            // 
            // btnDeleteImage
            // 
            this.btnDeleteImage.Location = new System.Drawing.Point(83, 84);
            this.btnDeleteImage.Name = "btnDeleteImage";
            this.btnDeleteImage.Size = new System.Drawing.Size(54, 23);
            this.btnDeleteImage.TabIndex = 0;
            this.btnDeleteImage.Text = "删除";
            this.btnDeleteImage.UseVisualStyleBackColor = true;
            this.btnDeleteImage.Click += new System.EventHandler(this.btnDeleteImage_Click);
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(281, 6);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(150, 21);
            this.tbxName.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "奖项编码：";
            // 
            // cbxLuckyCount
            // 
            this.cbxLuckyCount.FormattingEnabled = true;
            this.cbxLuckyCount.Location = new System.Drawing.Point(83, 33);
            this.cbxLuckyCount.Name = "cbxLuckyCount";
            this.cbxLuckyCount.Size = new System.Drawing.Size(61, 20);
            this.cbxLuckyCount.TabIndex = 22;
            this.cbxLuckyCount.TextChanged += new System.EventHandler(this.cbxLuckyCount_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(218, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "奖品名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(150, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "个";
            // 
            // tbxNumber
            // 
            this.tbxNumber.Location = new System.Drawing.Point(82, 5);
            this.tbxNumber.Name = "tbxNumber";
            this.tbxNumber.Size = new System.Drawing.Size(128, 21);
            this.tbxNumber.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "奖项数量：";
            // 
            // cbxGoalMusic
            // 
            this.cbxGoalMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGoalMusic.FormattingEnabled = true;
            this.cbxGoalMusic.Location = new System.Drawing.Point(281, 36);
            this.cbxGoalMusic.Name = "cbxGoalMusic";
            this.cbxGoalMusic.Size = new System.Drawing.Size(108, 20);
            this.cbxGoalMusic.TabIndex = 42;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(218, 38);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 12);
            this.label23.TabIndex = 41;
            this.label23.Text = "中奖音乐：";
            this.label23.Click += new System.EventHandler(this.label23_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 86);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "(png效果好)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(218, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 41;
            this.label4.Text = "中奖方案：";
            this.label4.Click += new System.EventHandler(this.label23_Click);
            // 
            // cbxSchema
            // 
            this.cbxSchema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSchema.FormattingEnabled = true;
            this.cbxSchema.Location = new System.Drawing.Point(281, 63);
            this.cbxSchema.Name = "cbxSchema";
            this.cbxSchema.Size = new System.Drawing.Size(150, 20);
            this.cbxSchema.TabIndex = 42;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(395, 35);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(38, 23);
            this.btnImport.TabIndex = 43;
            this.btnImport.Text = "导入";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // panelIndex
            // 
            this.panelIndex.Controls.Add(this.tbxIndex);
            this.panelIndex.Controls.Add(this.label10);
            this.panelIndex.Controls.Add(this.label8);
            this.panelIndex.Location = new System.Drawing.Point(220, 92);
            this.panelIndex.Name = "panelIndex";
            this.panelIndex.Size = new System.Drawing.Size(211, 100);
            this.panelIndex.TabIndex = 44;
            // 
            // tbxIndex
            // 
            this.tbxIndex.Location = new System.Drawing.Point(3, 3);
            this.tbxIndex.Multiline = true;
            this.tbxIndex.Name = "tbxIndex";
            this.tbxIndex.Size = new System.Drawing.Size(205, 63);
            this.tbxIndex.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(137, 12);
            this.label10.TabIndex = 41;
            this.label10.Text = "抽奖序号在此之中的出奖";
            this.label10.Click += new System.EventHandler(this.label23_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 12);
            this.label8.TabIndex = 41;
            this.label8.Text = "多个用 , 分隔";
            this.label8.Click += new System.EventHandler(this.label23_Click);
            // 
            // panelTime
            // 
            this.panelTime.Controls.Add(this.dtSchema);
            this.panelTime.Controls.Add(this.label9);
            this.panelTime.Location = new System.Drawing.Point(222, 94);
            this.panelTime.Name = "panelTime";
            this.panelTime.Size = new System.Drawing.Size(211, 100);
            this.panelTime.TabIndex = 44;
            // 
            // dtSchema
            // 
            this.dtSchema.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtSchema.Location = new System.Drawing.Point(11, 15);
            this.dtSchema.Name = "dtSchema";
            this.dtSchema.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dtSchema.ShowUpDown = true;
            this.dtSchema.Size = new System.Drawing.Size(188, 21);
            this.dtSchema.TabIndex = 42;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(9, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(190, 21);
            this.label9.TabIndex = 41;
            this.label9.Text = "只在此时间后按剩余奖项概率出现";
            this.label9.Click += new System.EventHandler(this.label23_Click);
            // 
            // panelInput
            // 
            this.panelInput.Controls.Add(this.tbxInput);
            this.panelInput.Controls.Add(this.label11);
            this.panelInput.Location = new System.Drawing.Point(220, 94);
            this.panelInput.Name = "panelInput";
            this.panelInput.Size = new System.Drawing.Size(211, 100);
            this.panelInput.TabIndex = 44;
            // 
            // tbxInput
            // 
            this.tbxInput.Location = new System.Drawing.Point(3, 3);
            this.tbxInput.Multiline = true;
            this.tbxInput.Name = "tbxInput";
            this.tbxInput.Size = new System.Drawing.Size(205, 63);
            this.tbxInput.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(173, 12);
            this.label11.TabIndex = 41;
            this.label11.Text = "用户输入内容包含此信息即中奖";
            this.label11.Click += new System.EventHandler(this.label23_Click);
            // 
            // LuckyItemEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 233);
            this.Controls.Add(this.panelInput);
            this.Controls.Add(this.panelIndex);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.cbxSchema);
            this.Controls.Add(this.cbxGoalMusic);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.tbxName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxLuckyCount);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxNumber);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pbxPreview);
            this.Controls.Add(this.cbxImage);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDeleteImage);
            this.Controls.Add(this.btnImportImage);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LuckyItemEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "奖项编辑对话框";
            this.Load += new System.EventHandler(this.LuckyItemEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxPreview)).EndInit();
            this.panelIndex.ResumeLayout(false);
            this.panelIndex.PerformLayout();
            this.panelTime.ResumeLayout(false);
            this.panelInput.ResumeLayout(false);
            this.panelInput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pbxPreview;
        private System.Windows.Forms.ComboBox cbxImage;
        private System.Windows.Forms.Button btnImportImage;
        private System.Windows.Forms.Button btnDeleteImage;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.TextBox tbxName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxLuckyCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxGoalMusic;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbxSchema;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Panel panelIndex;
        private System.Windows.Forms.TextBox tbxIndex;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panelTime;
        private System.Windows.Forms.DateTimePicker dtSchema;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelInput;
        private System.Windows.Forms.TextBox tbxInput;
        private System.Windows.Forms.Label label11;
    }
}
