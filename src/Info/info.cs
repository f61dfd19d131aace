using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Info
{
    public class info
    {
        /// <summary>
        /// Sendet eine Webanfrage an den Standardbrowser
        /// </summary>
        /// <param name="pfad">Seite auf die zugegriffen wird</param>
        /// <param name="absolut">Pfad relativ (false) oder absolut (true)</param>
        public static void ShowInBrowser(string pfad, bool absolut = false)
        {
            // The assembly directory has no trailing separator, so relative paths must start with
            // one, as in "/dateien/...".
            if (!absolut) pfad = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + pfad;
            try
            {
                // Opens the path with whatever program the shell associates with it.
                System.Diagnostics.Process.Start(pfad);
            }
            catch (Win32Exception p)
            {
                // Only this error code shows a message. Any other Win32Exception is ignored
                // without notice.
                if (p.ErrorCode == -2147467259)
                    MessageBox.Show(p.Message);
            }
            catch (Exception q)
            {
                MessageBox.Show(q.Message);
            }
        }
    }
}
