// Generates a tone, windows it, takes its spectrum and reports the peak.
using System;
using DotNETRoutines;
using static DotNETRoutines.Constants;
using Math = DotNETRoutines.Math;

const int N = 1024;            // samples, a power of two
const double fSamp = 48000;    // Hz
const double freq = 4687.5;    // Hz, bin 100 of 1024 at 48 kHz
const double level = -6;       // dB below full scale

// One generator with no noise, offsets or quadrature errors, full scale 1.
double[] tone = SigGen.GetSineWave(new SigGen.GeneratorParameters(freq, level, 0), N, fSamp, 1, false, 0);

// Four-term Blackman-Harris window; its mean is the gain a tone sees through it.
WindowConstants windowType = WindowConstants.wndBH4;
double[] window = Signal.GetWindowArray(N, windowType);
double[] windowed = Math.MultArray(tone, window);

// RealFFT gives N interleaved (re, im) bins, scaled so a full-scale tone reads 1.
double[] spectrum = Signal.RealFFT(windowed);
double[] re = Math.DeInterleaveArray(spectrum, spectrum.Length, 0, 2);
double[] im = Math.DeInterleaveArray(spectrum, spectrum.Length, 1, 2);
double[] magnitude = Math.Mag(re, im);
double[] levels = Math.dB(Math.DivConst(magnitude, Math.Avg(window)));

// The peak among the bins below half the sample rate.
int peak = Math.MaxPos(Math.SubSet(levels, 0, N / 2 - 1));

Console.WriteLine($"Window:    {Constants.ToString(windowType)}");
Console.WriteLine($"Peak bin:  {peak} of {N}");
Console.WriteLine($"Frequency: {peak * fSamp / N:F1} Hz");
Console.WriteLine($"Level:     {levels[peak]:F2} dB");
