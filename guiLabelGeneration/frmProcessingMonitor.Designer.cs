namespace guiLabelGeneration
{
    partial class frmProcessingMonitor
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
            this.lblPrimarySpreadsheetPath = new System.Windows.Forms.Label();
            this.txtPrimarySpreadsheetPath = new System.Windows.Forms.TextBox();
            this.lblPrimaryWorksheet = new System.Windows.Forms.Label();
            this.txtPrimaryWorksheet = new System.Windows.Forms.TextBox();
            this.lblFileNameColumn = new System.Windows.Forms.Label();
            this.txtFileNameColumn = new System.Windows.Forms.TextBox();
            this.chkUseSecondarySpreadsheet = new System.Windows.Forms.CheckBox();
            this.lblSecondarySpreadsheetPath = new System.Windows.Forms.Label();
            this.txtSecondarySpreadsheetPath = new System.Windows.Forms.TextBox();
            this.lblSecondaryWorksheet = new System.Windows.Forms.Label();
            this.txtSecondaryWorksheet = new System.Windows.Forms.TextBox();
            this.lblSecondaryFirstColumnIdentifier = new System.Windows.Forms.Label();
            this.txtSecondaryFirstColumnIdentifier = new System.Windows.Forms.TextBox();
            this.lblSecondaryMatchingField = new System.Windows.Forms.Label();
            this.txtSecondaryMatchingField = new System.Windows.Forms.TextBox();
            this.lblSecondaryTemplateFieldQualifier = new System.Windows.Forms.Label();
            this.txtSecondaryTemplateFieldQualifier = new System.Windows.Forms.TextBox();
            this.ckbFlagLabelsNoMatchingSecondary = new System.Windows.Forms.CheckBox();
            this.txtFlagLabelsWithNoMatchingSecondary = new System.Windows.Forms.TextBox();
            this.lblTemplateFile = new System.Windows.Forms.Label();
            this.txtTemplateFile = new System.Windows.Forms.TextBox();
            this.lblOutputLocation = new System.Windows.Forms.Label();
            this.txtOutputLocation = new System.Windows.Forms.TextBox();
            this.lblProcessingResults = new System.Windows.Forms.Label();
            this.txtProcessingResults = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPrimarySpreadsheetPath
            // 
            this.lblPrimarySpreadsheetPath.AutoSize = true;
            this.lblPrimarySpreadsheetPath.Location = new System.Drawing.Point(12, 15);
            this.lblPrimarySpreadsheetPath.Name = "lblPrimarySpreadsheetPath";
            this.lblPrimarySpreadsheetPath.Size = new System.Drawing.Size(160, 13);
            this.lblPrimarySpreadsheetPath.TabIndex = 0;
            this.lblPrimarySpreadsheetPath.Text = "Primary Spreadsheet";
            // 
            // txtPrimarySpreadsheetPath
            // 
            this.txtPrimarySpreadsheetPath.Location = new System.Drawing.Point(180, 12);
            this.txtPrimarySpreadsheetPath.Name = "txtPrimarySpreadsheetPath";
            this.txtPrimarySpreadsheetPath.ReadOnly = true;
            this.txtPrimarySpreadsheetPath.Size = new System.Drawing.Size(408, 20);
            this.txtPrimarySpreadsheetPath.TabIndex = 1;
            // 
            // lblPrimaryWorksheet
            // 
            this.lblPrimaryWorksheet.AutoSize = true;
            this.lblPrimaryWorksheet.Location = new System.Drawing.Point(12, 39);
            this.lblPrimaryWorksheet.Name = "lblPrimaryWorksheet";
            this.lblPrimaryWorksheet.Size = new System.Drawing.Size(160, 13);
            this.lblPrimaryWorksheet.TabIndex = 2;
            this.lblPrimaryWorksheet.Text = "Primary Worksheet";
            // 
            // txtPrimaryWorksheet
            // 
            this.txtPrimaryWorksheet.Location = new System.Drawing.Point(180, 36);
            this.txtPrimaryWorksheet.Name = "txtPrimaryWorksheet";
            this.txtPrimaryWorksheet.ReadOnly = true;
            this.txtPrimaryWorksheet.Size = new System.Drawing.Size(408, 20);
            this.txtPrimaryWorksheet.TabIndex = 3;
            // 
            // lblFileNameColumn
            // 
            this.lblFileNameColumn.AutoSize = true;
            this.lblFileNameColumn.Location = new System.Drawing.Point(12, 63);
            this.lblFileNameColumn.Name = "lblFileNameColumn";
            this.lblFileNameColumn.Size = new System.Drawing.Size(160, 13);
            this.lblFileNameColumn.TabIndex = 4;
            this.lblFileNameColumn.Text = "File Name Column";
            // 
            // txtFileNameColumn
            // 
            this.txtFileNameColumn.Location = new System.Drawing.Point(180, 60);
            this.txtFileNameColumn.Name = "txtFileNameColumn";
            this.txtFileNameColumn.ReadOnly = true;
            this.txtFileNameColumn.Size = new System.Drawing.Size(408, 20);
            this.txtFileNameColumn.TabIndex = 5;
            // 
            // chkUseSecondarySpreadsheet
            // 
            this.chkUseSecondarySpreadsheet.AutoCheck = false;
            this.chkUseSecondarySpreadsheet.AutoSize = true;
            this.chkUseSecondarySpreadsheet.Location = new System.Drawing.Point(180, 84);
            this.chkUseSecondarySpreadsheet.Name = "chkUseSecondarySpreadsheet";
            this.chkUseSecondarySpreadsheet.Size = new System.Drawing.Size(160, 17);
            this.chkUseSecondarySpreadsheet.TabIndex = 6;
            this.chkUseSecondarySpreadsheet.Text = "Use Secondary Spreadsheet";
            this.chkUseSecondarySpreadsheet.UseVisualStyleBackColor = true;
            // 
            // lblSecondarySpreadsheetPath
            // 
            this.lblSecondarySpreadsheetPath.AutoSize = true;
            this.lblSecondarySpreadsheetPath.Location = new System.Drawing.Point(12, 111);
            this.lblSecondarySpreadsheetPath.Name = "lblSecondarySpreadsheetPath";
            this.lblSecondarySpreadsheetPath.Size = new System.Drawing.Size(160, 13);
            this.lblSecondarySpreadsheetPath.TabIndex = 7;
            this.lblSecondarySpreadsheetPath.Text = "Secondary Spreadsheet";
            // 
            // txtSecondarySpreadsheetPath
            // 
            this.txtSecondarySpreadsheetPath.Location = new System.Drawing.Point(180, 108);
            this.txtSecondarySpreadsheetPath.Name = "txtSecondarySpreadsheetPath";
            this.txtSecondarySpreadsheetPath.ReadOnly = true;
            this.txtSecondarySpreadsheetPath.Size = new System.Drawing.Size(408, 20);
            this.txtSecondarySpreadsheetPath.TabIndex = 8;
            // 
            // lblSecondaryWorksheet
            // 
            this.lblSecondaryWorksheet.AutoSize = true;
            this.lblSecondaryWorksheet.Location = new System.Drawing.Point(12, 135);
            this.lblSecondaryWorksheet.Name = "lblSecondaryWorksheet";
            this.lblSecondaryWorksheet.Size = new System.Drawing.Size(160, 13);
            this.lblSecondaryWorksheet.TabIndex = 9;
            this.lblSecondaryWorksheet.Text = "Secondary Worksheet";
            // 
            // txtSecondaryWorksheet
            // 
            this.txtSecondaryWorksheet.Location = new System.Drawing.Point(180, 132);
            this.txtSecondaryWorksheet.Name = "txtSecondaryWorksheet";
            this.txtSecondaryWorksheet.ReadOnly = true;
            this.txtSecondaryWorksheet.Size = new System.Drawing.Size(408, 20);
            this.txtSecondaryWorksheet.TabIndex = 10;
            // 
            // lblSecondaryFirstColumnIdentifier
            // 
            this.lblSecondaryFirstColumnIdentifier.AutoSize = true;
            this.lblSecondaryFirstColumnIdentifier.Location = new System.Drawing.Point(12, 159);
            this.lblSecondaryFirstColumnIdentifier.Name = "lblSecondaryFirstColumnIdentifier";
            this.lblSecondaryFirstColumnIdentifier.Size = new System.Drawing.Size(160, 13);
            this.lblSecondaryFirstColumnIdentifier.TabIndex = 11;
            this.lblSecondaryFirstColumnIdentifier.Text = "First Column Identifier";
            // 
            // txtSecondaryFirstColumnIdentifier
            // 
            this.txtSecondaryFirstColumnIdentifier.Location = new System.Drawing.Point(180, 156);
            this.txtSecondaryFirstColumnIdentifier.Name = "txtSecondaryFirstColumnIdentifier";
            this.txtSecondaryFirstColumnIdentifier.ReadOnly = true;
            this.txtSecondaryFirstColumnIdentifier.Size = new System.Drawing.Size(408, 20);
            this.txtSecondaryFirstColumnIdentifier.TabIndex = 12;
            // 
            // lblSecondaryMatchingField
            // 
            this.lblSecondaryMatchingField.AutoSize = true;
            this.lblSecondaryMatchingField.Location = new System.Drawing.Point(12, 183);
            this.lblSecondaryMatchingField.Name = "lblSecondaryMatchingField";
            this.lblSecondaryMatchingField.Size = new System.Drawing.Size(160, 13);
            this.lblSecondaryMatchingField.TabIndex = 13;
            this.lblSecondaryMatchingField.Text = "Matching Field";
            // 
            // txtSecondaryMatchingField
            // 
            this.txtSecondaryMatchingField.Location = new System.Drawing.Point(180, 180);
            this.txtSecondaryMatchingField.Name = "txtSecondaryMatchingField";
            this.txtSecondaryMatchingField.ReadOnly = true;
            this.txtSecondaryMatchingField.Size = new System.Drawing.Size(408, 20);
            this.txtSecondaryMatchingField.TabIndex = 14;
            // 
            // lblSecondaryTemplateFieldQualifier
            // 
            this.lblSecondaryTemplateFieldQualifier.AutoSize = true;
            this.lblSecondaryTemplateFieldQualifier.Location = new System.Drawing.Point(12, 207);
            this.lblSecondaryTemplateFieldQualifier.Name = "lblSecondaryTemplateFieldQualifier";
            this.lblSecondaryTemplateFieldQualifier.Size = new System.Drawing.Size(160, 13);
            this.lblSecondaryTemplateFieldQualifier.TabIndex = 15;
            this.lblSecondaryTemplateFieldQualifier.Text = "Template Field Qualifier";
            // 
            // txtSecondaryTemplateFieldQualifier
            // 
            this.txtSecondaryTemplateFieldQualifier.Location = new System.Drawing.Point(180, 204);
            this.txtSecondaryTemplateFieldQualifier.Name = "txtSecondaryTemplateFieldQualifier";
            this.txtSecondaryTemplateFieldQualifier.ReadOnly = true;
            this.txtSecondaryTemplateFieldQualifier.Size = new System.Drawing.Size(408, 20);
            this.txtSecondaryTemplateFieldQualifier.TabIndex = 16;
            // 
            // ckbFlagLabelsNoMatchingSecondary
            // 
            this.ckbFlagLabelsNoMatchingSecondary.AutoCheck = false;
            this.ckbFlagLabelsNoMatchingSecondary.AutoSize = true;
            this.ckbFlagLabelsNoMatchingSecondary.Location = new System.Drawing.Point(12, 228);
            this.ckbFlagLabelsNoMatchingSecondary.Name = "ckbFlagLabelsNoMatchingSecondary";
            this.ckbFlagLabelsNoMatchingSecondary.Size = new System.Drawing.Size(160, 17);
            this.ckbFlagLabelsNoMatchingSecondary.TabIndex = 17;
            this.ckbFlagLabelsNoMatchingSecondary.Text = "Flag No Matching Secondary";
            this.ckbFlagLabelsNoMatchingSecondary.UseVisualStyleBackColor = true;
            // 
            // txtFlagLabelsWithNoMatchingSecondary
            // 
            this.txtFlagLabelsWithNoMatchingSecondary.Location = new System.Drawing.Point(180, 228);
            this.txtFlagLabelsWithNoMatchingSecondary.Name = "txtFlagLabelsWithNoMatchingSecondary";
            this.txtFlagLabelsWithNoMatchingSecondary.ReadOnly = true;
            this.txtFlagLabelsWithNoMatchingSecondary.Size = new System.Drawing.Size(408, 20);
            this.txtFlagLabelsWithNoMatchingSecondary.TabIndex = 18;
            // 
            // lblTemplateFile
            // 
            this.lblTemplateFile.AutoSize = true;
            this.lblTemplateFile.Location = new System.Drawing.Point(12, 255);
            this.lblTemplateFile.Name = "lblTemplateFile";
            this.lblTemplateFile.Size = new System.Drawing.Size(160, 13);
            this.lblTemplateFile.TabIndex = 19;
            this.lblTemplateFile.Text = "Template File";
            // 
            // txtTemplateFile
            // 
            this.txtTemplateFile.Location = new System.Drawing.Point(180, 252);
            this.txtTemplateFile.Name = "txtTemplateFile";
            this.txtTemplateFile.ReadOnly = true;
            this.txtTemplateFile.Size = new System.Drawing.Size(408, 20);
            this.txtTemplateFile.TabIndex = 20;
            // 
            // lblOutputLocation
            // 
            this.lblOutputLocation.AutoSize = true;
            this.lblOutputLocation.Location = new System.Drawing.Point(12, 279);
            this.lblOutputLocation.Name = "lblOutputLocation";
            this.lblOutputLocation.Size = new System.Drawing.Size(160, 13);
            this.lblOutputLocation.TabIndex = 21;
            this.lblOutputLocation.Text = "Label Output Location";
            // 
            // txtOutputLocation
            // 
            this.txtOutputLocation.Location = new System.Drawing.Point(180, 276);
            this.txtOutputLocation.Name = "txtOutputLocation";
            this.txtOutputLocation.ReadOnly = true;
            this.txtOutputLocation.Size = new System.Drawing.Size(408, 20);
            this.txtOutputLocation.TabIndex = 22;
            // 
            // lblProcessingResults
            // 
            this.lblProcessingResults.AutoSize = true;
            this.lblProcessingResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessingResults.Location = new System.Drawing.Point(12, 306);
            this.lblProcessingResults.Name = "lblProcessingResults";
            this.lblProcessingResults.Size = new System.Drawing.Size(130, 15);
            this.lblProcessingResults.TabIndex = 23;
            this.lblProcessingResults.Text = "Processing Results";
            // 
            // txtProcessingResults
            // 
            this.txtProcessingResults.Location = new System.Drawing.Point(12, 328);
            this.txtProcessingResults.Multiline = true;
            this.txtProcessingResults.Name = "txtProcessingResults";
            this.txtProcessingResults.ReadOnly = true;
            this.txtProcessingResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProcessingResults.Size = new System.Drawing.Size(576, 160);
            this.txtProcessingResults.TabIndex = 24;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(513, 496);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmProcessingMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 531);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtProcessingResults);
            this.Controls.Add(this.lblProcessingResults);
            this.Controls.Add(this.txtOutputLocation);
            this.Controls.Add(this.lblOutputLocation);
            this.Controls.Add(this.txtTemplateFile);
            this.Controls.Add(this.lblTemplateFile);
            this.Controls.Add(this.txtFlagLabelsWithNoMatchingSecondary);
            this.Controls.Add(this.ckbFlagLabelsNoMatchingSecondary);
            this.Controls.Add(this.txtSecondaryTemplateFieldQualifier);
            this.Controls.Add(this.lblSecondaryTemplateFieldQualifier);
            this.Controls.Add(this.txtSecondaryMatchingField);
            this.Controls.Add(this.lblSecondaryMatchingField);
            this.Controls.Add(this.txtSecondaryFirstColumnIdentifier);
            this.Controls.Add(this.lblSecondaryFirstColumnIdentifier);
            this.Controls.Add(this.txtSecondaryWorksheet);
            this.Controls.Add(this.lblSecondaryWorksheet);
            this.Controls.Add(this.txtSecondarySpreadsheetPath);
            this.Controls.Add(this.lblSecondarySpreadsheetPath);
            this.Controls.Add(this.chkUseSecondarySpreadsheet);
            this.Controls.Add(this.txtFileNameColumn);
            this.Controls.Add(this.lblFileNameColumn);
            this.Controls.Add(this.txtPrimaryWorksheet);
            this.Controls.Add(this.lblPrimaryWorksheet);
            this.Controls.Add(this.txtPrimarySpreadsheetPath);
            this.Controls.Add(this.lblPrimarySpreadsheetPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProcessingMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MakeLabels - Generating Labels";
            this.Shown += new System.EventHandler(this.frmProcessingMonitor_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPrimarySpreadsheetPath;
        public System.Windows.Forms.TextBox txtPrimarySpreadsheetPath;
        private System.Windows.Forms.Label lblPrimaryWorksheet;
        public System.Windows.Forms.TextBox txtPrimaryWorksheet;
        private System.Windows.Forms.Label lblFileNameColumn;
        public System.Windows.Forms.TextBox txtFileNameColumn;
        public System.Windows.Forms.CheckBox chkUseSecondarySpreadsheet;
        private System.Windows.Forms.Label lblSecondarySpreadsheetPath;
        public System.Windows.Forms.TextBox txtSecondarySpreadsheetPath;
        private System.Windows.Forms.Label lblSecondaryWorksheet;
        public System.Windows.Forms.TextBox txtSecondaryWorksheet;
        private System.Windows.Forms.Label lblSecondaryFirstColumnIdentifier;
        public System.Windows.Forms.TextBox txtSecondaryFirstColumnIdentifier;
        private System.Windows.Forms.Label lblSecondaryMatchingField;
        public System.Windows.Forms.TextBox txtSecondaryMatchingField;
        private System.Windows.Forms.Label lblSecondaryTemplateFieldQualifier;
        public System.Windows.Forms.TextBox txtSecondaryTemplateFieldQualifier;
        public System.Windows.Forms.CheckBox ckbFlagLabelsNoMatchingSecondary;
        public System.Windows.Forms.TextBox txtFlagLabelsWithNoMatchingSecondary;
        private System.Windows.Forms.Label lblTemplateFile;
        public System.Windows.Forms.TextBox txtTemplateFile;
        private System.Windows.Forms.Label lblOutputLocation;
        public System.Windows.Forms.TextBox txtOutputLocation;
        private System.Windows.Forms.Label lblProcessingResults;
        public System.Windows.Forms.TextBox txtProcessingResults;
        private System.Windows.Forms.Button btnClose;
    }
}
