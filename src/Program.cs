/*
 * Starts the application by ensuring a per-machine data folder, then lets a trial check gate both
 * a command-line run and the windowed UI. With arguments it runs CommandLine and returns.
 * Otherwise it shows the trial dialog and, only if the trial has not expired, opens Form1. That
 * form is kept in theForm so other forms can reach the main window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace FileDefrag
{
    static class Program
    {
        public const string COMPANY_NAME = "EldaRa";
        public const string PRODUCT_NAME = "FileDefrag2";
        public const int TRIAL_PERIOD = 15;

        public static Form1 theForm;
        public static string appDataPath;

        [STAThread]
        static void Main(string[] args)
        {
            // For ALLUSERSPROFILE of C:\ProgramData this gives C:\ProgramData followed by the
            // company and product folders; CreateDirectory does nothing if the folder already
            // exists.
            appDataPath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\" + COMPANY_NAME + @"\" + PRODUCT_NAME;
            Directory.CreateDirectory(appDataPath);

            TrialLimit trialLimit = new TrialLimit(TRIAL_PERIOD);

            // Any argument at all switches to command-line mode, which skips the nag dialog but,
            // like the window, runs only while the trial has not expired.
            if (args.Length > 0)
            {
                if (trialLimit.HasExpired())
                {
                    Console.WriteLine("The trial period has now expired");
                    return;
                }

                CommandLine cmdLine = new CommandLine(args);

                cmdLine.Run();

                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string message;

            if (trialLimit.HasExpired())
                message = "The trial period has now expired";
            else
                message = "You have " + TRIAL_PERIOD + " days from installation to try this product for free";

            TrialNag panel = new TrialNag();
            panel.SetLabel(message);
            panel.ShowDialog();

            // Expiry is checked again after the dialog closes, so an expired trial ends here with
            // no main window.
            if (trialLimit.HasExpired())
               return;

            theForm = new Form1();
            Application.Run(theForm);
        }
    }
}
