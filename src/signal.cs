using System;
using System.Runtime.InteropServices;
using static DotNETRoutines.Constants;

namespace DotNETRoutines
{

    /// <summary>
    /// All public members are static wrappers that pin the first element of a managed array and
    /// pass its length to SignalLib.dll. Each returns a new empty array for empty input, except the
    /// single-frequency Gain and IRGain overloads, which throw.
    /// </summary>
    public sealed class Signal
    {
        /// <summary>
        /// Performs fast Fourier transform
        /// </summary>
        /// <param name="Data"> Data containing the complex input values (real and imaginary parts are interleaved. Last values of the input data array are ignored if size is odd number). Array size must be a power of two</param>
        /// <param name="n">Array size. Must be a power of two</param>
        /// <param name="iSign">If set to 1, takes the inverse transform; otherwise takes the direct transform</param>
        [DllImport("SignalLib.dll", EntryPoint = "FFT")]
        private static extern void FFT(ref Double Data, int n, short iSign);
        /// <summary>
        /// Computes the analytic signal representation by the Hilbert transform
        /// </summary>
        /// <param name="Res">Output array containing the analytic signal (1/2 length of the original data)</param>
        /// <param name="A">Input data to be transformed (must be power of two)</param>
        /// <param name="N">Array size (must be power of two)</param>
        [DllImport("SignalLib.dll", EntryPoint = "Hilbert")]
        private static extern void Hilbert(ref Double Res, ref Double A, int n);

        /// <summary>
        /// Computes the histogram of input data
        /// </summary>
        /// <param name="Res">Output array containing the histogram</param>
        /// <param name="A">Input data to be transformed</param>
        /// <param name="N">Array size</param>
        /// <param name="b">Number of bits: one histogram bin is computed for each of the 2^b codes</param>
        [DllImport("SignalLib.dll", EntryPoint = "Histogram")]
        private static extern void Histogram(ref Double Res, ref Double A, int n, int b);
        /// <summary>
        /// Calculates the gain factor of FIR filter at given frequency 
        /// </summary>
        /// <param name="Coef">Filter coeficents array</param>
        /// <param name="nTaps">Filter coeficents array size</param>
        /// <param name="f">Evaluation frequency</param>
        /// <returns>The gain factor at frequency 'f'</returns>
        [DllImport("SignalLib.dll", EntryPoint = "Gain")]
        private static extern Double Gain(ref Double Coef, int nTaps, Double f);
        /// <summary>
        /// Calculates the gain factor of IIR filter at given frequency 
        /// </summary>
        /// <param name="Coef">Filter coefficents array</param>
        /// <param name="nTaps">Filter coefficent array size</param>
        /// <param name="f">Evaluation frequency</param>
        /// <returns>The gain factor at frequency 'f'</returns>
        [DllImport("SignalLib.dll", EntryPoint = "IRGain")]
        private static extern Double IRGain(ref Double NCoef, int nNTaps, ref Double DCoef, int nDTaps, Double f);
        /// <summary>
        /// Fills an array with window coefficents
        /// </summary>
        /// <param name="Wnd">Data array to be filled with window coefficents</param>
        /// <param name="Length">Window array size</param>
        /// <param name="WndType">Window type (see WindowType enumeration)</param>
        [DllImport("SignalLib.dll", EntryPoint = "GetWindowArray")]
        private static extern int GetWindowArray(ref Double Wnd, int Length, short WndType);

        #region Fourier tranforms

