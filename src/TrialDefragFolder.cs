using System;
using System.Windows.Forms;

namespace FileDefrag
{
    /// <summary>
    /// Shown in place of the defrag of a folder with its sub-folders, which the trial edition leaves
    /// out.
    /// </summary>
    public partial class TrialDefragFolder : Form
    {
        public TrialDefragFolder()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
