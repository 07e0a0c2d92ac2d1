using EOSDigital.API;
using Xunit;

namespace Lib.Tests
{
    public class CameraValueTests
    {
        [Fact]
        public void MeteringModeIsFoundByCodeAndByLabel()
        {
            Assert.Equal("Evaluative", MeteringModeValues.GetValue(3).StringValue);
            Assert.Equal(5, MeteringModeValues.GetValue("Center-weighted averaging").IntValue);
        }

        [Fact]
        public void UnknownMeteringModeIsNotValid()
        {
            Assert.Same(MeteringModeValues.NotValid, MeteringModeValues.GetValue(2));
            Assert.Same(MeteringModeValues.NotValid, MeteringModeValues.GetValue("Matrix"));
        }
    }
}
