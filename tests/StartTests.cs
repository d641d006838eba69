using LicenseLib;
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
        }

        // No disk id here, so no valid trial, and no key: Program.CheckLicense would refuse.
        [Fact]
        public void LicenceCheckRefusesWithoutTrialOrKey()
        {
            Assert.True(Program.IsExired);
            Assert.False(LicenseInfo.Instance.IsValid);
        }
    }
}
