/*
 * Dialog showing worksheet-number help text with an example; its designer-wired Close button's
 * click handler closes the window.
 */
using System;
using System.Windows.Forms;

namespace guiLabelGeneration
{
    public partial class frmWorksheetNumberHelp : Form
    {
        public frmWorksheetNumberHelp()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
