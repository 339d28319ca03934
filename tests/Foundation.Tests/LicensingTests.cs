/*
 * Asserts that a new LicenseChecker refuses its licence check when it is called with one fixed set
 * of five string arguments.
 */
using TelnoTro;
using Xunit;

namespace Foundation.Tests
{
    public class LicensingTests
    {
        [Fact]
        public void LicenceCheckIsRefused()
        {
            // The arguments DataServerHostService.licenseCheck passes.
            Assert.False(new LicenseChecker().licenseCheck("DSVR_Option.DataServer", "1.0", "RENVATEC", "2014.0312",
                "https://licensing.vendor.example/flexnet/services"));
        }
    }
}
