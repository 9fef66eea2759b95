/*
 * Checks SigGen.GetSineWave against cosines computed directly at the sample rate Fs. The cases
 * cover level in dB and phase in degrees, summing and normalising several generators, interleaved
 * I/Q output with quadrature errors, DC offsets, the level floor, quantisation and noise. The
 * comparisons use the Near helper from MathTests.
 */
using System;
using DotNETRoutines;
using Xunit;
using static DotNETRoutines.SigGen;
using static DotNETRoutines.Tests.MathTests;

namespace DotNETRoutines.Tests
{
    public class SigGenTests
    {
        const double Fs = 1000;

        /// <summary>
        /// Builds amp·f(2π·freq·k/Fs + phase in radians) for k from 0, with f defaulting to cosine.
        /// </summary>
        static double[] Cosine(int n, double amp, double freq, double phaseDeg, Func<double, double> f = null)
        {
            double[] y = new double[n];
            for (int k = 0; k < n; k++)
                y[k] = amp * (f ?? System.Math.Cos)(2 * System.Math.PI * freq * k / Fs + phaseDeg * System.Math.PI / 180);
            return y;
        }

        /// <summary>
        /// Fills every GeneratorParameters field and passes the third argument, the phase, as 0.
        /// </summary>
        static GeneratorParameters Full(double freq, double fund, double noise, double idc, double qdc, double phaseErr, double ampErr, double min)
            => new GeneratorParameters(freq, fund, 0, noise, idc, qdc, phaseErr, ampErr, min);

        [Fact]
        public void RealToneEqualsTheCosine()
        {
            double[] y = SigGen.GetSineWave(new GeneratorParameters(100, -6, 30), 64, Fs, 2, false, 0);
            // -6 dB scales by 10^(-6/20) = 10^-0.3, and the amplitude argument 2 multiplies on
            // top.
            Near(Cosine(64, 2 * System.Math.Pow(10, -0.3), 100, 30), y);
        }

        [Fact]
        public void GeneratorsAddAndNormalize()
        {
            var gens = new[] { new GeneratorParameters(50, 0, 0), new GeneratorParameters(120, -20, 90) };
            Near(Math.AddArray(Cosine(100, 1, 50, 0), Cosine(100, 0.1, 120, 90)), SigGen.GetSineWave(gens, 2, 100, Fs, 1, false, false, 0));
            // A count of 1 uses only the first generator.
            Near(Cosine(100, 1, 50, 0), SigGen.GetSineWave(gens, 1, 100, Fs, 1, false, false, 0));

            // Two unit 50 Hz tones sum to a peak of 2, and normalising brings the result to the
            // amplitude argument 1.5.
            double[] normalized = SigGen.GetSineWave(new[] { gens[0], gens[0] }, 2, 100, Fs, 1.5, true, false, 0);
            Near(Cosine(100, 1.5, 50, 0), normalized);
        }

        [Fact]
        public void ComplexOutputCarriesTheQuadratureErrors()
        {
            // Levels of -1000 dB contribute nothing, which leaves only the tone; the output holds
            // 32 I/Q pairs.
            double[] iq = SigGen.GetSineWave(Full(100, 0, -1000, -1000, -1000, 10, -6, -500), 32, Fs, 1, true, 0);
            Assert.Equal(64, iq.Length);
            Near(Cosine(32, 1, 100, 0), Math.DeInterleaveArray(iq, 64, 0, 2));
            // The Q channel is the sine, scaled by the -6 dB amplitude error and shifted by the
            // 10° phase error.
            Near(Cosine(32, System.Math.Pow(10, -0.3), 100, 10, System.Math.Sin), Math.DeInterleaveArray(iq, 64, 1, 2));
        }

        [Fact]
        public void OffsetsAndTheFloor()
        {
            // The tone sits at the floor and is left out; the offsets are above it.
            double[] iq = SigGen.GetSineWave(Full(100, -100, -1000, -20, -40, 0, 0, -100), 4, Fs, 2, true, 0);
            Near(new[] { 0.2, 0.02, 0.2, 0.02, 0.2, 0.02, 0.2, 0.02 }, iq);
            // A floor of -10 dB lies above the offsets and above the -30 dB noise, so every value
            // is exactly zero.
            iq = SigGen.GetSineWave(Full(100, -100, -30, -20, -40, 0, 0, -10), 4, Fs, 2, true, 0);
            Near(new double[8], iq, 0);
        }

        [Fact]
        public void ResolutionQuantisesAndClips()
        {
            double[] y = SigGen.GetSineWave(new GeneratorParameters(70, 0, 0), 50, Fs, 1, false, 3);
            double[] expected = Cosine(50, 1, 70, 0);
            for (int k = 0; k < expected.Length; k++)
                expected[k] = System.Math.Clamp(System.Math.Floor(expected[k] / 0.25 + 0.5) * 0.25, -1, 0.75);
            Near(expected, y);
            Assert.Equal(0.75, y[0]);
        }

        [Fact]
        public void NoiseHasItsLevelAndRepeats()
        {
            var noise = Full(100, -1000, -20, -1000, -1000, 0, 0, -500);
            double[] iq = SigGen.GetSineWave(noise, 8192, Fs, 1, true, 0);
            double[] i = Math.DeInterleaveArray(iq, iq.Length, 0, 2), q = Math.DeInterleaveArray(iq, iq.Length, 1, 2);
            // Noise at -20 dB gives an RMS near 0.1 on each channel, and the mean of I·Q must stay
            // near zero.
            Assert.InRange(Math.CalculateRMS(i), 0.095, 0.105);
            Assert.InRange(Math.CalculateRMS(q), 0.095, 0.105);
            Assert.InRange(System.Math.Abs(Math.Avg(Math.MultArray(i, q))), 0, 0.001);
            // A second call with the same parameters must return an identical array.
            Assert.Equal(iq, SigGen.GetSineWave(noise, 8192, Fs, 1, true, 0));
        }
    }
}
