/*
 * Shows a modal Windows Forms dialog that collects settings for generated spreadsheet code: the
 * target language, the file format, the component and data set names, how the book is opened, and
 * whether it is closed with changes applied. A caller sets the public properties first. The Load
 * handler copies them into the controls, and the OK handler validates the inputs for the chosen
 * open mode and copies them back into the same fields before closing with DialogResult.OK. While
 * the dialog is open, the format radio buttons and the version combo keep each other consistent,
 * and the open-mode combo enables only the inputs that mode uses. SetDesignInfo reads those fields
 * to wrap caller-supplied code between an open statement and a CloseBook call, in VB or C# syntax.
 */
namespace JalvoRia.VBReport.Design
{
    using JalvoRia.VBReport;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Each setting lives in a private field behind a public property, and the controls only show
    /// it: the fields fill the controls on Load, and a valid OK writes all of them back. The event
    /// handlers also update openType, fileType and version while the dialog is open.
    /// </summary>
    public class DesignInfoDialog : Form
    {
        private CheckBox checkBoxCloseInfo;
        private IContainer components = null;
        /// <summary>
        /// Paired with version: xlsx goes with ver2007 or later and xls with ver2003 or earlier, as
        /// CheckVersion and comboBoxVersion_SelectedIndexChanged enforce.
        /// </summary>
        private ExcelFileType fileType = ExcelFileType.xlsx;
        private Button buttonCancel;
        private Button buttonOK;
        private string componentName;
        private ComboBox comboBoxOpenInfo;
        private ComboBox comboBoxVersion;
        /// <summary>
        /// Default counter name shown on Load, replaced by the text box value on OK.
        /// </summary>
        private string counterName = "row";
        private string dataSetName;
        private string embedVariable;
        private string fileName;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label label10;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label labelComponentName;
        private Label labelLanguage;
        private Language language;
        /// <summary>
        /// Default open mode; its integer value is used directly as the selected index of
        /// comboBoxOpenInfo.
        /// </summary>
        private OpenType openType = OpenType.Overlay;
        private RadioButton radioButtonCS;
        private RadioButton radioButtonVB;
        private RadioButton radioButtonXls;
        private RadioButton radioButtonXlsx;
        private TextBox textBoxComponentName;
        private TextBox textBoxCounterName;
        private TextBox textBoxDataSetName;
        private TextBox textBoxEmbedInfo;
        private TextBox textBoxFileName;
        private TextBox textBoxSheetCount;
        private TextBox textBoxTemplateName;
        private string templateName;
        /// <summary>
        /// The enum value is the version combo index plus 2; the default ver2010 matches the
        /// default xlsx format.
        /// </summary>
        private Version version = VBReport.Design.Version.ver2010;
        private Panel panel2;
        private Panel panel1;
        /// <summary>
        /// Chooses the true or false argument of the generated CloseBook call and is mirrored by
        /// checkBoxCloseInfo.
        /// </summary>
        private bool closeBook = true;
        /// <summary>
        /// Shown in the sheet count box and passed as the second argument of the generated
        /// CreateBook call.
        /// </summary>
        private int sheetCount = 3;
        private Button buttonRefTemplate;
        private Button buttonRefFile;

