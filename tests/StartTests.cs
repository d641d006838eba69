using System.Windows.Forms;
using Xunit;

namespace AlveNia.Tests
{
    public class StartTests
    {
        [Fact]
        public void InitializerStartsAndMainWindowShows()
        {
            Assert.True(App.Main.Visible);
            Assert.NotNull(App.Main.DockPanel);
            Application.DoEvents();
            System.Diagnostics.Process.Start("xwd", "-root -silent -out /tmp/t1.xwd").WaitForExit();
        }
    }
}
