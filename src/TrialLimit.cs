using System;
using System.Globalization;
using System.IO;

namespace FileDefrag
{
    /// <summary>
    /// The trial period, counted from the installation date kept in the shared data folder; with
    /// no installer, the first start writes that date.
    /// </summary>
    public class TrialLimit
    {
        private const string INSTALL_DATE_FILE = "install.dat";

        int TrialDays;
        DateTime InstallDate;

        public TrialLimit(int days)
        {
            TrialDays = days;

            string path = Path.Combine(Program.appDataPath, INSTALL_DATE_FILE);
            if (File.Exists(path))
            {
                InstallDate = DateTime.Parse(File.ReadAllText(path).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            else
            {
                InstallDate = DateTime.UtcNow;
                File.WriteAllText(path, InstallDate.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        public bool HasExpired()
        {
            return (DateTime.UtcNow - InstallDate).TotalDays > TrialDays;
        }
    }
}
