using System;
using System.Windows.Forms;

namespace FileDefrag
{
    /// <summary>
    /// Shown at every start of the trial edition with the days left or the news that the trial has
    /// expired.
    /// </summary>
    public partial class TrialNag : Form
    {
        public TrialNag()
        {
            InitializeComponent();
        }

        public void SetLabel(string message)
        {
            labelMessage.Text = message;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
