namespace JalvoRia.VBReport.Design
{
	partial class SelectSheetDialog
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
			this.labelSheet = new System.Windows.Forms.Label();
			this.comboBoxSheet = new System.Windows.Forms.ComboBox();
			this.checkBoxVarName = new System.Windows.Forms.CheckBox();
			this.checkBoxCellName = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelSheet
			// 
			this.labelSheet.AutoSize = true;
			this.labelSheet.Location = new System.Drawing.Point(20, 23);
			this.labelSheet.Name = "labelSheet";
			this.labelSheet.Size = new System.Drawing.Size(60, 12);
			this.labelSheet.TabIndex = 0;
			this.labelSheet.Text = "シート名(&S)";
			// 
			// comboBoxSheet
			// 
			this.comboBoxSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSheet.FormattingEnabled = true;
			this.comboBoxSheet.Location = new System.Drawing.Point(100, 20);
			this.comboBoxSheet.Name = "comboBoxSheet";
			this.comboBoxSheet.Size = new System.Drawing.Size(180, 20);
			this.comboBoxSheet.TabIndex = 1;
			// 
			// checkBoxVarName
			// 
			this.checkBoxVarName.AutoSize = true;
			this.checkBoxVarName.Location = new System.Drawing.Point(22, 56);
			this.checkBoxVarName.Name = "checkBoxVarName";
			this.checkBoxVarName.Size = new System.Drawing.Size(200, 16);
			this.checkBoxVarName.TabIndex = 2;
			this.checkBoxVarName.Text = "変数名のセルを項目に追加する(&V)";
			// 
			// checkBoxCellName
			// 
			this.checkBoxCellName.AutoSize = true;
			this.checkBoxCellName.Location = new System.Drawing.Point(22, 80);
			this.checkBoxCellName.Name = "checkBoxCellName";
			this.checkBoxCellName.Size = new System.Drawing.Size(200, 16);
			this.checkBoxCellName.TabIndex = 3;
			this.checkBoxCellName.Text = "セル名を項目に追加する(&N)";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(98, 112);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(88, 29);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK(&O)";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(192, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 29);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "キャンセル(&C)";
			// 
			// SelectSheetDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(300, 154);
			this.Controls.Add(this.labelSheet);
			this.Controls.Add(this.comboBoxSheet);
			this.Controls.Add(this.checkBoxVarName);
			this.Controls.Add(this.checkBoxCellName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectSheetDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "シートの選択";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label labelSheet;
		private System.Windows.Forms.ComboBox comboBoxSheet;
		private System.Windows.Forms.CheckBox checkBoxVarName;
		private System.Windows.Forms.CheckBox checkBoxCellName;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
