/*
 * Starts the application as a single instance. A named mutex keyed on the product name is tried
 * without waiting, and a /s argument turns on silent startup in Global. A second instance shows an
 * error and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace TunaTerm
{
    public static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mf = new MainForm();
            
            Mutex m = new Mutex(false, Application.ProductName);
            // A zero timeout returns at once; false means another running instance holds the
            // mutex.
            bool ret = m.WaitOne(0, false);
			bool silentStart = false;
			foreach (string a in args) {
				if (a.ToLower().Trim() == "/s")
					silentStart = true;
			}
			Global.Initialize(silentStart);
			
            if (!ret)
            {
				MainForm.ShowMessageBox(Global.SelectText("つなたーむを複数起動することはできません。", "You cannot start more than 1 TunaTerms!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m.Close();
                return;
            }
			
            Thread.CurrentThread.Name = "TunaTermMainThread";
            Application.Run(mf);
            m.ReleaseMutex();
        }
    }
}
