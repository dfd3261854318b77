namespace JalvoRia.VBReport.Design
{
	partial class RepeatTypeDialog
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
			this.radioButtonVertical = new System.Windows.Forms.RadioButton();
			this.radioButtonHorizontal = new System.Windows.Forms.RadioButton();
			this.radioButtonEach = new System.Windows.Forms.RadioButton();
			this.radioButtonVariable = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radioButtonVertical
			// 
			this.radioButtonVertical.AutoSize = true;
			this.radioButtonVertical.Location = new System.Drawing.Point(24, 20);
			this.radioButtonVertical.Name = "radioButtonVertical";
			this.radioButtonVertical.Size = new System.Drawing.Size(140, 16);
			this.radioButtonVertical.TabIndex = 0;
			this.radioButtonVertical.Text = "縦方向に繰返す(&V)";
			// 
			// radioButtonHorizontal
			// 
			this.radioButtonHorizontal.AutoSize = true;
			this.radioButtonHorizontal.Location = new System.Drawing.Point(24, 46);
			this.radioButtonHorizontal.Name = "radioButtonHorizontal";
			this.radioButtonHorizontal.Size = new System.Drawing.Size(140, 16);
			this.radioButtonHorizontal.TabIndex = 1;
			this.radioButtonHorizontal.Text = "横方向に繰返す(&H)";
			// 
			// radioButtonEach
			// 
			this.radioButtonEach.AutoSize = true;
			this.radioButtonEach.Location = new System.Drawing.Point(24, 72);
			this.radioButtonEach.Name = "radioButtonEach";
			this.radioButtonEach.Size = new System.Drawing.Size(140, 16);
			this.radioButtonEach.TabIndex = 2;
			this.radioButtonEach.Text = "セルごとに設定(&E)";
			// 
			// radioButtonVariable
			// 
			this.radioButtonVariable.AutoSize = true;
			this.radioButtonVariable.Location = new System.Drawing.Point(24, 98);
			this.radioButtonVariable.Name = "radioButtonVariable";
			this.radioButtonVariable.Size = new System.Drawing.Size(140, 16);
			this.radioButtonVariable.TabIndex = 3;
			this.radioButtonVariable.Text = "変数指定(&N)";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(62, 132);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 29);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK(&O)";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(156, 132);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 29);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "キャンセル(&C)";
			// 
			// RepeatTypeDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(260, 174);
			this.Controls.Add(this.radioButtonVertical);
			this.Controls.Add(this.radioButtonHorizontal);
			this.Controls.Add(this.radioButtonEach);
			this.Controls.Add(this.radioButtonVariable);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RepeatTypeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "繰返しの種類";
			this.Load += new System.EventHandler(this.RepeatTypeDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton radioButtonVertical;
		private System.Windows.Forms.RadioButton radioButtonHorizontal;
		private System.Windows.Forms.RadioButton radioButtonEach;
		private System.Windows.Forms.RadioButton radioButtonVariable;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
