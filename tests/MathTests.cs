/*
 * Exercises the static Math helpers on small arrays and checks them against results worked by
 * hand. The areas covered are decibel and log conversion, array shifting and slicing, complex
 * magnitude and phase, element-wise and complex arithmetic, convolution, bit manipulation,
 * fixed-point limiting and simple statistics. Near is shared with the other test classes through a
 * static using and compares arrays element by element within an absolute tolerance. Array methods
 * return new arrays and leave their input unchanged, while overloads that take a destination write
 * into it. Empty input gives an empty result throughout.
 */
using System;
using DotNETRoutines;
using Xunit;
using static DotNETRoutines.Constants;

namespace DotNETRoutines.Tests
{
    public class MathTests
    {
        /// <summary>
        /// Fails first on a length mismatch, then on the first element whose absolute difference
        /// exceeds the tolerance, naming its index.
        /// </summary>
        internal static void Near(double[] expected, double[] actual, double tolerance = 1e-9)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.True(System.Math.Abs(expected[i] - actual[i]) <= tolerance, $"[{i}]: expected {expected[i]}, got {actual[i]}");
        }

        [Fact]
        public void DecibelScale()
        {
            // dB takes the magnitude and scales by 20, so -100 gives 20·log10(100) = 40; dBSq
            // scales by 10, and the inverses undo these (40 dB gives 10^2).
            Assert.Equal(40.0, Math.dB(-100.0), 9);
            Assert.Equal(20.0, Math.dBSq(100.0), 9);
            Assert.Equal(100.0, Math.dBInv(40.0), 9);
            Assert.Equal(100.0, Math.dBInvSq(20.0), 9);
            Assert.Equal(-3.0, Math.Log2(0.125), 9);
            Assert.Equal(20.0, Math.dB(10), 9);
            Near(new[] { 0.0, 20.0 }, Math.dB(new[] { 1.0, 10.0 }));
            Near(new[] { 0.0, 10.0 }, Math.dBSq(new[] { 1.0, 10.0 }));
            Near(new[] { 1.0, 10.0 }, Math.dBInv(new[] { 0.0, 20.0 }));
            Near(new[] { 1.0, 10.0 }, Math.dBInvSq(new[] { 0.0, 10.0 }));
            Near(new[] { 0.0, 10.0 }, Math.Log2(new[] { 1.0, 1024.0 }));
        }

        [Fact]
        public void ArrayShaping()
        {
            double[] a = { 1, 2, 3, 4 };
            // A positive count shifts left and zero-fills the tail; a negative count shifts right
            // and zero-fills the head.
            Near(new double[] { 3, 4, 0, 0 }, Math.Advance(a, 2));
            Near(new double[] { 0, 1, 2, 3 }, Math.Advance(a, -1));
            Near(new double[] { 1, 2, 3, 4, 9, 8 }, Math.Stack(a, new double[] { 9, 8 }));
            Near(a, Math.Stack(a, new double[0]));
            Near(new double[] { 9, 8 }, Math.Stack(new double[0], new double[] { 9, 8 }));
            // The arguments are a start index and a count: start 1 with count 3 gives elements 1
            // to 3.
            Near(new double[] { 2, 3, 4 }, Math.SubSet(a, 1, 3));
            Near(new double[] { 4, 3, 2, 1 }, Math.FlipLR(a));
            // With a count, only that many leading elements are reversed and returned.
            Near(new double[] { 2, 1 }, Math.FlipLR(a, 2));
            // a is unchanged after all the calls above, so those calls build new arrays.
            Near(new double[] { 1, 2, 3, 4 }, a);
            Near(new double[] { 7, 7, 7 }, Math.CopyConst(7, 3));
            double[] filled = new double[2];
            // This overload fills an existing array in place.
            Math.CopyConst(filled, 5);
            Near(new double[] { 5, 5 }, filled);

            double[] pairs = Math.InterleaveArray(a, new double[] { 5, 6, 7, 8 }, 4);
            Near(new double[] { 1, 5, 2, 6, 3, 7, 4, 8 }, pairs);
            // The arguments are length, start and stride: start 1 with stride 2 picks the second
            // value of each pair, and length 5 with stride 4 stops after indices 0 and 4.
            Near(new double[] { 5, 6, 7, 8 }, Math.DeInterleaveArray(pairs, pairs.Length, 1, 2));
            Near(new double[] { 1, 3 }, Math.DeInterleaveArray(pairs, 5, 0, 4));

            double x = 1, y = 2;
            Math.Swap(ref x, ref y);
            Assert.Equal((2.0, 1.0), (x, y));
        }