        public DesignInfoDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CancelButton and buttonCancel.DialogResult are both Cancel, so closing here returns
        /// DialogResult.Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The component name is required in every mode, since each generated statement begins
            // with it.
            if (textBoxComponentName.Text.Length == 0)
            {
                MessageBox.Show("コンポーネント名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                openType = (OpenType)comboBoxOpenInfo.SelectedIndex;
                // Each mode checks only the inputs it uses and stops at the first empty one with
                // an error box, leaving the dialog open; for example Embed checks the file name,
                // then the template name, then the embed variable name.
                switch (openType)
                {
                    case OpenType.Create:
                        if (textBoxFileName.Text.Length == 0)
                        {
                            MessageBox.Show("ファイル名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        else if (!int.TryParse(textBoxSheetCount.Text, out _))
                        {
                            MessageBox.Show("シート数を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                    case OpenType.Overlay:
                        if (textBoxFileName.Text.Length == 0)
                        {
                            MessageBox.Show("ファイル名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        else if (textBoxTemplateName.Text.Length == 0)
                        {
                            MessageBox.Show("テンプレート ファイル名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                    case OpenType.Embed:
                        if (textBoxFileName.Text.Length == 0)
                        {
                            MessageBox.Show("ファイル名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        else if (textBoxTemplateName.Text.Length == 0)
                        {
                            MessageBox.Show("テンプレート ファイル名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        else if (textBoxEmbedInfo.Text.Length == 0)
                        {
                            MessageBox.Show("Embed の引数名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                    // OverWrite, Read and any other index need only a file name.
                    default:
                        if (textBoxFileName.Text.Length == 0)
                        {
                            MessageBox.Show("ファイル名を入力してください。", "ExcelCreator 2016", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                }
                // Only the VB button gives VBNet; any other state gives CSharp.
                language = (radioButtonVB.Checked ? Language.VBNet : Language.CSharp);
                fileType = radioButtonXlsx.Checked ? ExcelFileType.xlsx : ExcelFileType.xls;
                componentName = textBoxComponentName.Text;
                dataSetName = textBoxDataSetName.Text;
                counterName = textBoxCounterName.Text;
                openType = (OpenType)comboBoxOpenInfo.SelectedIndex;
                // Reverses the mapping in Load and CheckVersion, which subtract 2: combo index 0,
                // listed as ver2003, becomes enum value 2.
                version = (Version)(comboBoxVersion.SelectedIndex + 2);
                // Create has checked the count above. The other modes do not use it, and text that
                // is not a number gives 0.
                int.TryParse(textBoxSheetCount.Text, out sheetCount);
                fileName = textBoxFileName.Text;
                templateName = textBoxTemplateName.Text;
                embedVariable = textBoxEmbedInfo.Text;
                closeBook = checkBoxCloseInfo.Checked;
                // buttonOK has no DialogResult: the dialog closes with OK only here, after every check.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Opens a file picker seeded from the file name text, and writes the chosen path back only
        /// when the user confirms.
        /// </summary>
        private void buttonRefFile_Click(object sender, EventArgs e)
        {
            string fileName = textBoxFileName.Text;
            OpenFileDialog dialog = new OpenFileDialog();
            // A backslash that is present and not the last character marks the text as a full
            // path, so C:\work\out.xlsx preselects that file; text ending in a backslash, such as
            // C:\work\, or text with no backslash at all is used as the starting folder instead.
            if ((fileName.LastIndexOf(@"\") != -1) && (fileName.LastIndexOf(@"\") < (fileName.Length - 1)))
            {
                dialog.FileName = fileName;
            }
            else
            {
                dialog.FileName = "";
                dialog.InitialDirectory = fileName;
            }
            dialog.Filter = "Excel ファイル (*.xlsx;*.xls)|*.xlsx;*.xls";
            dialog.Title = "Excel ファイルを選択";
            dialog.RestoreDirectory = true;
            // Only existing files can be chosen, so a new output file name has to be typed into
            // the box rather than picked here.
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxFileName.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Same path handling as buttonRefFile_Click, applied to the template name box.
        /// </summary>
        private void buttonRefTemplate_Click(object sender, EventArgs e)
        {
            string fileName = textBoxTemplateName.Text;
            OpenFileDialog dialog = new OpenFileDialog();
            if ((fileName.LastIndexOf(@"\") != -1) && (fileName.LastIndexOf(@"\") < (fileName.Length - 1)))
            {
                dialog.FileName = fileName;
            }
            else
            {
                dialog.FileName = "";
                dialog.InitialDirectory = fileName;
            }
            dialog.Filter = "Excel ファイル (*.xlsx;*.xls)|*.xlsx;*.xls";
            dialog.Title = "テンプレート ファイルを選択";
            dialog.RestoreDirectory = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxTemplateName.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Called by both format radio buttons, this moves the version into the chosen format's
        /// range: choosing xlsx while ver2003 is selected moves to ver2010, and choosing xls while
        /// ver2007 or later is selected moves to ver2003.
        /// </summary>
        private void CheckVersion()
        {
            if (radioButtonXlsx.Checked)
            {
                // fileType is updated before the combo index, because setting the index re-enters
                // comboBoxVersion_SelectedIndexChanged; with the format already current, neither
                // of that handler's branches fires.
                fileType = ExcelFileType.xlsx;
                if (version <= Version.ver2003)
                {
                    version = Version.ver2010;
                    comboBoxVersion.SelectedIndex = ((int)version) - 2;
                }
            }
            else
            {
                fileType = ExcelFileType.xls;
                if (version >= Version.ver2007)
                {
                    version = Version.ver2003;
                    comboBoxVersion.SelectedIndex = ((int)version) - 2;
                }
            }
        }

        /// <summary>
        /// Enables the version and sheet count only for Create, the template name for Overlay and
        /// Embed, the template browse button for Overlay, and the embed variable for Embed. The
        /// file name box and its button stay enabled in every mode.
        /// </summary>
        private void comboBoxOpenInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            openType = (OpenType)comboBoxOpenInfo.SelectedIndex;
            switch (openType)
            {
                case OpenType.Create:
                    comboBoxVersion.Enabled = true;
                    textBoxSheetCount.Enabled = true;
                    textBoxFileName.Enabled = true;
                    buttonRefFile.Enabled = true;
                    textBoxTemplateName.Enabled = false;
                    buttonRefTemplate.Enabled = false;
                    textBoxEmbedInfo.Enabled = false;
                    return;

                case OpenType.Overlay:
                    comboBoxVersion.Enabled = false;
                    textBoxSheetCount.Enabled = false;
                    textBoxFileName.Enabled = true;
                    buttonRefFile.Enabled = true;
                    textBoxTemplateName.Enabled = true;
                    buttonRefTemplate.Enabled = true;
                    textBoxEmbedInfo.Enabled = false;
                    return;

                case OpenType.Embed:
                    comboBoxVersion.Enabled = false;
                    textBoxSheetCount.Enabled = false;
                    textBoxFileName.Enabled = true;
                    buttonRefFile.Enabled = true;
                    textBoxTemplateName.Enabled = true;
                    buttonRefTemplate.Enabled = false;
                    textBoxEmbedInfo.Enabled = true;
                    return;
            }
            // Reached by OverWrite, Read or any other index, since each listed case returns; only
            // the file name inputs stay enabled.
            comboBoxVersion.Enabled = false;
            textBoxSheetCount.Enabled = false;
            textBoxFileName.Enabled = true;
            buttonRefFile.Enabled = true;
            textBoxTemplateName.Enabled = false;
            buttonRefTemplate.Enabled = false;
            textBoxEmbedInfo.Enabled = false;
        }

        /// <summary>
        /// Picking ver2003 or earlier while xlsx is set checks the xls button, and picking ver2007
        /// or later while xls is set checks the xlsx button. Checking a button also runs
        /// CheckVersion, which then finds the pair already matched.
        /// </summary>
        private void comboBoxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            version = (Version)(comboBoxVersion.SelectedIndex + 2);
            if ((version <= Version.ver2003) && (fileType == ExcelFileType.xlsx))
            {
                radioButtonXls.Checked = true;
                fileType = ExcelFileType.xls;
            }
            if ((version >= Version.ver2007) && (fileType == ExcelFileType.xls))
            {
                radioButtonXlsx.Checked = true;
                fileType = ExcelFileType.xlsx;
            }
        }

        /// <summary>
        /// The radio buttons are set first, and checking xls runs CheckVersion, so a stored xls
        /// format with ver2007 or later becomes ver2003 before the version combo is filled. In the
        /// other direction, a stored xlsx with ver2003 turns into xls when the version combo index
        /// is set.
        /// </summary>
        private void DesignInfoDialog_Load(object sender, EventArgs e)
        {
            if (language == Language.VBNet)
            {
                radioButtonVB.Checked = true;
            }
            else
            {
                radioButtonCS.Checked = true;
            }
            if (fileType == ExcelFileType.xlsx)
            {
                radioButtonXlsx.Checked = true;
            }
            else
            {
                radioButtonXls.Checked = true;
            }
            // These overwrite the designer's sample text; a null field gives an empty box, which
            // OK then rejects for the component name.
            textBoxComponentName.Text = componentName;
            textBoxDataSetName.Text = dataSetName;
            textBoxCounterName.Text = counterName;
            // Setting the index raises comboBoxOpenInfo_SelectedIndexChanged, which sets the
            // enabled states.
            comboBoxOpenInfo.SelectedIndex = (int)openType;
            comboBoxVersion.SelectedIndex = ((int)version) - 2;
            // The sheet count is shown even when the current mode keeps that box disabled.
            textBoxSheetCount.Text = sheetCount.ToString();
            textBoxFileName.Text = fileName;
            textBoxTemplateName.Text = templateName;
            textBoxEmbedInfo.Text = embedVariable;
            checkBoxCloseInfo.Checked = closeBook;
        }

        /// <summary>
        /// Disposes the designer's component container together with the form when called from
        /// Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the event handlers. radioButtonXlsx is
        /// checked before its CheckedChanged handler is attached, so CheckVersion does not run
        /// here. The open-mode and version combo items must stay in the order of the OpenType and
        /// Version enums, because the handlers convert between indexes and enum values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignInfoDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonXlsx = new System.Windows.Forms.RadioButton();
            this.radioButtonXls = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonVB = new System.Windows.Forms.RadioButton();
            this.radioButtonCS = new System.Windows.Forms.RadioButton();
            this.textBoxCounterName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxDataSetName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxComponentName = new System.Windows.Forms.TextBox();
            this.labelComponentName = new System.Windows.Forms.Label();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonRefTemplate = new System.Windows.Forms.Button();
            this.buttonRefFile = new System.Windows.Forms.Button();
            this.textBoxSheetCount = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxVersion = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxEmbedInfo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxTemplateName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxOpenInfo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxCloseInfo = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(414, 439);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(88, 29);
            this.buttonOK.TabIndex = 32;
            this.buttonOK.Text = "OK(&O)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(508, 439);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 29);
            this.buttonCancel.TabIndex = 33;
            this.buttonCancel.Text = "キャンセル(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Window;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(624, 30);
            this.label2.TabIndex = 0;
            this.label2.Text = "    コードを自動生成してクリップボードに転送します。";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.textBoxCounterName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxDataSetName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxComponentName);
            this.groupBox1.Controls.Add(this.labelComponentName);
            this.groupBox1.Controls.Add(this.labelLanguage);
            this.groupBox1.Location = new System.Drawing.Point(26, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 165);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "全般(&A)";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonXlsx);
            this.panel2.Controls.Add(this.radioButtonXls);
            this.panel2.Location = new System.Drawing.Point(137, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(418, 22);
            this.panel2.TabIndex = 7;
            // 
            // radioButtonXlsx
            // 
            this.radioButtonXlsx.AutoSize = true;
            this.radioButtonXlsx.Checked = true;
            this.radioButtonXlsx.Location = new System.Drawing.Point(3, 3);
            this.radioButtonXlsx.Name = "radioButtonXlsx";
            this.radioButtonXlsx.Size = new System.Drawing.Size(156, 16);
            this.radioButtonXlsx.TabIndex = 8;
            this.radioButtonXlsx.TabStop = true;
            this.radioButtonXlsx.Text = "xlsx 形式(Excel 2007 ～ )";
            this.radioButtonXlsx.UseVisualStyleBackColor = true;
            this.radioButtonXlsx.CheckedChanged += new System.EventHandler(this.radioButtonXlsx_CheckedChanged);
            // 
            // radioButtonXls
            // 
            this.radioButtonXls.AutoSize = true;
            this.radioButtonXls.Location = new System.Drawing.Point(175, 3);
            this.radioButtonXls.Name = "radioButtonXls";
            this.radioButtonXls.Size = new System.Drawing.Size(130, 16);
            this.radioButtonXls.TabIndex = 9;
            this.radioButtonXls.Text = "xls 形式(Excel 2003)";
            this.radioButtonXls.UseVisualStyleBackColor = true;
            this.radioButtonXls.CheckedChanged += new System.EventHandler(this.radioButtonXls_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonVB);
            this.panel1.Controls.Add(this.radioButtonCS);
            this.panel1.Location = new System.Drawing.Point(137, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(418, 22);
            this.panel1.TabIndex = 3;
            // 
            // radioButtonVB
            // 
            this.radioButtonVB.AutoSize = true;
            this.radioButtonVB.Checked = true;
            this.radioButtonVB.Location = new System.Drawing.Point(3, 3);
            this.radioButtonVB.Name = "radioButtonVB";
            this.radioButtonVB.Size = new System.Drawing.Size(55, 16);
            this.radioButtonVB.TabIndex = 4;
            this.radioButtonVB.TabStop = true;
            this.radioButtonVB.Text = "VB(&B)";
            this.radioButtonVB.UseVisualStyleBackColor = true;
            // 
            // radioButtonCS
            // 
            this.radioButtonCS.AutoSize = true;
            this.radioButtonCS.Location = new System.Drawing.Point(87, 2);
            this.radioButtonCS.Name = "radioButtonCS";
            this.radioButtonCS.Size = new System.Drawing.Size(52, 16);
            this.radioButtonCS.TabIndex = 5;
            this.radioButtonCS.Text = "C#(&S)";
            this.radioButtonCS.UseVisualStyleBackColor = true;
            // 
            // textBoxCounterName
            // 
            this.textBoxCounterName.Location = new System.Drawing.Point(137, 134);
            this.textBoxCounterName.Name = "textBoxCounterName";
            this.textBoxCounterName.Size = new System.Drawing.Size(146, 19);
            this.textBoxCounterName.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "カウンタ変数名(&V)";
            // 
            // textBoxDataSetName
            // 
            this.textBoxDataSetName.Location = new System.Drawing.Point(137, 106);
            this.textBoxDataSetName.Name = "textBoxDataSetName";
            this.textBoxDataSetName.Size = new System.Drawing.Size(146, 19);
            this.textBoxDataSetName.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "データセット名(&D)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "ファイル形式(&H)";
            // 
            // textBoxComponentName
            // 
            this.textBoxComponentName.Location = new System.Drawing.Point(137, 76);
            this.textBoxComponentName.Name = "textBoxComponentName";
            this.textBoxComponentName.Size = new System.Drawing.Size(146, 19);
            this.textBoxComponentName.TabIndex = 11;
            this.textBoxComponentName.Text = "コンポーネント名";
            // 
            // labelComponentName
            // 
            this.labelComponentName.AutoSize = true;
            this.labelComponentName.Location = new System.Drawing.Point(19, 79);
            this.labelComponentName.Name = "labelComponentName";
            this.labelComponentName.Size = new System.Drawing.Size(97, 12);
            this.labelComponentName.TabIndex = 10;
            this.labelComponentName.Text = "コンポーネント名(&N)";
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(19, 26);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(67, 12);
            this.labelLanguage.TabIndex = 2;
            this.labelLanguage.Text = "開発言語(&L)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonRefTemplate);
            this.groupBox2.Controls.Add(this.buttonRefFile);
            this.groupBox2.Controls.Add(this.textBoxSheetCount);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.comboBoxVersion);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.textBoxEmbedInfo);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textBoxTemplateName);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.textBoxFileName);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.comboBoxOpenInfo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.checkBoxCloseInfo);
            this.groupBox2.Location = new System.Drawing.Point(26, 230);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(570, 199);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ファイルの作成、オープン、クローズに関する指定(&X)";
            // 
            // buttonRefTemplate
            // 
            this.buttonRefTemplate.Location = new System.Drawing.Point(509, 111);
            this.buttonRefTemplate.Name = "buttonRefTemplate";
            this.buttonRefTemplate.Size = new System.Drawing.Size(46, 23);
            this.buttonRefTemplate.TabIndex = 28;
            this.buttonRefTemplate.Text = "参照...";
            this.buttonRefTemplate.UseVisualStyleBackColor = true;
            this.buttonRefTemplate.Click += new System.EventHandler(this.buttonRefTemplate_Click);
            // 
            // buttonRefFile
            // 
            this.buttonRefFile.Location = new System.Drawing.Point(509, 82);
            this.buttonRefFile.Name = "buttonRefFile";
            this.buttonRefFile.Size = new System.Drawing.Size(46, 23);
            this.buttonRefFile.TabIndex = 25;
            this.buttonRefFile.Text = "参照...";
            this.buttonRefFile.UseVisualStyleBackColor = true;
            this.buttonRefFile.Click += new System.EventHandler(this.buttonRefFile_Click);
            // 
            // textBoxSheetCount
            // 
            this.textBoxSheetCount.Location = new System.Drawing.Point(376, 56);
            this.textBoxSheetCount.Name = "textBoxSheetCount";
            this.textBoxSheetCount.Size = new System.Drawing.Size(127, 19);
            this.textBoxSheetCount.TabIndex = 22;
            this.textBoxSheetCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(310, 59);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 12);
            this.label10.TabIndex = 21;
            this.label10.Text = "シート数(&P)";
            // 
            // comboBoxVersion
            // 
            this.comboBoxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVersion.FormattingEnabled = true;
            this.comboBoxVersion.Items.AddRange(new object[] {
            "ver2003",
            "ver2007",
            "ver2010",
            "ver2013",
            "ver2013S",
            "ver2016",
            "ver2016S"});
            this.comboBoxVersion.Location = new System.Drawing.Point(137, 56);
            this.comboBoxVersion.Name = "comboBoxVersion";
            this.comboBoxVersion.Size = new System.Drawing.Size(146, 20);
            this.comboBoxVersion.TabIndex = 20;
            this.comboBoxVersion.SelectedIndexChanged += new System.EventHandler(this.comboBoxVersion_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 59);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 12);
            this.label9.TabIndex = 19;
            this.label9.Text = "バージョン(&V)";
            // 
            // textBoxEmbedInfo
            // 
            this.textBoxEmbedInfo.Location = new System.Drawing.Point(137, 141);
            this.textBoxEmbedInfo.Name = "textBoxEmbedInfo";
            this.textBoxEmbedInfo.Size = new System.Drawing.Size(146, 19);
            this.textBoxEmbedInfo.TabIndex = 30;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 144);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 12);
            this.label8.TabIndex = 29;
            this.label8.Text = "埋込リソース変数(&E)";
            // 
            // textBoxTemplateName
            // 
            this.textBoxTemplateName.Location = new System.Drawing.Point(137, 113);
            this.textBoxTemplateName.Name = "textBoxTemplateName";
            this.textBoxTemplateName.Size = new System.Drawing.Size(366, 19);
            this.textBoxTemplateName.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 12);
            this.label7.TabIndex = 26;
            this.label7.Text = "テンプレート名(&T)";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(137, 84);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(366, 19);
            this.textBoxFileName.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 12);
            this.label6.TabIndex = 23;
            this.label6.Text = "ファイル名(&F)";
            // 
            // comboBoxOpenInfo
            // 
            this.comboBoxOpenInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOpenInfo.FormattingEnabled = true;
            this.comboBoxOpenInfo.Items.AddRange(new object[] {
            "新規作成",
            "オーバーレイ",
            "オーバーレイ(埋め込み)",
            "上書き",
            "読み取り"});
            this.comboBoxOpenInfo.Location = new System.Drawing.Point(137, 27);
            this.comboBoxOpenInfo.Name = "comboBoxOpenInfo";
            this.comboBoxOpenInfo.Size = new System.Drawing.Size(146, 20);
            this.comboBoxOpenInfo.TabIndex = 18;
            this.comboBoxOpenInfo.SelectedIndexChanged += new System.EventHandler(this.comboBoxOpenInfo_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 30);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 12);
            this.label5.TabIndex = 17;
            this.label5.Text = "ファイル処理(&Z)";
            // 
            // checkBoxCloseInfo
            // 
            this.checkBoxCloseInfo.AutoSize = true;
            this.checkBoxCloseInfo.Location = new System.Drawing.Point(21, 173);
            this.checkBoxCloseInfo.Name = "checkBoxCloseInfo";
            this.checkBoxCloseInfo.Size = new System.Drawing.Size(97, 16);
            this.checkBoxCloseInfo.TabIndex = 31;
            this.checkBoxCloseInfo.Text = "変更を適用(&R)";
            this.checkBoxCloseInfo.UseVisualStyleBackColor = true;
            // 
            // DesignInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(624, 475);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(640, 514);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 514);
            this.Name = "DesignInfoDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "コードの自動生成";
            this.Load += new System.EventHandler(this.DesignInfoDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Both buttons of the pair raise CheckedChanged on a switch, so CheckVersion runs twice
        /// and reads the same checked state each time.
        /// </summary>
        private void radioButtonXls_CheckedChanged(object sender, EventArgs e)
        {
            CheckVersion();
        }

        private void radioButtonXlsx_CheckedChanged(object sender, EventArgs e)
        {
            CheckVersion();
        }

        /// <summary>
        /// Returns one open statement chosen by openType, then sourceCode unchanged, then a
        /// CloseBook call, and for Embed a line closing the resource stream. Each generated line
        /// ends with CRLF, and in C# with a semicolon. For C# with component report1 and Overlay of
        /// C:\out.xlsx from C:\t.xlsx, it gives report1.OpenBook(@"C:\out.xlsx", @"C:\t.xlsx");
        /// then the code, then report1.CloseBook(true);.
        /// </summary>
        public string SetDesignInfo(string sourceCode)
        {
            string code = "";
            string namespacePrefix = "JalvoRia.ExcelCreator.";
            // In C#, paths open as verbatim strings so their backslashes stay literal; VB strings
            // treat a backslash as an ordinary character, so a plain quote is enough there. Both
            // forms close with a plain quote.
            string quote = (language == Language.CSharp) ? "@\"" : "\"";
            string closeArgument;
            switch (openType)
            {
                // Create passes the sheet count and a version enum name whose type is chosen by
                // the version range.
                case OpenType.Create:
                    string versionName = namespacePrefix;
                    // The enum member name is used as written. For example, ver2010 gives
                    // "JalvoRia.ExcelCreator.xlsxVersion.ver2010", and ver2003 gives the
                    // xlsVersion form.
                    if (version >= Version.ver2007)
                    {
                        versionName += string.Format("xlsxVersion.{0}", version);
                    }
                    else
                    {
                        versionName += string.Format("xlsVersion.{0}", version);
                    }
                    code = code + componentName + ".CreateBook(" + quote + fileName + "\", " + sheetCount.ToString() + ", " + versionName + ")";
                    if (language == Language.CSharp)
                    {
                        code += ";";
                    }
                    code += "\r\n";
                    break;

                case OpenType.Overlay:
                    code = code + componentName + ".OpenBook(" + quote + fileName + "\", " + quote + templateName + "\")";
                    if (language == Language.CSharp)
                    {
                        code += ";";
                    }
                    code += "\r\n";
                    break;

                case OpenType.Embed:
                    // An empty variable name falls back to myStream, and the close line below uses
                    // the same rule, so both lines refer to one variable.
                    string streamName = (embedVariable.Length != 0) ? embedVariable : "myStream";
                    if (language == Language.CSharp)
                    {
                        code += "System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();\r\n";
                        // The generated code builds the resource name at run time from the calling
                        // type's namespace, a dot and the template name.
                        code += string.Format("System.IO.Stream {0} = myAssembly.GetManifestResourceStream(this.GetType().Namespace + \".\" + @\"{1}\");\r\n", streamName, templateName);
                    }
                    else
                    {
                        code += "Dim myAssembly As System.Reflection.Assembly = System.Reflection.Assembly.GetExecutingAssembly()\r\n";
                        code += string.Format("Dim {0} As System.IO.Stream = myAssembly.GetManifestResourceStream(Me.GetType().Namespace & \".\" & \"{1}\")\r\n", streamName, templateName);
                    }
                    code = code + componentName + ".OpenBookEmbed(" + quote + fileName + "\", " + streamName + ")";
                    if (language == Language.CSharp)
                    {
                        code += ";";
                    }
                    code += "\r\n";
                    break;

                case OpenType.OverWrite:
                    // OverWrite reuses OpenBook with an empty template argument.
                    code = code + componentName + ".OpenBook(" + quote + fileName + "\", \"\")";
                    if (language == Language.CSharp)
                    {
                        code += ";";
                    }
                    code += "\r\n";
                    break;

                case OpenType.Read:
                    code = code + componentName + ".ReadBook(" + quote + fileName + "\")";
                    if (language == Language.CSharp)
                    {
                        code += ";";
                    }
                    code += "\r\n";
                    break;
            }
            // sourceCode is inserted as is; no indentation is added, and no line ending is added
            // before the close call.
            code += sourceCode;
            // Boolean literals follow each language: True or False for VB, true or false for C#.
            if (language == Language.VBNet)
            {
                closeArgument = closeBook ? "True" : "False";
            }
            else
            {
                closeArgument = closeBook ? "true" : "false";
            }
            code = code + componentName + ".CloseBook(" + closeArgument + ")";
            if (language == Language.CSharp)
            {
                code += ";";
            }
            code += "\r\n";
            // Only Embed opened a stream, so only Embed closes it, and it does so after CloseBook.
            if (openType == OpenType.Embed)
            {
                string closeStreamName = (embedVariable.Length != 0) ? embedVariable : "myStream";
                code = code + closeStreamName + ".Close()";
                if (language == Language.CSharp)
                {
                    code += ";";
                }
                code += "\r\n";
            }
            return code;
        }

        /// <summary>
        /// Read by SetDesignInfo for the CloseBook argument; setting it before the dialog is shown
        /// presets the check box.
        /// </summary>
        public bool CloseBook
        {
            get
            {
                return this.closeBook;
            }
            set
            {
                this.closeBook = value;
            }
        }

        public string CounterName
        {
            get
            {
                return this.counterName;
            }
            set
            {
                this.counterName = value;
            }
        }

        public string DataSetName
        {
            get
            {
                return this.dataSetName;
            }
            set
            {
                this.dataSetName = value;
            }
        }

        /// <summary>
        /// When this is empty, SetDesignInfo uses myStream as the Embed stream variable.
        /// </summary>
        public string EmbedVariableName
        {
            get
            {
                return this.embedVariable;
            }
            set
            {
                this.embedVariable = value;
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public ExcelFileType FileType
        {
            get
            {
                return this.fileType;
            }
            set
            {
                this.fileType = value;
            }
        }

        /// <summary>
        /// Decides the syntax in SetDesignInfo; on Load only VBNet checks the VB button, and any
        /// other value checks C#.
        /// </summary>
        public Language Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        public string ComponentName
        {
            get
            {
                return this.componentName;
            }
            set
            {
                this.componentName = value;
            }
        }

        /// <summary>
        /// Its integer value selects the open-mode combo item on Load and decides which open
        /// statement SetDesignInfo emits.
        /// </summary>
        public OpenType OpenType
        {
            get
            {
                return this.openType;
            }
            set
            {
                this.openType = value;
            }
        }

        /// <summary>
        /// Any int is stored, and CreateBook receives it in the generated text as written.
        /// </summary>
        public int SheetCount
        {
            get
            {
                return this.sheetCount;
            }
            set
            {
                this.sheetCount = value;
            }
        }

        public string TemplateName
        {
            get
            {
                return this.templateName;
            }
            set
            {
                this.templateName = value;
            }
        }

        /// <summary>
        /// Load brings Version and FileType into a matching pair through the radio and combo
        /// handlers, so a mismatched pair set here may come back changed after the dialog runs.
        /// </summary>
        public VBReport.Design.Version Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }
    }
}
