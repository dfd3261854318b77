namespace JalvoRia.VBReport.Design
{
	partial class SectionTypeDialog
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
			this.radioButtonHeader = new System.Windows.Forms.RadioButton();
			this.radioButtonDetail = new System.Windows.Forms.RadioButton();
			this.radioButtonFooter = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radioButtonHeader
			// 
			this.radioButtonHeader.AutoSize = true;
			this.radioButtonHeader.Checked = true;
			this.radioButtonHeader.Location = new System.Drawing.Point(24, 20);
			this.radioButtonHeader.Name = "radioButtonHeader";
			this.radioButtonHeader.Size = new System.Drawing.Size(120, 16);
			this.radioButtonHeader.TabIndex = 0;
			this.radioButtonHeader.TabStop = true;
			this.radioButtonHeader.Text = "レポートヘッダ(&H)";
			// 
			// radioButtonDetail
			// 
			this.radioButtonDetail.AutoSize = true;
			this.radioButtonDetail.Location = new System.Drawing.Point(24, 46);
			this.radioButtonDetail.Name = "radioButtonDetail";
			this.radioButtonDetail.Size = new System.Drawing.Size(120, 16);
			this.radioButtonDetail.TabIndex = 1;
			this.radioButtonDetail.Text = "明細(&D)";
			// 
			// radioButtonFooter
			// 
			this.radioButtonFooter.AutoSize = true;
			this.radioButtonFooter.Location = new System.Drawing.Point(24, 72);
			this.radioButtonFooter.Name = "radioButtonFooter";
			this.radioButtonFooter.Size = new System.Drawing.Size(120, 16);
			this.radioButtonFooter.TabIndex = 2;
			this.radioButtonFooter.Text = "レポートフッタ(&F)";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(62, 106);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 29);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK(&O)";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(156, 106);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 29);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "キャンセル(&C)";
			// 
			// SectionTypeDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(260, 148);
			this.Controls.Add(this.radioButtonHeader);
			this.Controls.Add(this.radioButtonDetail);
			this.Controls.Add(this.radioButtonFooter);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SectionTypeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "セクションの種類";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton radioButtonHeader;
		private System.Windows.Forms.RadioButton radioButtonDetail;
		private System.Windows.Forms.RadioButton radioButtonFooter;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