        [Fact]
        public void ComplexMagnitude()
        {
            Assert.Equal(5.0, Math.Mag(3, -4), 12);
            Assert.Equal(25.0, Math.MagSq(-3, 4), 12);
            // Phase takes the real part, then the imaginary part, and keeps the quadrant, so (-1,
            // -1) gives -3π/4 rather than π/4.
            Assert.Equal(System.Math.PI / 2, Math.Phase(0, 2), 12);
            Assert.Equal(-3 * System.Math.PI / 4, Math.Phase(-1, -1), 12);
            Near(new[] { 5.0, 1.0 }, Math.Mag(new[] { 3.0, 0.0 }, new[] { 4.0, -1.0 }));
            Near(new[] { 25.0, 1.0 }, Math.MagSq(new[] { 3.0, 0.0 }, new[] { 4.0, -1.0 }));
            Near(new[] { 0.0, System.Math.PI }, Math.Phase(new[] { 1.0, -1.0 }, new[] { 0.0, 0.0 }));
        }

        [Fact]
        public void ElementWiseArithmetic()
        {
            double[] a = { 2, 4, -6 };
            Near(new double[] { 6, 12, -18 }, Math.MultConst(a, 3));
            Near(new double[] { 1, 2, -3 }, Math.DivConst(a, 2));
            Near(new double[] { 3, 5, -5 }, Math.AddConst(a, 1));
            Near(new double[] { 1, 3, -7 }, Math.SubConst(a, 1));
            // Start 1 with count 2 restricts the result to a[1] and a[2], giving 4·2 and -6·2.
            Near(new double[] { 8, -12 }, Math.MultConst(a, 2, 1, 2));
            double[] res = new double[3];
            Math.SubConst(res, a, 2);
            Near(new double[] { 0, 2, -8 }, res);
            // Dividing by zero raises an exception instead of giving infinities.
            Assert.Throws<DivideByZeroException>(() => Math.DivConst(a, 0));

            // Real A gives complex pairs (A[i] + j0) op C.
            Near(new double[] { 2, 4, 4, 8 }, Math.MultComplexConst(new double[] { 1, 2 }, 2, 4, false));
            // 1/(2 + 4j) = (2 - 4j)/20 = 0.1 - 0.2j.
            Near(new double[] { 0.1, -0.2 }, Math.DivComplexConst(new double[] { 1 }, 2, 4, false));
            Near(new double[] { 3, 4 }, Math.AddComplexConst(new double[] { 1 }, 2, 4, false));
            Near(new double[] { -1, -4 }, Math.SubComplexConst(new double[] { 1 }, 2, 4, false));
            // Complex A: (1 + 2j) op (3 - 1j); an odd last double stays 0.
            double[] c = { 1, 2, 9 };
            Near(new double[] { 5, 5, 0 }, Math.MultComplexConst(c, 3, -1, true));
            // (1 + 2j)/(3 - 1j) = (1 + 2j)(3 + 1j)/10 = (1 + 7j)/10.
            Near(new double[] { 0.1, 0.7, 0 }, Math.DivComplexConst(c, 3, -1, true));
            Near(new double[] { 4, 1, 0 }, Math.AddComplexConst(c, 3, -1, true));
            Near(new double[] { -2, 3, 0 }, Math.SubComplexConst(c, 3, -1, true));

            // Two arrays use the shorter length.
            double[] b = { 1, 2, 3, 4 };
            // a has 3 elements and b has 4, so only three products are formed and b[3] is ignored.
            Near(new double[] { 2, 8, -18 }, Math.MultArray(a, b));
            Near(new double[] { 2, 2, -2 }, Math.DivArray(a, b));
            Near(new double[] { 3, 6, -3 }, Math.AddArray(a, b));
            Near(new double[] { 1, 2, -9 }, Math.SubArray(a, b));
            // Complex arrays: (2 + 4j) op (1 + 2j), odd length leaves the last value 0.
            Near(new double[] { -6, 8, 0 }, Math.MultArray(a, b, true));
            // (2 + 4j)/(1 + 2j) is exactly 2.
            Near(new double[] { 2, 0, 0 }, Math.DivArray(a, b, true));
            Near(new double[] { 3, 6, 0 }, Math.AddArray(a, b, true));
            Near(new double[] { 1, 2, 0 }, Math.SubArray(a, b, true));
        }

