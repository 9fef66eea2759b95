/*
 * Checks the Signal transforms, Hilbert, histogram, filter gain and window routines against tones
 * built by Tone and against values worked by hand. Complex data is interleaved as real and
 * imaginary pairs throughout. Results are compared with Near from MathTests, and every routine
 * must return an empty array for empty input.
 */
using System;
using DotNETRoutines;
using Xunit;
using static DotNETRoutines.Constants;
using static DotNETRoutines.Tests.MathTests;

namespace DotNETRoutines.Tests
{
    public class SignalTests
    {
        /// <summary>
        /// Sample k is f(2π·bin·k/n), so the tone completes bin cycles over n samples.
        /// </summary>
        static double[] Tone(int n, int bin, Func<double, double> f)
        {
            double[] x = new double[n];
            for (int k = 0; k < n; k++)
                x[k] = f(2 * System.Math.PI * bin * k / n);
            return x;
        }

        [Fact]
        public void FourierTransforms()
        {
            // e^(+j2pi 2k/8), interleaved, is bin 2 of the direct transform, scaled by 1/N to 1.
            double[] x = Math.InterleaveArray(Tone(8, 2, System.Math.Cos), Tone(8, 2, System.Math.Sin), 8);
            double[] expected = new double[16];
            // Index 4 holds the real part of bin 2 in the interleaved output.
            expected[4] = 1;
            Near(expected, Signal.FFT(x));
            Near(x, Signal.IFFT(Signal.FFT(x)));

            double[] z = { 1, -2, 0.5, 3, -1, 0, 2, 2 };
            Near(z, Signal.ComplexIFFT(Signal.ComplexFFT(z)));
            // z holds four complex values, so bin 0 is their sum (2.5, 3) divided by 4.
            Near(new double[] { 0.625, 0.75, 0.75, -0.125, -0.625, -1.75, 0.25, -0.875 }, Signal.ComplexFFT(z));

            double[] cosine = Tone(16, 3, System.Math.Cos);
            double[] spectrum = Signal.RealFFT(cosine);
            double[] real = Math.DeInterleaveArray(spectrum, spectrum.Length, 0, 2);
            expected = new double[16];
            // A real cosine at bin 3 shows up at bin 3 and at its mirror 16 - 3 = 13, each with a
            // real part of 1.
            expected[3] = expected[13] = 1;
            Near(expected, real);
            Near(cosine, Signal.RealIFFT(spectrum));
        }

        [Fact]
        public void HilbertGivesTheMatchingSine()
        {
            double[] cosine = Tone(32, 4, System.Math.Cos);
            double[] sine = Tone(32, 4, System.Math.Sin);
            double[] z = Signal.Hilbert(cosine);
            // The even entries of z are checked against the even samples of the cosine, and the
            // odd entries against the even samples of the sine.
            Near(Math.DeInterleaveArray(cosine, 32, 0, 2), Math.DeInterleaveArray(z, 32, 0, 2));
            Near(Math.DeInterleaveArray(sine, 32, 0, 2), Math.DeInterleaveArray(z, 32, 1, 2));
        }

        [Fact]
        public void HistogramCountsEachCode()
        {
            double[] a = { 0, 0.4, 1, 2.6, 3, -1, 4, 3.49, -0.6 };
            // Two bits give codes 0 to 3, and values round to the nearest code, so 2.6 and 3.49
            // count as 3. The values -1, 4 and -0.6 (which rounds to -1) fall outside that range
            // and are not counted.
            Near(new double[] { 2, 1, 0, 3 }, Signal.Histogram(a, 2));
        }

        [Fact]
        public void FilterGain()
        {
            double[] average = { 0.5, 0.5 };
            Assert.Equal(1.0, Signal.Gain(average, 0), 12);
            // Frequencies are fractions of the sample rate: at 0.25 the response is |0.5 - 0.5j| =
            // √0.5, and at 0.5 the two taps cancel.
            Near(new[] { 1.0, System.Math.Sqrt(0.5), 0.0 }, Signal.Gain(average, new[] { 0.0, 0.25, 0.5 }));
            double[] one = { 1 }, pole = { 1, -0.5 };
            // A numerator of {1} over 1 - 0.5z^-1 gives 1/0.5 = 2 at DC, and 1/1.5 at half the
            // sample rate, where z^-1 = -1.
            Assert.Equal(2.0, Signal.IRGain(one, pole, 0), 12);
            Near(new[] { 2.0, 1 / 1.5 }, Signal.IRGain(one, pole, new[] { 0.0, 0.5 }));
            // A single frequency over empty coefficients throws, while the array overload with no
            // frequencies returns an empty array.
            Assert.Throws<IndexOutOfRangeException>(() => Signal.Gain(new double[0], 0.1));
        }

        [Fact]
        public void Windows()
        {
            Near(new double[] { 1, 1, 1, 1 }, Signal.GetWindowArray(4, WindowConstants.wndNone));
            // A window value outside the named cases falls back to all ones.
            Near(new double[] { 1, 1 }, Signal.GetWindowArray(2, (WindowConstants)9));
            double[] bh = Signal.GetWindowArray(8, WindowConstants.wndBH4);
            // Point k uses the angle 2πk/N, so bh[4] is the peak of 1. At bh[2] the angle is π/2,
            // which leaves only the constant term and the cos 2θ term.
            Assert.Equal(0.00006, bh[0], 12);
            Assert.Equal(1.0, bh[4], 12);
            Assert.Equal(0.35875 - 0.14128, bh[2], 12);
            // Hanning follows 0.5 - 0.5cos(2πk/N), which gives 0, 0.5, 1 and 0.5 for N = 4.
            Near(new[] { 0, 0.5, 1, 0.5 }, Signal.GetWindowArray(4, WindowConstants.wndHanning));
            Assert.Empty(Signal.GetWindowArray(0, WindowConstants.wndHanning));
            // A size of zero or less gives an empty window.
            Assert.Empty(Signal.GetWindowArray(-3, WindowConstants.wndBH4));
        }

        [Fact]
        public void EmptyInputGivesEmptyArray()
        {
            double[] e = new double[0];
            Assert.Empty(Signal.FFT(e));
            Assert.Empty(Signal.IFFT(e));
            Assert.Empty(Signal.RealFFT(e));
            Assert.Empty(Signal.RealIFFT(e));
            Assert.Empty(Signal.ComplexFFT(e));
            Assert.Empty(Signal.ComplexIFFT(e));
            Assert.Empty(Signal.Hilbert(e));
            Assert.Empty(Signal.Histogram(e, 3));
            Assert.Empty(Signal.Gain(e, e));
            Assert.Empty(Signal.IRGain(e, e, e));
        }
    }
}
