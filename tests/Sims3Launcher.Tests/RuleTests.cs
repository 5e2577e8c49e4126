using Sims3Launcher.Localization;
using Xunit;

namespace Sims3Launcher.Tests
{
    public class RuleTests
    {
        [Fact]
        public void SizeStringUsesBinaryUnits()
        {
            Assert.Equal("1 KB", LocaleUtils.GenerateSizeString(1536));
        }
    }
}
