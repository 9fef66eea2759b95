/*
 * Checks the text that Constants.ToString gives each enum value, including values cast past the
 * named members, and checks that SelectBitLim turns its three flags into a bit-limiting method.
 */
using DotNETRoutines;
using Xunit;
using static DotNETRoutines.Constants;

namespace DotNETRoutines.Tests
{
    public class ConstantsTests
    {
        [Fact]
        public void LabelsNameEachValueAndFallBackOutsideTheNamedCases()
        {
            Assert.Equal("Hanning", Constants.ToString(WindowConstants.wndHanning));
            // A cast past the named members still gets a label, not an error.
            Assert.Equal("None", Constants.ToString((WindowConstants)7));
            Assert.Equal("Offset Binary", Constants.ToString(NumberFormats.OffsetBinary));
            Assert.Equal("Two's Complement", Constants.ToString((NumberFormats)5));
            Assert.Equal("Signed, Wrapped, Rounded", Constants.ToString(BitLimConstants.swr));
            Assert.Equal("Unsigned, Wrapped, Truncated", Constants.ToString((BitLimConstants)9));
        }

        [Fact]
        public void SelectBitLimBuildsEachMethodFromItsFlags()
        {
            // The flags weigh 4, 2 and 1, so each enum value from 0 to 7 equals its own flag
            // pattern; for example, unsigned and truncated give 4 + 1 = 5, which is uct.
            for (int v = 0; v < 8; v++)
                Assert.Equal((BitLimConstants)v, Constants.SelectBitLim((v & 4) != 0, (v & 2) != 0, (v & 1) != 0));
            Assert.Equal(BitLimConstants.uct, Constants.SelectBitLim(true, false, true));
        }
    }
}