        /// <summary>
        /// Performs fast Fourier transform
        /// </summary>
        /// <param name="Data">Input data - array of complex numbers</param>
        /// <returns>Array containing the FFT values</returns>
        public static Double[] FFT(Double[] Data)
        {
            unchecked
            {
                if (Data.Length > 0)
                {
                    // Math.DivConst is given Data.Length / 2, the number of interleaved complex
                    // values, so 8 doubles give 4. The native call then works on that returned
                    // array, never on Data.
                    Double[] result = Math.DivConst(Data, Data.Length / 2);
                    // The native routine writes through a reference to the first element, so the
                    // array must be contiguous and hold exactly result.Length doubles. Here that
                    // is a power of two.
                    FFT(ref result[0], result.Length, -1);
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        /// <summary>
        /// Performs inverse fast Fourier transform
        /// </summary>
        /// <param name="Data">Input data - array of complex numbers</param>
        /// <returns>Array containing the IFFT values</returns>
        public static Double[] IFFT(Double[] Data)
        {
            unchecked
            {
                if (Data.Length > 0)
                {
                    // A copy is taken so that the native transform does not overwrite the caller's
                    // array.
                    Double[] result = new Double[Data.Length];
                    System.Array.Copy(Data, result, Data.Length);
                    // This runs the same direction flag as FFT. The loop below then mirrors the
                    // output bins so they come out in inverse order.
                    FFT(ref result[0], result.Length, -1);

                    //swapping the values in result array
                    if (result.Length / 2 % 2 == 0)
                    {
                        // With an even number of complex values the middle bin maps onto itself
                        // and stays put. For example, Length 8 has 4 bins, so only k = 2 runs:
                        // [2]<->[6] and [3]<->[7], and the pair at index 4 is left as is.
                        for (int k = 2; k <= result.Length / 2 - 2; k += 2)
                        {
                            Math.Swap(ref result[k], ref result[result.Length - k]);
                            Math.Swap(ref result[k + 1], ref result[result.Length - k + 1]);
                        }
                    }
                    else {
                        // With an odd number of complex values there is no self-mapped middle bin.
                        // For example, Length 6 has 3 bins, so k = 2 runs: [2]<->[4] and
                        // [3]<->[5].
                        for (int k = 2; k <= result.Length / 2 - 1; k += 2)
                        {
                            Math.Swap(ref result[k], ref result[result.Length - k]);
                            Math.Swap(ref result[k + 1], ref result[result.Length - k + 1]);
                        }
                    }
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        /// <summary>
        /// Performs real fast Fourier transform
        /// </summary>
        /// <param name="Data">Input sequence containing real values to be transformed</param>
        /// <returns>Array containing the real FFT transformed input values of Data. Output array size is Data array size * 2.</returns>
        public static Double[] RealFFT(Double[] Data)
        {
            unchecked
            {
                if (Data.Length > 0)
                {
                    // Each real sample is paired with a zero imaginary part, so the complex input,
                    // and the output, is twice Data.Length. For example, 4 samples give 8 doubles.
                    Double[] result = FFT(Math.InterleaveArray(Data, Math.CopyConst(0, Data.Length), Data.Length));
                    // Every output value is doubled. RealIFFT halves its input before
                    // transforming, so the two stay matched.
                    for (int k = 0; k <= result.Length - 1; k++)
                        result[k] = result[k] * 2;
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        /// <summary>
        /// Performs inverse of real fast Fourier transform
        /// </summary>
        /// <param name="Data">Input sequence to perform inverse transform</param>
        /// <returns>Array containing the inverse real FFT transformed input values of Data. Output array size is Data array size / 2 .</returns>
        public static Double[] RealIFFT(Double[] Data)
        {
            unchecked
            {
                if (Data.Length > 0)
                {
                    // A copy is taken because the halving loop writes into result and must not
                    // change Data.
                    Double[] result = new Double[Data.Length];
                    System.Array.Copy(Data, result, Data.Length);
                    for (int k = 0; k <= result.Length - 1; k++)
                        result[k] = result[k] / 2;
                    // After the inverse transform only every second value, starting at offset 0,
                    // is kept. That is the real part, so the output is half the input length.
                    return Math.DeInterleaveArray(IFFT(result), result.Length, 0, 2);
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        /// <summary>
        /// Performs complex fast Fourier transform
        /// </summary>
        /// <param name="Data">Input data - array of complex numbers</param>
        /// <returns>Array containing the complex FFT transformed input values of Data. Output array size is the same as Data size</returns>
        public static Double[] ComplexFFT(Double[] Data)
        {
            // An empty input returns an empty array here instead of reaching result[0] in FFT. The
            // FFT overload already does the same check.
            if (Data.Length > 0)
            {
                return FFT(Data);
            }
            else
            {
                return new Double[0];
            }
        }
        /// <summary>
        /// Performs inverse of complex fast Fourier transform
        /// </summary>
        /// <param name="Data">Input sequence to perform inverse transform</param>
        /// <returns>Array containing the complex inverse FFT transformed input values of Data. Output array size is the same as Data size</returns>
        public static Double[] ComplexIFFT(Double[] Data)
        {
            if (Data.Length > 0)
            {
                return IFFT(Data);
            }
            else
            {
                return new Double[0];
            }
        }
        #endregion
        #region Hilbert
        /// <summary>
        /// Computes the analytic signal representation by the Hilbert transform
        /// </summary>
        /// <param name="A">Input data array to be transformed (must be power of two)</param>
        /// <returns>Array containing the single-sided analytic signal (1/2 length of the original data)</returns>
        public static Double[] Hilbert(Double[] A)
        {
            unchecked
            {
                if (A.Length > 0)
                {
                    // The result has the same length as A, not half of it. The native routine
                    // writes into this buffer through result[0].
                    Double[] result = new Double[A.Length];
                    // A null A throws before the native call. A.Length must be a power of two for
                    // the native routine.
                    Hilbert(ref result[0], ref A[0], A.Length);
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        #endregion
        #region Histogram
        /// <summary>
        /// Computes the histogram of input data
        /// </summary>
        /// <param name="A">Input data to be transformed</param>
        /// <param name="b">Number of bits: one histogram bin is computed for each of the 2^b codes</param>
        public static Double[] Histogram(Double[] A, int b)
        {
            unchecked
            {
                // Only A is checked for emptiness. b is passed to native code unvalidated.
                if (A.Length > 0)
                {
                    Double[] result;
                    // b is the bit count sent to native code, and the buffer holds its 2^b bins.
                    // For example, b = 4 gives 16 doubles. A very large b makes Convert.ToInt32 or
                    // the array allocation throw an OverflowException.
                    result = new Double[System.Convert.ToInt32(System.Math.Pow(2, b) - 1) + 1];
                    Histogram(ref result[0], ref A[0], A.Length, b);
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        #endregion
        #region Filter
        /// <summary>
        /// Calculates the gain factor of FIR filter at given frequency 
        /// </summary>
        /// <param name="Coef">Filter coeficents array</param>
        /// <param name="f">Evaluation frequency</param>
        /// <returns>The gain factor at frequency 'f'</returns>
        public static Double Gain(Double[] Coef, Double f)
        {
            // An empty Coef throws IndexOutOfRangeException at Coef[0] before any native call. A
            // null Coef throws NullReferenceException.
            return Gain(ref Coef[0], Coef.Length, f);
        }
        /// <summary>
        /// Calculates the gain factor of FIR filter at given frequencies 
        /// </summary>
        /// <param name="Coef">Filter coeficents array</param>
        /// <param name="f">Evaluation frequencies array</param>
        /// <returns>Array containing the gain factors at evaluation frequencies</returns>
        public static Double[] Gain(Double[] Coef, Double[] f)
        {
            unchecked
            {
                // An empty f yields an empty array even when Coef is empty, because Coef[0] is
                // never reached.
                if (f.Length > 0)
                {
                    Double[] result = new Double[f.Length];
                    // The same coefficient array is passed on every iteration. Only the frequency
                    // changes, and one gain is produced per entry of f.
                    for (int k = 0; k <= f.Length - 1; k++)
                        result[k] = Gain(ref Coef[0], Coef.Length, f[k]);
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        /// <summary>
        /// Calculates the gain factor of IIR filter at given frequency 
        /// </summary>
        /// <param name="NCoef">Numerator filter coeficents array</param>
        /// <param name="DCoef">Denominator filter coeficents array</param>
        /// <param name="f">Evaluation frequency</param>
        /// <returns>The gain factor at frequency 'f'</returns>
        public static Double IRGain(Double[] NCoef, Double[] DCoef, Double f)
        {
            // Both NCoef and DCoef need at least one element, or Coef[0] access throws before the
            // native call.
            return IRGain(ref NCoef[0], NCoef.Length, ref DCoef[0], DCoef.Length, f);
        }
        /// <summary>
        /// Calculates the gain factor of IIR filter at given frequencies 
        /// </summary>
        /// <param name="NCoef">Numerator filter coefficents array</param>
        /// <param name="DCoef">Denominator filter coefficents array</param>
        /// <param name="f">Evaluation frequencies array</param>
        /// <returns>Array containing the gain factors at evaluation frequencies</returns>
        public static Double[] IRGain(Double[] NCoef, Double[] DCoef, Double[] f)
        {
            unchecked
            {
                if (f.Length > 0)
                {
                    Double[] result = new Double[f.Length];
                    // Each frequency gives one native call with the full numerator and denominator
                    // arrays. The lengths are sent separately, so the two arrays may differ in
                    // size.
                    for (int k = 0; k <= f.Length - 1; k++)
                        result[k] = IRGain(ref NCoef[0], NCoef.Length, ref DCoef[0], DCoef.Length, f[k]);
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns an array containing the window
        /// </summary>
        /// <param name="Length">Window array size</param>
        /// <param name="WndType">Window type</param>
        /// <returns>Array containing the window coefficents</returns>
        public static Double[] GetWindowArray(int Length, WindowConstants WndType)
        {
            unchecked
            {
                // A zero or negative Length returns an empty array and never calls native code,
                // since result[0] would not exist.
                if (Length > 0)
                {
                    Double[] result = new Double[Length];
                    // The enum value is narrowed to short to match the native signature.
                    // Convert.ToInt16 throws an OverflowException for values outside the short
                    // range.
                    GetWindowArray(ref result[0], Length, System.Convert.ToInt16(WndType));
                    return result;
                }
                else
                {
                    return new Double[0];
                }
            }
        }
    }
}