        [Fact]
        public void Convolution()
        {
            // This is full linear convolution with length 3 + 2 - 1 = 4; the middle terms are 1·1
            // + 2·1 = 3 and 2 + 3 = 5.
            Near(new double[] { 1, 3, 5, 3 }, Math.ConvArray(new double[] { 1, 2, 3 }, new double[] { 1, 1 }, false));
            // 4 = 1·4, 13 = 1·5 + 2·4, 22 = 2·5 + 3·4 and 15 = 3·5.
            Near(new double[] { 4, 13, 22, 15 }, Math.LConv(new double[] { 1, 2, 3 }, new double[] { 4, 5 }));
            // (1 + j, 2) * (1 - j, j) gives the pairs (2, 0), (1, -1), (0, 2); the buffer keeps one spare slot.
            Near(new double[] { 2, 0, 1, -1, 0, 2, 0 }, Math.ConvArray(new double[] { 1, 1, 2, 0 }, new double[] { 1, -1, 0, 1 }, true));
        }

        [Fact]
        public void BitOperations()
        {
            // Only the low n bits are inverted: the low nibble 1010 becomes 0101, while the 1010
            // above it is kept.
            Assert.Equal(0b1010_0101u, Math.BitInvert(0b1010_1010u, 4));
            Assert.Equal(0xFFFFFFFEu, Math.BitInvert(1u, 32));
            // Bits above the width are dropped: the fifth bit of 11100 is lost, and the low 1100
            // reverses to 0011.
            Assert.Equal(0b0011u, Math.BitReverse(0b1_1100u, 4));
            Assert.Equal(0x80000000u, Math.BitReverse(1u, 32));
            // Shifts stay inside the width: 0110 << 2 = 11000 is masked to 1000, and a negative
            // count shifts right.
            Assert.Equal(0b1000u, Math.BitShift(0b0110u, 4, 2));
            Assert.Equal(0b0011u, Math.BitShift(0b1100u, 4, -2));
            // The step is 2^-bits, here 0.25, so 0.7/0.25 = 2.8 rounds to 3 (0.75) and truncates
            // to 2 (0.5). Truncation floors, so -0.7 with step 1 gives -1.
            Assert.Equal(0.75, Math.BitRound(0.7, 2), 12);
            Assert.Equal(0.5, Math.BitTrunc(0.7, 2), 12);
            Assert.Equal(-1.0, Math.BitTrunc(-0.7, 0), 12);

            double[] a = { 5, 12 };
            // With width 3, 5 = 101 becomes 010 = 2. In 12 = 1100 the top bit is kept while the
            // low 100 becomes 011, giving 1011 = 11.
            Near(new double[] { 2, 11 }, Math.BitInvert(a, 3));
            Near(new double[] { 10, 3 }, Math.BitReverse(a, 4));
            // 12 << 1 = 11000 loses its fifth bit to the 4-bit width, which leaves 1000 = 8.
            Near(new double[] { 10, 8 }, Math.BitShift(a, 4, 1));
            Near(new double[] { 0.5, 1.0 }, Math.BitRound(new[] { 0.4, 0.8 }, 1));
            Near(new double[] { 0.0, 0.5 }, Math.BitTrunc(new[] { 0.4, 0.8 }, 1));
            double[] dest = new double[2];
            Math.BitInvert(dest, a, 4);
            Near(new double[] { 10, 3 }, dest);
            // Width 3 maps 101 to itself, and it turns the low 100 of 12 into 001 while dropping
            // the upper bit.
            Math.BitReverse(dest, a, 3);
            Near(new double[] { 5, 1 }, dest);
            Math.BitShift(dest, a, 8, -2);
            Near(new double[] { 1, 3 }, dest);
            Math.BitRound(dest, new[] { 0.26, 0.9 }, 2);
            Near(new double[] { 0.25, 1.0 }, dest);
            Math.BitTrunc(dest, new[] { 0.26, 0.9 }, 2);
            Near(new double[] { 0.25, 0.75 }, dest);
        }

