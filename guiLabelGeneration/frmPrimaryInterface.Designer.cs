namespace guiLabelGeneration
{
    partial class frmPrimaryInterface
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnGenerateLabels = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnPrimaryPathDialog = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFileNameColumn = new System.Windows.Forms.TextBox();
            this.txtPrimaryWorksheet = new System.Windows.Forms.TextBox();
            this.txtPrimarySpreadsheetPath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblWorksheet = new System.Windows.Forms.Label();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.llTemplateFieldQualifier = new System.Windows.Forms.LinkLabel();
            this.llMatchingField = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.llSecondaryWorksheetNumber = new System.Windows.Forms.LinkLabel();
            this.label18 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnSecondaryPathDialog = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSecondaryMatchingField = new System.Windows.Forms.TextBox();
            this.txtSecondaryTemplateFieldQualifier = new System.Windows.Forms.TextBox();
            this.txtSecondaryWorksheet = new System.Windows.Forms.TextBox();
            this.txtSecondarySpreadsheetPath = new System.Windows.Forms.TextBox();
            this.lblSecondaryFieldPreQualifier = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkUseSecondarySpreadsheet = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkVerbose = new System.Windows.Forms.CheckBox();
            this.btnSetOutputLocation = new System.Windows.Forms.Button();
            this.btnSetTemplateFile = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtOutputLocation = new System.Windows.Forms.TextBox();
            this.txtTemplateFile = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSaveForNextTime = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGenerateLabels
            // 
            this.btnGenerateLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerateLabels.Location = new System.Drawing.Point(564, 13);
            this.btnGenerateLabels.Name = "btnGenerateLabels";
            this.btnGenerateLabels.Size = new System.Drawing.Size(120, 23);
            this.btnGenerateLabels.TabIndex = 0;
            this.btnGenerateLabels.Text = "Generate Labels";
            this.toolTip1.SetToolTip(this.btnGenerateLabels, "Generate labels");
            this.btnGenerateLabels.UseVisualStyleBackColor = true;
            this.btnGenerateLabels.Click += new System.EventHandler(this.btnGenerateLabels_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.linkLabel3);
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Controls.Add(this.btnPrimaryPathDialog);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.txtFileNameColumn);
            this.panel1.Controls.Add(this.txtPrimaryWorksheet);
            this.panel1.Controls.Add(this.txtPrimarySpreadsheetPath);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblWorksheet);
            this.panel1.Controls.Add(this.lblFilePath);
            this.panel1.Location = new System.Drawing.Point(12, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(675, 123);
            this.panel1.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(340, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(212, 15);
            this.label4.TabIndex = 26;
            this.label4.Text = "Column containing output label name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(225, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(196, 15);
            this.label2.TabIndex = 25;
            this.label2.Text = "Worksheet containing desired data";
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(558, 93);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(53, 13);
            this.linkLabel3.TabIndex = 23;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "(Example)";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(428, 67);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(53, 13);
            this.linkLabel1.TabIndex = 22;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "(Example)";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnPrimaryPathDialog
            // 
            this.btnPrimaryPathDialog.Location = new System.Drawing.Point(601, 35);
            this.btnPrimaryPathDialog.Name = "btnPrimaryPathDialog";
            this.btnPrimaryPathDialog.Size = new System.Drawing.Size(28, 23);
            this.btnPrimaryPathDialog.TabIndex = 13;
            this.btnPrimaryPathDialog.Text = "...";
            this.btnPrimaryPathDialog.UseVisualStyleBackColor = true;
            this.btnPrimaryPathDialog.Click += new System.EventHandler(this.btnPrimaryPathDialog_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(16, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(141, 15);
            this.label9.TabIndex = 10;
            this.label9.Text = "Primary Spreadsheet";
            // 
            // txtFileNameColumn
            // 
            this.txtFileNameColumn.Location = new System.Drawing.Point(171, 90);
            this.txtFileNameColumn.Name = "txtFileNameColumn";
            this.txtFileNameColumn.Size = new System.Drawing.Size(163, 20);
            this.txtFileNameColumn.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtFileNameColumn, "Identifier for column containing output file names (example: datafile1)");
            // 
            // txtPrimaryWorksheet
            // 
            this.txtPrimaryWorksheet.Location = new System.Drawing.Point(171, 64);
            this.txtPrimaryWorksheet.Name = "txtPrimaryWorksheet";
            this.txtPrimaryWorksheet.Size = new System.Drawing.Size(48, 20);
            this.txtPrimaryWorksheet.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtPrimaryWorksheet, "Spreadsheet worksheet  (default 1)");
            // 
            // txtPrimarySpreadsheetPath
            // 
            this.txtPrimarySpreadsheetPath.Location = new System.Drawing.Point(171, 38);
            this.txtPrimarySpreadsheetPath.Name = "txtPrimarySpreadsheetPath";
            this.txtPrimarySpreadsheetPath.Size = new System.Drawing.Size(421, 20);
            this.txtPrimarySpreadsheetPath.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtPrimarySpreadsheetPath, "The full path to the primary spreadsheet");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(39, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "File Name Column";
            this.toolTip1.SetToolTip(this.label3, "Based on the first row of the worksheet");
            // 
            // lblWorksheet
            // 
            this.lblWorksheet.AutoSize = true;
            this.lblWorksheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorksheet.Location = new System.Drawing.Point(36, 65);
            this.lblWorksheet.Name = "lblWorksheet";
            this.lblWorksheet.Size = new System.Drawing.Size(129, 15);
            this.lblWorksheet.TabIndex = 1;
            this.lblWorksheet.Text = "Worksheet Number";
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilePath.Location = new System.Drawing.Point(101, 38);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(64, 15);
            this.lblFilePath.TabIndex = 0;
            this.lblFilePath.Text = "File Path";
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.llTemplateFieldQualifier);
            this.panel2.Controls.Add(this.llMatchingField);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.llSecondaryWorksheetNumber);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.btnSecondaryPathDialog);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.txtSecondaryMatchingField);
            this.panel2.Controls.Add(this.txtSecondaryTemplateFieldQualifier);
            this.panel2.Controls.Add(this.txtSecondaryWorksheet);
            this.panel2.Controls.Add(this.txtSecondarySpreadsheetPath);
            this.panel2.Controls.Add(this.lblSecondaryFieldPreQualifier);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Location = new System.Drawing.Point(12, 206);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(675, 157);
            this.panel2.TabIndex = 10;
            // 
            // llTemplateFieldQualifier
            // 
            this.llTemplateFieldQualifier.AutoSize = true;
            this.llTemplateFieldQualifier.Location = new System.Drawing.Point(616, 124);
            this.llTemplateFieldQualifier.Name = "llTemplateFieldQualifier";
            this.llTemplateFieldQualifier.Size = new System.Drawing.Size(53, 13);
            this.llTemplateFieldQualifier.TabIndex = 26;
            this.llTemplateFieldQualifier.TabStop = true;
            this.llTemplateFieldQualifier.Text = "(Example)";
            this.llTemplateFieldQualifier.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llTemplateFieldQualifier_LinkClicked);
            // 
            // llMatchingField
            // 
            this.llMatchingField.AutoSize = true;
            this.llMatchingField.Location = new System.Drawing.Point(598, 98);
            this.llMatchingField.Name = "llMatchingField";
            this.llMatchingField.Size = new System.Drawing.Size(53, 13);
            this.llMatchingField.TabIndex = 25;
            this.llMatchingField.TabStop = true;
            this.llMatchingField.Text = "(Example)";
            this.llMatchingField.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llMatchingField_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(225, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 15);
            this.label1.TabIndex = 24;
            this.label1.Text = "Worksheet containing desired data";
            // 
            // llSecondaryWorksheetNumber
            // 
            this.llSecondaryWorksheetNumber.AutoSize = true;
            this.llSecondaryWorksheetNumber.Location = new System.Drawing.Point(428, 71);
            this.llSecondaryWorksheetNumber.Name = "llSecondaryWorksheetNumber";
            this.llSecondaryWorksheetNumber.Size = new System.Drawing.Size(53, 13);
            this.llSecondaryWorksheetNumber.TabIndex = 23;
            this.llSecondaryWorksheetNumber.TabStop = true;
            this.llSecondaryWorksheetNumber.Text = "(Example)";
            this.llSecondaryWorksheetNumber.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(340, 122);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(270, 15);
            this.label18.TabIndex = 20;
            this.label18.Text = "Template field qualifier for values from this sheet";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(340, 96);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(252, 15);
            this.label15.TabIndex = 19;
            this.label15.Text = "This field must exist in both sheets for linking.";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(247, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(250, 15);
            this.label14.TabIndex = 18;
            this.label14.Text = "This sheet will be linked to the primary sheet.";
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // btnSecondaryPathDialog
            // 
            this.btnSecondaryPathDialog.Location = new System.Drawing.Point(601, 41);
            this.btnSecondaryPathDialog.Name = "btnSecondaryPathDialog";
            this.btnSecondaryPathDialog.Size = new System.Drawing.Size(28, 23);
            this.btnSecondaryPathDialog.TabIndex = 12;
            this.btnSecondaryPathDialog.Text = "...";
            this.btnSecondaryPathDialog.UseVisualStyleBackColor = true;
            this.btnSecondaryPathDialog.Click += new System.EventHandler(this.btnSecondaryPathDialog_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(16, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(225, 15);
            this.label10.TabIndex = 11;
            this.label10.Text = "Secondary Spreadsheet (optional)";
            // 
            // txtSecondaryMatchingField
            // 
            this.txtSecondaryMatchingField.Location = new System.Drawing.Point(171, 95);
            this.txtSecondaryMatchingField.Name = "txtSecondaryMatchingField";
            this.txtSecondaryMatchingField.Size = new System.Drawing.Size(163, 20);
            this.txtSecondaryMatchingField.TabIndex = 9;
            this.toolTip1.SetToolTip(this.txtSecondaryMatchingField, "Column identifier used to link the two spreadsheet worksheets. \r\nThis matching column name must exist in both spreadshsheet worksheets. \r\n(Example: sample_id)");
            // 
            // txtSecondaryTemplateFieldQualifier
            // 
            this.txtSecondaryTemplateFieldQualifier.Location = new System.Drawing.Point(171, 121);
            this.txtSecondaryTemplateFieldQualifier.Name = "txtSecondaryTemplateFieldQualifier";
            this.txtSecondaryTemplateFieldQualifier.Size = new System.Drawing.Size(163, 20);
            this.txtSecondaryTemplateFieldQualifier.TabIndex = 8;
            // 
            // txtSecondaryWorksheet
            // 
            this.txtSecondaryWorksheet.Location = new System.Drawing.Point(171, 69);
            this.txtSecondaryWorksheet.Name = "txtSecondaryWorksheet";
            this.txtSecondaryWorksheet.Size = new System.Drawing.Size(48, 20);
            this.txtSecondaryWorksheet.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtSecondaryWorksheet, "Spreadsheet worksheet  (default 1)");
            // 
            // txtSecondarySpreadsheetPath
            // 
            this.txtSecondarySpreadsheetPath.Location = new System.Drawing.Point(171, 43);
            this.txtSecondarySpreadsheetPath.Name = "txtSecondarySpreadsheetPath";
            this.txtSecondarySpreadsheetPath.Size = new System.Drawing.Size(421, 20);
            this.txtSecondarySpreadsheetPath.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtSecondarySpreadsheetPath, "The full path to the secondary spreadsheet");
            // 
            // lblSecondaryFieldPreQualifier
            // 
            this.lblSecondaryFieldPreQualifier.AutoSize = true;
            this.lblSecondaryFieldPreQualifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondaryFieldPreQualifier.Location = new System.Drawing.Point(3, 122);
            this.lblSecondaryFieldPreQualifier.Name = "lblSecondaryFieldPreQualifier";
            this.lblSecondaryFieldPreQualifier.Size = new System.Drawing.Size(162, 15);
            this.lblSecondaryFieldPreQualifier.TabIndex = 4;
            this.lblSecondaryFieldPreQualifier.Text = "Template Field Qualifier";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(63, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 15);
            this.label5.TabIndex = 3;
            this.label5.Text = "Matching Field";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(36, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(129, 15);
            this.label7.TabIndex = 1;
            this.label7.Text = "Worksheet Number";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(101, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "File Path";
            // 
            // chkUseSecondarySpreadsheet
            // 
            this.chkUseSecondarySpreadsheet.AutoSize = true;
            this.chkUseSecondarySpreadsheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseSecondarySpreadsheet.Location = new System.Drawing.Point(16, 183);
            this.chkUseSecondarySpreadsheet.Name = "chkUseSecondarySpreadsheet";
            this.chkUseSecondarySpreadsheet.Size = new System.Drawing.Size(187, 17);
            this.chkUseSecondarySpreadsheet.TabIndex = 11;
            this.chkUseSecondarySpreadsheet.Text = "Use Secondary Spreadsheet";
            this.toolTip1.SetToolTip(this.chkUseSecondarySpreadsheet, "Select this field to use a secondary spreadsheet.\r\nMost users will not need this option.");
            this.chkUseSecondarySpreadsheet.UseVisualStyleBackColor = true;
            this.chkUseSecondarySpreadsheet.CheckedChanged += new System.EventHandler(this.chkUseSecondarySpreadsheet_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.chkVerbose);
            this.panel3.Controls.Add(this.btnSetOutputLocation);
            this.panel3.Controls.Add(this.btnSetTemplateFile);
            this.panel3.Controls.Add(this.label12);
            this.panel3.Controls.Add(this.txtOutputLocation);
            this.panel3.Controls.Add(this.txtTemplateFile);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Location = new System.Drawing.Point(12, 378);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(675, 126);
            this.panel3.TabIndex = 15;
            // 
            // chkVerbose
            // 
            this.chkVerbose.AutoSize = true;
            this.chkVerbose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVerbose.Location = new System.Drawing.Point(171, 95);
            this.chkVerbose.Name = "chkVerbose";
            this.chkVerbose.Size = new System.Drawing.Size(202, 19);
            this.chkVerbose.TabIndex = 19;
            this.chkVerbose.Text = "Verbose Processing Details";
            this.toolTip1.SetToolTip(this.chkVerbose, "Select to see more details from processing");
            this.chkVerbose.UseVisualStyleBackColor = true;
            // 
            // btnSetOutputLocation
            // 
            this.btnSetOutputLocation.Location = new System.Drawing.Point(601, 67);
            this.btnSetOutputLocation.Name = "btnSetOutputLocation";
            this.btnSetOutputLocation.Size = new System.Drawing.Size(28, 23);
            this.btnSetOutputLocation.TabIndex = 15;
            this.btnSetOutputLocation.Text = "...";
            this.btnSetOutputLocation.UseVisualStyleBackColor = true;
            this.btnSetOutputLocation.Click += new System.EventHandler(this.btnSetOutputLocation_Click);
            // 
            // btnSetTemplateFile
            // 
            this.btnSetTemplateFile.Location = new System.Drawing.Point(601, 41);
            this.btnSetTemplateFile.Name = "btnSetTemplateFile";
            this.btnSetTemplateFile.Size = new System.Drawing.Size(28, 23);
            this.btnSetTemplateFile.TabIndex = 12;
            this.btnSetTemplateFile.Text = "...";
            this.btnSetTemplateFile.UseVisualStyleBackColor = true;
            this.btnSetTemplateFile.Click += new System.EventHandler(this.btnSetTemplateFile_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(16, 13);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(127, 15);
            this.label12.TabIndex = 11;
            this.label12.Text = "Additional Settings";
            // 
            // txtOutputLocation
            // 
            this.txtOutputLocation.Location = new System.Drawing.Point(171, 69);
            this.txtOutputLocation.Name = "txtOutputLocation";
            this.txtOutputLocation.Size = new System.Drawing.Size(421, 20);
            this.txtOutputLocation.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtOutputLocation, "The directory where labels should be output");
            // 
            // txtTemplateFile
            // 
            this.txtTemplateFile.Location = new System.Drawing.Point(171, 43);
            this.txtTemplateFile.Name = "txtTemplateFile";
            this.txtTemplateFile.Size = new System.Drawing.Size(421, 20);
            this.txtTemplateFile.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtTemplateFile, "Full path to the template file");
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(17, 70);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(148, 15);
            this.label16.TabIndex = 1;
            this.label16.Text = "Label Output Location";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(70, 44);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 15);
            this.label17.TabIndex = 0;
            this.label17.Text = "Template File";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(17, 13);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(139, 25);
            this.label11.TabIndex = 16;
            this.label11.Text = "MakeLabels";
            // 
            // btnSaveForNextTime
            // 
            this.btnSaveForNextTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveForNextTime.Location = new System.Drawing.Point(444, 13);
            this.btnSaveForNextTime.Name = "btnSaveForNextTime";
            this.btnSaveForNextTime.Size = new System.Drawing.Size(114, 23);
            this.btnSaveForNextTime.TabIndex = 17;
            this.btnSaveForNextTime.Text = "Save Settings";
            this.toolTip1.SetToolTip(this.btnSaveForNextTime, "Save current settings");
            this.btnSaveForNextTime.UseVisualStyleBackColor = true;
            this.btnSaveForNextTime.Click += new System.EventHandler(this.btnSaveForNextTime_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(357, 26);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 23);
            this.btnExit.TabIndex = 18;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 400;
            this.toolTip1.IsBalloon = true;
            // 
            // frmPrimaryInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 517);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSaveForNextTime);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.chkUseSecondarySpreadsheet);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnGenerateLabels);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmPrimaryInterface";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MakeLabels";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnGenerateLabels;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnPrimaryPathDialog;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblWorksheet;
        private System.Windows.Forms.Label lblFilePath;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSecondaryPathDialog;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblSecondaryFieldPreQualifier;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnSetTemplateFile;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnSetOutputLocation;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSaveForNextTime;
        private System.Windows.Forms.Button btnExit;
        public System.Windows.Forms.TextBox txtPrimarySpreadsheetPath;
        public System.Windows.Forms.TextBox txtFileNameColumn;
        public System.Windows.Forms.TextBox txtPrimaryWorksheet;
        public System.Windows.Forms.TextBox txtSecondaryMatchingField;
        public System.Windows.Forms.TextBox txtSecondaryTemplateFieldQualifier;
        public System.Windows.Forms.TextBox txtSecondaryWorksheet;
        public System.Windows.Forms.TextBox txtSecondarySpreadsheetPath;
        public System.Windows.Forms.CheckBox chkUseSecondarySpreadsheet;
        public System.Windows.Forms.TextBox txtOutputLocation;
        public System.Windows.Forms.TextBox txtTemplateFile;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.CheckBox chkVerbose;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel llSecondaryWorksheetNumber;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel llTemplateFieldQualifier;
        private System.Windows.Forms.LinkLabel llMatchingField;
        private System.Windows.Forms.Label label1;
    }
}
