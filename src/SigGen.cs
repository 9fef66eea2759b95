/*
 * Wraps a native sine-wave generator. Callers describe one or more tones with GeneratorParameters,
 * and GetSineWave allocates the output buffer, turns the flags into 16-bit 0 or 1 values and lets
 * the native routine fill the buffer in place. The struct and the import signature must match the
 * native layout and argument order exactly, because both cross the boundary by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace DotNETRoutines
{
    public class SigGen
    {
        /// <summary>
        /// Sequential layout with Pack=4 places the nine doubles in declaration order with 4-byte
        /// packing, which the native side must share; adding, removing or reordering fields changes
        /// what it reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        public struct GeneratorParameters
        {
            public double freq;
            public double fund_db;
            public double phase_deg;
            public double noise_db;
            public double idc_db;
            public double qdc_db;
            public double phaseErr_deg;
            public double ampErr_db;
            public double min_db;

            /// <summary>
            /// The three-argument form fills the rest with fixed values: -1e3 for noise_db, idc_db
            /// and qdc_db, zero for both error terms, and -500 for min_db.
            /// </summary>
            public GeneratorParameters(double freq, double fund_db, double phase_deg) : this(freq, fund_db, phase_deg, -1e3, -1e3, -1e3, 0.0, 0.0, -500.0) { }
            public GeneratorParameters(double freq, double fund_db, double phase_deg, double noise_db, double idc_db, double qdc_db, double phaseErr_deg, double ampErr_db, double min_db)
            {
                this.freq = freq;
                this.fund_db = fund_db;
                this.phase_deg = phase_deg;
                this.noise_db = noise_db;
                this.idc_db = idc_db;
                this.qdc_db = qdc_db;
                this.phaseErr_deg = phaseErr_deg;
                this.ampErr_db = ampErr_db;
                this.min_db = min_db;
            }
        }

        /// <summary>
        /// Gen and OutputArray are passed by reference to their first element, so the native code
        /// sees contiguous memory for the array of structs and for the double buffer.
        /// </summary>
        [DllImport("SigGenLib.dll", EntryPoint = "GetSineWave")]
        private static extern int _GetSineWave(ref GeneratorParameters Gen, int gen_count, ref double OutputArray, int sample_count, double fSamp, double amp, Int16 normalize, Int16 complex_data, Int16 res);

        public static double[] GetSineWave(GeneratorParameters[] Gen, int gen_count, int sample_count, double fSamp, double amp, bool normalize, bool ComplexData, short res)
        {
            // Complex data takes two doubles per sample, so 1024 samples give 2048 doubles; real
            // data takes one double per sample.
            double[] ret = new double[ComplexData ? sample_count * 2 : sample_count];
            // Gen must hold at least gen_count entries; an empty Gen throws at Gen[0] before the
            // native call, and a sample_count of zero gives an empty array that throws at ret[0].
            _GetSineWave(ref Gen[0], gen_count, ref ret[0], sample_count, fSamp, amp, Convert.ToInt16((normalize) ? 1 : 0), Convert.ToInt16(ComplexData ? 1 : 0), res);
            return ret;
        }

        public static double[] GetSineWave(GeneratorParameters Gen, int sample_count, double fSamp, double amp, bool ComplexData, short res)
        {
            double[] ret = new double[ComplexData ? sample_count * 2 : sample_count];
            // One generator, passed by ref directly. This overload never normalizes.
            _GetSineWave(ref Gen, 1, ref ret[0], sample_count, fSamp, amp, Convert.ToInt16(false), Convert.ToInt16(ComplexData ? 1 : 0), res);
            return ret;
        }
    }
}
