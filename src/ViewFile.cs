using System;
using System.IO;
using System.Windows.Forms;

namespace FileDefrag
{
    /// <summary>
    /// Shows one analysed file: its figures and the extents that Defrag.ScanFile found.
    /// </summary>
    public partial class ViewFile : Form
    {
        /// <summary>
        /// Fills every label and the extents list once, from the figures that FileDetails already
        /// holds; nothing is read from disk here.
        /// </summary>
        public ViewFile(FileDetails file)
        {
            InitializeComponent();

            labelName.Text = file.Name;
            labelFolder.Text = Path.GetDirectoryName(file.FullPath);
            // FileSize is already in KB: c.bin's 3 clusters of 4096 bytes show as "12 KB".
            labelSize.Text = file.FileSize.ToString("#,0") + " KB";
            labelFragments.Text = file.NumFragments.ToString();
            labelFragmentation.Text = file.FragmentationPC.ToString() + " %";
            labelModified.Text = file.Modified.ToString();

            foreach (Defrag.ClusterPair pair in file.ClusterPairs)
            {
                ListViewItem item = new ListViewItem(pair.StartVCN.ToString("#,0"));
                // A compressed extent shows no LCN.
                item.SubItems.Add(pair.bCompressed ? "" : pair.StartLCN.ToString("#,0"));
                item.SubItems.Add(pair.BlockSize.ToString("#,0"));
                // Compressed wins over Fragmented, so a compressed extent never shows both.
                item.SubItems.Add(pair.bCompressed ? "Compressed" : (pair.bFragmented ? "Fragmented" : ""));
                ExtentsListView.Items.Add(item);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
