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

        public static frmMain Main
        {
            get
            {
                if (m_Main == null)
                {
                    Initializer.Instance.Start();
                    Assert.True(Initializer.Instance.IsSuccess, Initializer.Instance.ErrorMessage);
                    m_Main = Forms.Main;
                    m_Main.Show();
                    Application.DoEvents();
                }
                return m_Main;
            }
        }
    }
}
