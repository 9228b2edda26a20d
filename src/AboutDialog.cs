/*
 * Static about-box helpers: ShowAbout shows the StringTable text and caption in an OK-only
 * information box, and CheckLicense returns the StringTable license message with a false result.
 */
using System;
using System.Windows.Forms;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    public static class AboutDialog
    {
        public const string Version = "6.0.0";

        public static void Initialize() { }

        public static bool CheckLicense(out string message) 
        {
            message = StringTable.LicenseMessage();
            return false;
        }

        public static void ShowAbout()
        {
            MessageBox.Show(StringTable.AboutText(), StringTable.AboutCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

    }
}
