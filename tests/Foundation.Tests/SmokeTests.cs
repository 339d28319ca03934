using Xunit;

namespace Foundation.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void LogStringsResolve()
        {
            Assert.NotNull(DataServerResources.Properties.LogStrings.ResourceManager);
        }
    }
}
