namespace guiLabelGeneration
{
    partial class frmWorksheetFileNameColumnHelp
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
            this.lblHelpText = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHelpText
            // 
            this.lblHelpText.Location = new System.Drawing.Point(12, 12);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new System.Drawing.Size(456, 130);
            this.lblHelpText.TabIndex = 1;
            this.lblHelpText.Text = "File Name Column\r\n\r\nThe header, in the worksheet's first row, of the column that names each row's label file. Column names must be in lower case.\r\n\r\nExample: with the file name column datafile1, a row whose datafile1 cell holds rock_0001.csv is written as the label rock_0001.xml: the name's extension is replaced by the label file extension (.xml).";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(393, 150);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmWorksheetFileNameColumnHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 185);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblHelpText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWorksheetFileNameColumnHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Name Column (Example)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHelpText;
        private System.Windows.Forms.Button btnClose;
    }
}
