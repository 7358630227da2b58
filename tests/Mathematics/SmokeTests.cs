using Xunit;

namespace Tests.Mathematics
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() => Assert.True(true);
    }
}
