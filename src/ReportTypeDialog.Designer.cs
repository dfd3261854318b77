namespace JalvoRia.VBReport.Design
{
	partial class ReportTypeDialog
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

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.radioButtonPage = new System.Windows.Forms.RadioButton();
			this.radioButtonSection = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radioButtonPage
			// 
			this.radioButtonPage.AutoSize = true;
			this.radioButtonPage.Checked = true;
			this.radioButtonPage.Location = new System.Drawing.Point(24, 20);
			this.radioButtonPage.Name = "radioButtonPage";
			this.radioButtonPage.Size = new System.Drawing.Size(120, 16);
			this.radioButtonPage.TabIndex = 0;
			this.radioButtonPage.TabStop = true;
			this.radioButtonPage.Text = "ページ レポート(&P)";
			// 
			// radioButtonSection
			// 
			this.radioButtonSection.AutoSize = true;
			this.radioButtonSection.Location = new System.Drawing.Point(24, 46);
			this.radioButtonSection.Name = "radioButtonSection";
			this.radioButtonSection.Size = new System.Drawing.Size(130, 16);
			this.radioButtonSection.TabIndex = 1;
			this.radioButtonSection.Text = "セクション レポート(&S)";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(62, 80);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 29);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK(&O)";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(156, 80);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 29);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "キャンセル(&C)";
			// 
			// ReportTypeDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(260, 122);
			this.Controls.Add(this.radioButtonPage);
			this.Controls.Add(this.radioButtonSection);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportTypeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "帳票の種類";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton radioButtonPage;
		private System.Windows.Forms.RadioButton radioButtonSection;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
