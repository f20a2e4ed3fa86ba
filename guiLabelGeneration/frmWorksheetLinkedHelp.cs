/*
 * Help window whose constructor builds its controls with InitializeComponent and whose Close
 * button handler closes the form.
 */
using System;
using System.Windows.Forms;

namespace guiLabelGeneration
{
    public partial class frmWorksheetLinkedHelp : Form
    {
        public frmWorksheetLinkedHelp()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
