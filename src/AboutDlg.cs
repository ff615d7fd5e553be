/*
 * Fills a fixed about dialog with text read from the executing assembly's attributes and version,
 * and opens the company site when the link is clicked. The constructor runs the designer layout
 * first and then overwrites each placeholder caption. The static helpers each read one attribute,
 * and those other than the title return an empty string when the attribute is missing.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace FileDefrag
{
    public partial class AboutDlg : Form
    {
        public const string CompanyWebLink = "www.EldaRa.com";
      
        public AboutDlg()
        {
            InitializeComponent();
            this.Text = String.Format("About {0}", AssemblyTitle);
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = "v" + GetVersion();
            this.labelVersion.Text += " - Trial";
            this.labelCopyright.Text = AssemblyCopyright;
            this.linkCompanyName.Text = CompanyWebLink;
        }

        public static string GetVersion()
        {
            string version = AssemblyVersion;
            int index = version.IndexOf('.');
            int index2 = version.IndexOf('.', index + 1);

            return version.Substring(0,index+1) + version.Substring(index+1, index2 - index-1);
        }

        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // With no title attribute, or an empty title, the caption falls back to the
                // assembly's file name without its extension.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                // GetVersion relies on this text holding at least two dots, as a
                // major.minor.build.revision version does.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    // A missing attribute yields an empty string rather than null, so the result
                    // can go straight into a label.
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CompanyName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the address to the shell, which opens it with the system's
            // handler for http links.
            Process.Start("http://" + CompanyWebLink);
        }

     }
}
