using System;
using System.IO;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Main;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlveNia.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does after its licence check: the initializer, then
    /// the main window.
    /// </summary>
    static class App
    {
        static frmMain m_Main;

        /// <summary>
        /// Lets the message loop run for the given time, so that posted work and paints happen.
        /// </summary>
        public static void Pump(int milliseconds = 300)
        {
            System.DateTime end = System.DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            } while (System.DateTime.Now < end);
        }

        public static frmMain Main
        {
            get
            {
                if (m_Main == null)
                {
                    // The runner runs a shadow copy of the program: the shipped Data files beside
                    // the tests go where the program reads them.
                    foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data")))
                        File.Copy(f, Path.Combine(Folders.DataFolder.Replace('\\', '/'), Path.GetFileName(f)), true);
                    Initializer.Instance.Start();
                    Assert.True(Initializer.Instance.IsSuccess, Initializer.Instance.ErrorMessage);
                    m_Main = Forms.Main;
                    // The test run ends without the "save workspace?" question on closing.
                    m_Main.FormClosing -= (FormClosingEventHandler)System.Delegate.CreateDelegate(
                        typeof(FormClosingEventHandler), m_Main, "frmMain_FormClosing");
                    m_Main.Show();
                    Application.DoEvents();
                }
                return m_Main;
            }
        }
    }
}
