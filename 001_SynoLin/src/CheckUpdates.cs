using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SynoLin
{
    /// <summary>
    /// Reads an "appname;version;link" text file; if the fetch fails or the text does not split
    /// into exactly three parts, all three fields stay empty.
    /// </summary>
    class CheckUpdates
    {
        public string appname = string.Empty;
        public string version = string.Empty;
        public string newdownloadlink = string.Empty;

        public CheckUpdates(string uri)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            string response = string.Empty;

            try
            {
                // Closing the reader hands the connection back; left open, a third check waits
                // for the two connections the runtime allows per host until it times out.
                using (StreamReader reader = new StreamReader(wc.OpenRead(uri)))
                    response = reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                // Only WebException is caught and shown; other exceptions reach the caller.
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                wc.Dispose();
            }

            string[] informations = response.Split(';');

            if (informations.Length == 3)
            {
                appname = informations[0];
                version = informations[1];
                newdownloadlink = informations[2];
            }
        }
    }
}
