using Valdelin.LicenceValidation.Public;
using Xunit;

namespace AlveNia.Tests
{
    public class ValidatorTests
    {
        // Mono has no WMI: the machine reports no disk id, so no request is sent.
        [Fact]
        public void TrialCheckWithoutDiskIdIsNoValidTrialAndNoConnectionError()
        {
            Assert.False(Validator.IsValidTrial(Product.AlveNia));
            Assert.False(Validator.WasConnectionErrors);
            Assert.Equal(string.Empty, Validator.LastError);
        }
    }
}
