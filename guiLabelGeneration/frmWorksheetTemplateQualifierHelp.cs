/*
 * Dialog explaining the secondary-spreadsheet template field qualifier with an example; clicking
 * its designer-wired Close button closes the window.
 */
using System;
using System.Windows.Forms;

namespace guiLabelGeneration
{
    public partial class frmWorksheetTemplateQualifierHelp : Form
    {
        public frmWorksheetTemplateQualifierHelp()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
