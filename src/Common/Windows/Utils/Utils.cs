using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace IXRIRIX.Common.Windows.Utils
{
    public static class ProcessUtils
    {
        /// <summary>Opens the address with the system's handler for it (browser, mail, chat).</summary>
        public static void OpenUrl(Uri url)
        {
            Console.WriteLine("open: " + url.AbsoluteUri);
            try
            {
                Process.Start(new ProcessStartInfo(url.AbsoluteUri) { UseShellExecute = true });
            }
            catch (System.ComponentModel.Win32Exception exception)
            {
                // A machine with no handler for the address leaves it unopened.
                Logging.Logger.Warning("no handler for " + url.Scheme + ": " + exception.Message);
            }
        }
    }

    public static class MessageBoxUtils
    {
        public static void MakeCallExceptionHandler(Exception exception) => MessageBox.Show(exception.Message, "Call failed", MessageBoxButtons.OK, MessageBoxIcon.Error);

        public static void GenericExceptionHandler(Exception exception) => MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