        /// <summary>
        /// For the signed methods the integer bits include the sign, so two integer bits cover -2
        /// to 1; unsigned with three integer bits and one fractional bit covers 0 to 7.5 in steps
        /// of 0.5. Rounding comes before limiting: 3.7 rounds to 4, which saturates to 1 or wraps
        /// modulo 4 to 0. Likewise 8.3 rounds to 8.5 and wraps modulo 8 to 0.5, and an unsigned
        /// -0.5 wraps to 7.5.
        /// </summary>
        [Theory]
        // (X, integer bits, fractional bits, unsigned, wrapped, truncated, expected)
        [InlineData(3.7, 2, 0, false, false, false, 1.0)]
        [InlineData(-5.2, 2, 1, false, false, true, -2.0)]
        [InlineData(3.7, 2, 0, false, true, false, 0.0)]
        [InlineData(2.3, 2, 0, false, true, true, -2.0)]
        [InlineData(9.9, 3, 1, true, false, false, 7.5)]
        [InlineData(-0.3, 3, 1, true, false, true, 0.0)]
        [InlineData(8.3, 3, 1, true, true, false, 0.5)]
        [InlineData(-0.5, 3, 1, true, true, true, 7.5)]
        public void BitLimitingByEachMethod(double x, int intBits, int fracBits, bool unsigned, bool wrapped, bool truncated, double expected)
        {
            BitLimConstants method = Constants.SelectBitLim(unsigned, wrapped, truncated);
            Assert.Equal(expected, Math.BitLim(x, intBits, fracBits, method), 12);
            // The extra 1.0 fits every range tested here, so it passes through unchanged.
            Near(new[] { expected, 1.0 }, Math.BitLim(new[] { x, 1.0 }, intBits, fracBits, method));
            double[] dest = new double[1];
            Math.BitLim(dest, new[] { x }, intBits, fracBits, method);
            Assert.Equal(expected, dest[0], 12);
        }

        [Fact]
        public void Statistics()
        {
            double[] a = { 3, -7, 9, 9, -7 };
            Assert.Equal(System.Math.Sqrt(12.5), Math.CalculateRMS(new double[] { 3, 4 }), 12);
            // Ties go to the first index: 9 appears at indices 2 and 3, and -7 at indices 1 and 4.
            Assert.Equal(2, Math.MaxPos(a));
            Assert.Equal(9.0, Math.MaxVal(a));
            Assert.Equal(1, Math.MinPos(a));
            Assert.Equal(-7.0, Math.MinVal(a));
            // The sum is 3 - 7 + 9 + 9 - 7 = 7, so the average is 7/5 = 1.4; the absolute values
            // sum to 35, averaging 7.
            Assert.Equal(7.0, Math.Sum(a), 12);
            Assert.Equal(35.0, Math.SumAbs(a), 12);
            Assert.Equal(1.4, Math.Avg(a), 12);
            Assert.Equal(7.0, Math.AvgAbs(a), 12);
            // The result is positive whatever the signs, and a zero argument gives the magnitude
            // of the other.
            Assert.Equal(6.0, Math.GCF(-48, 18));
            Assert.Equal(5.0, Math.GCF(-5, 0));
        }

        [Fact]
        public void EmptyInputGivesEmptyArray()
        {
            double[] e = new double[0];
            Assert.Empty(Math.Advance(e, 1));
            Assert.Empty(Math.Stack(e, e));
            Assert.Empty(Math.SubSet(e, 0, 0));
            Assert.Empty(Math.CopyConst(1, 0));
            Assert.Empty(Math.InterleaveArray(e, e, 0));
            // Start 1 already equals the length 1, so nothing is taken.
            Assert.Empty(Math.DeInterleaveArray(new double[] { 1 }, 1, 1, 1));
            Assert.Empty(Math.MultConst(e, 2));
            Assert.Empty(Math.DivConst(e, 2));
            Assert.Empty(Math.MultComplexConst(e, 1, 1, true));
            // The empty first array limits the result to zero elements.
            Assert.Empty(Math.AddArray(e, new double[] { 1 }));
            Assert.Empty(Math.ConvArray(e, new double[] { 1 }, false));
            Assert.Empty(Math.LConv(e, new double[] { 1 }));
            Assert.Empty(Math.BitInvert(e, 1));
            Assert.Empty(Math.BitRound(e, 1));
            Assert.Empty(Math.BitLim(e, 1, 1, BitLimConstants.scr));
        }
    }
}
