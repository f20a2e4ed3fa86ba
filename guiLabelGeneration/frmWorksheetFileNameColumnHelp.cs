/*
 * Shows fixed help text about the file name column and closes when its one button is clicked.
 */
using System;
using System.Windows.Forms;

namespace guiLabelGeneration
{
    public partial class frmWorksheetFileNameColumnHelp : Form
    {
        public frmWorksheetFileNameColumnHelp()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
