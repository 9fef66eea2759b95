using System;
using System.Runtime.InteropServices;


namespace DotNETRoutines
{
	/// <summary>
	/// Managed wrappers over the exports of MathLib.dll. Array routines pass a reference to element
	/// 0, and the native side reads or writes as many elements as the count argument says. So every
	/// count passed down must fit inside the arrays given. Because this class is named Math, calls
	/// to the framework's Math class are written as System.Math.
	/// </summary>
	public sealed class Math
	{
		#region dllImport Calls

		/// <summary>
		///		unmanaged call to Swap double values
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern void Swap(ref double X, ref double Y);

		/// <summary>
		///		unmanaged call to calculate dB
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double dB(double X);
		/// <summary>
		///		unmanaged call to calculate the dB-squared
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double dBSq(double X);
		/// <summary>
		///		unmanaged call to calculate the inverse of a natural dB
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double dBInv(double X);
		/// <summary>
		///		unmanaged call to calculate the inverse of a squared natural dB
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double dBInvSq(double X);

		/// <summary>
		///		unmanaged call to calculate the log base 2
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double Log2(double X);
		
		/// <summary>
		///		Unmanaged call to advance an array
		/// </summary>
		[DllImport("MathLib.dll")]
		static extern void Advance(ref double Res, ref double A, int Offset, int n);
		/// <summary>
		/// Res must hold aLen + bLen elements. The public wrapper sizes it that way.
		/// </summary>
		[DllImport("MathLib.dll")]
		static extern void Stack(ref double Res, ref double A,int aLen, ref double B,int bLen);
		/// <summary>
		/// Res must hold nEnd - nStart + 1 elements, since the range includes both ends.
		/// </summary>
		[DllImport("MathLib.dll")]
		static extern void SubSet(ref double Res, ref double A,int nStart, int nEnd);
		/// <summary>
		/// Works in place on the n elements starting at A.
		/// </summary>
		[DllImport("MathLib.dll")]
		static extern void FlipLR(ref double A, int n);
		
		/// <summary>
		///		unmanaged call to calculate magnitude
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double Mag(double Re, double Im);
		/// <summary>
		///		unmanaged call to calculate magnitude-squared
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double MagSq(double Re, double Im);
        /// <summary>
        ///		unmanaged call to calculate phase
        /// </summary>
        [DllImport("MathLib.dll")]
        public static extern double Phase(double Re, double Im);
        /// <summary>
        ///		unmanaged call to fill an array with a constant
        /// </summary>
		[DllImport("MathLib.dll")]
		private static extern void CopyConst(ref double Res, double C, int n);
		/// <summary>
		///		unmanaged call to create an interleaved output array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void InterleaveArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		///		unmanaged call to create a deinterleaved output array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void DeInterleaveArray(ref double Res, int rLen, ref double A, int aLen, int nStart, int nInc);
		/// <summary>
		///		unmanaged call to multiply an array by a constant
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void MultConst(ref double Res, ref double A, double C, int n);
		/// <summary>
		/// Complex arrays hold interleaved real/imaginary pairs. Here n counts pairs, not doubles,
		/// and C points at a two-element {real, imaginary} constant.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_MultComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		/// A holds n real values and Res receives n complex pairs, so Res must hold 2n doubles.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Real_MultComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		///		unmanaged call to mutliply two arrays together
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void MultArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		/// n counts interleaved complex pairs, not doubles.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_MultArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		///		unmanaged call to divide an array by a constant
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void DivConst(ref double Res, ref double A, double C, int n);
		/// <summary>
		/// Same layout as Complex_MultComplexConst. n is a pair count and C points at {real,
		/// imaginary}.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_DivComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		/// Real input of n values and complex output of 2n doubles.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Real_DivComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		///		unmanaged call to divide two arrays
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void DivArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		/// n counts interleaved complex pairs.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_DivArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		///		unmanaged call to add a constant to an array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void AddConst(ref double Res, ref double A, double C, int n);
		/// <summary>
		/// n is a pair count, and C points at a two-element {real, imaginary} constant.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_AddComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		/// Real input of n values and complex output of 2n doubles.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Real_AddComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		///		unmanaged call to add two arrays together
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void AddArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		/// n counts interleaved complex pairs.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_AddArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		///		unmanaged call to subtract a constant from an array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void SubConst(ref double Res, ref double A, double C, int n);
		/// <summary>
		/// n is a pair count, and C points at a two-element {real, imaginary} constant.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_SubComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		/// Real input of n values and complex output of 2n doubles.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Real_SubComplexConst(ref double Res, ref double A, ref double C, int n);
		/// <summary>
		///		unmanaged call to subtract an array from another array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void SubArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		/// n counts interleaved complex pairs.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_SubArray(ref double Res, ref double A, ref double B, int n);
		/// <summary>
		///		unmanaged call to convolve two arrays
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void ConvArray(ref double Res, ref double A, ref double B, int a_length, int b_length);
		/// <summary>
		/// The lengths are pair counts. The wrapper halves the double counts before the call.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void Complex_ConvArray(ref double Res, ref double A, ref double B, int a_length, int b_length);
		/// <summary>
		///		Unmanaged call to invert an array's bits
		/// </summary>
		[CLSCompliant(false)]
		[DllImport("MathLib.dll")]
		public static extern uint BitInvert(uint X, ushort b);
		/// <summary>
		/// Marked not CLS-compliant because ushort appears in the signature, the same as for the
		/// scalar form above.
		/// </summary>
		[CLSCompliant(false)]
		[DllImport("MathLib.dll")]
		private static extern void BitInvert_Array(ref double Res, ref double  A, int n, ushort b);
		/// <summary>
		///		Unmanaged call to reverse an array's bits
		/// </summary>
		[CLSCompliant(false)]
		[DllImport("MathLib.dll")]
		public static extern uint BitReverse(uint X, ushort b);
		/// <summary>
		/// Marked not CLS-compliant because of the ushort parameter.
		/// </summary>
		[CLSCompliant(false)]
		[DllImport("MathLib.dll")]
		private static extern void BitReverse_Array(ref double Res, ref double  A, int n, ushort b);
		/// <summary>
		///		Unmanaged call to bit shift an array
		/// </summary>
		[CLSCompliant(false)]
		[DllImport("MathLib.dll")]
		public static extern uint BitShift(uint X, ushort b, short bShift);
		/// <summary>
		/// Marked not CLS-compliant because of the ushort parameter.
		/// </summary>
		[CLSCompliant(false)]
		[DllImport("MathLib.dll")]
		private static extern void BitShift_Array(ref double Res, ref double A, int n, ushort b, short bShift);
		/// <summary>
		///		Unmanaged call for rounding an array
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double BitRound(double X, int b);
		/// <summary>
		/// Array form of BitRound. Res and A both hold n elements.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitRoundArray(ref double Res, ref double A, int n, int b);
		/// <summary>
		///		Unmanaged call for truncating an array
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double BitTrunc(double X, int b);
		/// <summary>
		/// Array form of BitTrunc. Res and A both hold n elements.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitTruncArray(ref double Res, ref double A, int n, int b);
		/// <summary>
		///		Unmanaged call for limiting an array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_scr(double X, int A, int b);
		/// <summary>
		/// The BitLim exports come in eight variants, one per BitLimConstants member. Each has a
		/// scalar form and an array form. The wrapper BitLim chooses the variant from the Method
		/// argument.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_scr(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		/// Variant chosen for BitLimConstants.sct.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_sct(double X, int A, int b);
		/// <summary>
		/// Array form for BitLimConstants.sct.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_sct(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		/// Variant chosen for BitLimConstants.swr.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_swr(double X, int A, int b);
		/// <summary>
		/// Array form for BitLimConstants.swr.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_swr(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		/// Variant chosen for BitLimConstants.swt.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_swt(double X, int A, int b);
		/// <summary>
		/// Array form for BitLimConstants.swt.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_swt(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		/// Variant chosen for BitLimConstants.ucr.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_ucr(double X, int A, int b);
		/// <summary>
		/// Array form for BitLimConstants.ucr.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_ucr(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		/// Variant chosen for BitLimConstants.uct.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_uct(double X, int A, int b);
		/// <summary>
		/// Array form for BitLimConstants.uct.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_uct(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		/// Variant chosen for BitLimConstants.uwr.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_uwr(double X, int A, int b);
		/// <summary>
		/// Array form for BitLimConstants.uwr.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_uwr(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		/// Variant chosen for BitLimConstants.uwt.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double BitLim_uwt(double X, int A, int b);
		/// <summary>
		/// Array form for BitLimConstants.uwt.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void BitLimArray_uwt(ref double Res, ref double A, int n, int C, int b);
		/// <summary>
		///		Unmanaged call to linearly convolve two arrays
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern int LConvLen(int aLen, int bLen);
		/// <summary>
		/// Res must already hold LConvLen(aLen, bLen) elements. The wrapper asks the native side
		/// for that length first.
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern void LConv(ref double Res, ref double A, int aLen, ref double B,int bLen);
		/// <summary>
		///		Unmanaged call to the greatest common factor
		/// </summary>
		[DllImport("MathLib.dll")]
		public static extern double GCF(double X, double Y);
		/// <summary>
		///		Unmanaged call to the maximum position of an array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern int MaxPos(ref double A, int n);
		/// <summary>
		///		Unmanaged call to the maximum value of an array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double MaxVal(ref double A, int n);
		/// <summary>
		///		Unmanaged call to the minimum position of an array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern int MinPos(ref double A, int n);
		/// <summary>
		///		Unmanaged call to the minimum value of an array
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double MinVal(ref double A, int n);
		/// <summary>
		///		Unmanaged call to sum an array's data
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double Sum(ref double A, int n);
		/// <summary>
		///		Unmanaged call to sum an array's data as an absolute
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double SumAbs(ref double A, int n);
		/// <summary>
		///		Unmanaged call to average an array's data
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double Avg(ref double A, int n);
		/// <summary>
		///		Unmanaged call to average an array's data as an absolute
		/// </summary>
		[DllImport("MathLib.dll")]
		private static extern double AvgAbs(ref double A, int n);
		#endregion

		#region dB

		/// <summary>
		///		Calculates the dB equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB</returns>
		public static double[] dB(double[] X)
	    {
	        // The result has the same length as the input. An empty input gives an empty result,
	        // because the loop body never runs.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // Each element goes through the scalar native dB export.
	            Y[n] = Math.dB(X[n]);
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the dB equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB</returns>
		public static double dB(decimal X)
	    {
	        // The decimal is widened to double before the native call, so precision beyond double
	        // is lost.
	        return Math.dB(Convert.ToDouble(X));
	    }
	    
		/// <summary>
		///		Calculates the dB equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB</returns>
		public static double[] dB(decimal[] X)
	    {
	        // One output element per input element. An empty input gives an empty result.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // Each decimal is converted to double before the native call.
	            Y[n] = Math.dB(Convert.ToDouble(X[n]));
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the dB equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB</returns>
		public static double dB(long X)
	    {
	        // Conversion to double is exact only up to 2^53. Larger longs are rounded before the
	        // conversion.
	        return Math.dB(Convert.ToDouble(X));
	    }
	    
		/// <summary>
		///		Calculates the dB equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB</returns>
		public static double[] dB(long[] X)
	    {
	        // One output element per input element.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // The long element converts implicitly to double and resolves to the native scalar
	            // dB overload.
	            Y[n] = Math.dB(X[n]);
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the dB equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB</returns>
		public static double dB(int X)
	    {
	        // The int is widened to double, which is exact for every int value.
	        return Math.dB(Convert.ToDouble(X));
	    }
	    
		/// <summary>
		///		Calculates the dB equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB</returns>
		public static double[] dB(int[] X)
	    {
	        // One output element per input element.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // The int element converts implicitly to double and resolves to the native scalar
	            // dB.
	            Y[n] = Math.dB(X[n]);
	        }
	        return Y;
	    }

		/// <summary>
		///		Calculates the dB equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB</returns>
		public static double dB(short X)
	    {
	        // The short is widened to double, which is exact.
	        return Math.dB(Convert.ToDouble(X));
	    }

		/// <summary>
		///		Calculates the dB equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB</returns>
		public static double[] dB(short[] X)
	    {
	        // One output element per input element.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // The short element converts implicitly to double and resolves to the native
	            // scalar dB.
	            Y[n] = Math.dB(X[n]);
	        }
	        return Y;
	    }

		/// <summary>
		///		Calculates the dB-squared equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB-squared</returns>
		public static double[] dBSq(double[] X)
	    {
	        // One output element per input element. An empty input gives an empty result.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // Each element goes through the scalar native dBSq export.
	            Y[n] = Math.dBSq(X[n]);
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB-squared</returns>
		public static double dBSq(decimal X)
	    {
	        // The decimal is converted to double before the native call.
	        return Math.dBSq(Convert.ToDouble(X));
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB-squared</returns>
		public static double[] dBSq(decimal[] X)
	    {
	        // One output element per input element.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            Y[n] = Math.dBSq(Convert.ToDouble(X[n]));
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB-squared</returns>
		public static double dBSq(long X)
	    {
	        // Conversion to double is exact only up to 2^53.
	        return Math.dBSq(Convert.ToDouble(X));
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB-squared</returns>
		public static double[] dBSq(long[] X)
	    {
	        // One output element per input element.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // The long element converts implicitly to double for the native dBSq.
	            Y[n] = Math.dBSq(X[n]);
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB-squared</returns>
		public static double dBSq(int X)
	    {
	        // The int is widened exactly to double.
	        return Math.dBSq(Convert.ToDouble(X));
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB-squared</returns>
		public static double[] dBSq(int[] X)
	    {
	        // One output element per input element.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // The int element converts implicitly to double for the native dBSq.
	            Y[n] = Math.dBSq(X[n]);
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of a value
		/// </summary>
		/// <param name="X">Value to calculate</param>
		/// <returns>Input value in dB-squared</returns>
		public static double dBSq(short X)
	    {
	        // The short is widened exactly to double.
	        return Math.dBSq(Convert.ToDouble(X));
	    }
	    
		/// <summary>
		///		Calculates the dB-squared equivalent of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array in dB-squared</returns>
		public static double[] dBSq(short[] X)
	    {
	        // One output element per input element.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            // The short element converts implicitly to double for the native dBSq.
	            Y[n] = Math.dBSq(X[n]);
	        }
	        return Y;
	    }

		/// <summary>
		///		Calculates the inverse of a natural dB of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array</returns>
		public static double[] dBInv(double[] X)
	    {
	        // One output element per input element, each passed through the native dBInv.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            Y[n] = Math.dBInv(X[n]);
	        }
	        return Y;
	    }

		/// <summary>
		///		Calculates the squared inverse of a natural dB of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array</returns>
		public static double[] dBInvSq(double[] X)
	    {
	        // One output element per input element, each passed through the native dBInvSq.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            Y[n] = Math.dBInvSq(X[n]);
	        }
	        return Y;
	    }

		/// <summary>
		///		Calculates the log base 2 of an array
		/// </summary>
		/// <param name="X">Array to calculate</param>
		/// <returns>Input array</returns>
		public static double[] Log2(double[] X)
	    {
	        // One output element per input element, each passed through the native Log2.
	        double[] Y = new double[X.Length];
	        for (int n = 0; n <= X.Length - 1; n++) {
	            Y[n] = Math.Log2(X[n]);
	        }
	        return Y;
	    }
	
		#endregion

		#region Array Routines
		/// <summary>
		///		Advances an array by a given offset
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="Offset">Offset to advance</param>
		/// <returns>Offset array</returns>
	    public static double[] Advance(double[] A, int Offset)
		{
			// Taking A[0] on an empty array would throw, so the empty case returns early.
			if (A.Length > 0)
			{
				// The output is the same length as the input. How Offset moves the data is decided
				// by the native routine.
				double[] Y = new double[A.Length]; // Output data
				Advance(ref Y[0],ref A[0],Offset,A.Length);
				return Y;
			}
			else
			{
				return new double[0];
			}
		}

		/// <summary>
		///		Stacks the contents of two arrays together
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="B">Array to stack</param>
		/// <returns>Stacked arrays</returns>
	    public static double[] Stack(double[] A, double[] B)
		{
			// If either array is empty, the result is a copy of the other.
			if (A.Length > 0 && B.Length > 0)
			{
				// Example: stacking 3 elements onto 4 gives an output of 7.
				double[] Y = new double[A.Length + B.Length]; // Output data
				Stack(ref Y[0],ref A[0],A.Length,ref B[0],B.Length);
				return Y;
			}
			else
			{
				return (double[])(A.Length > 0 ? A : B).Clone();
			}
		}

		/// <summary>
		///		Returns a subset of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="nStart">Start position</param>
		/// <param name="nEnd">End position</param>
		/// <returns>Subsetted array</returns>
		public static double[] SubSet(double[] A, int nStart, int nEnd)
		{
			// Only emptiness of A is checked. nStart and nEnd must lie inside A, because the
			// native side reads that range directly.
			if (A.Length > 0)
			{
				// The end index is inclusive. Example: nStart 2 and nEnd 5 give 4 elements. If
				// nEnd is less than nStart, the length is zero or negative, and Y[0] or the
				// allocation will throw.
				double[] Y = new double[nEnd - nStart + 1]; // Output data
				SubSet(ref Y[0],ref A[0],nStart,nEnd);
				return Y;
			}
			else
			{
				return new double[0];
			}
		}

		/// <summary>
		///		Flips an array from right to left
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="n">Length of the array to flip</param>
		/// <returns>Flipped array</returns>
	    public static double[] FlipLR(double[] A, int n)
		{
			// Only the first n elements are kept, and the caller's array is never modified.
			double[] Y = new double[n]; // Output data		
			// Array.Copy throws if A holds fewer than n elements.
			System.Array.Copy(A,Y,n);
			// The flip runs in place on the copy, so it must come after the copy.
			FlipLR(ref Y[0],n);
			return Y;
		}

		/// <summary>
		///		Flips an array from right to left
		/// </summary>
		/// <param name="A">Array to flip</param>
		/// <returns>Flipped array</returns>
	    public static double[] FlipLR(double[] A)
		{
			// Flips the whole array. An empty array throws at Y[0] in the overload it calls.
			return FlipLR(A, A.Length);
		}

		/// <summary>
		///		Calculates the magnitude of a complex array
		/// </summary>
		/// <param name="Re">Real Data</param>
		/// <param name="Im">Imaginary Data</param>
		/// <returns>Input arrays as magnitude</returns>
	    public static double[] Mag(double[] Re, double[] Im)
	    {
	        // The output length follows Re. Im must be at least as long, or indexing it throws.
	        double[] Y = new double[Re.Length];
	        for (int n = 0; n <= Re.Length - 1; n++) {
	            Y[n] = Math.Mag(Re[n], Im[n]);
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the magnitude squared of a complex array
		/// </summary>
		/// <param name="Re">Real Data</param>
		/// <param name="Im">Imaginary Data</param>
		/// <returns>Input arrays as magnitude squared</returns>
		public static double[] MagSq(double[] Re, double[] Im)
	    {
	        // The output length follows Re. Im must be at least as long.
	        double[] Y = new double[Re.Length];
	        for (int n = 0; n <= Re.Length - 1; n++) {
	            Y[n] = Math.MagSq(Re[n], Im[n]);
	        }
	        return Y;
	    }
	    
		/// <summary>
		///		Calculates the phase of a complex array
		/// </summary>
		/// <param name="Re">Real Data</param>
		/// <param name="Im">Imaginary Data</param>
		/// <returns>Input arrays as phase</returns>
		public static double[] Phase(double[] Re, double[] Im)
	    {
	        // The output length follows Re. Im must be at least as long.
	        double[] Y = new double[Re.Length];
	        for (int n = 0; n <= Re.Length - 1; n++) {
	            Y[n] = Math.Phase(Re[n], Im[n]);
	        }
	        return Y;
	    }

        /// <summary>
        ///		Copy a double constant into a output array
        /// </summary>
        /// <param name="Res">Result array</param>
        /// <param name="C">constant to be copied</param>
        public static void CopyConst(double[] Res, double C)
        {
            // Fills Res in place. An empty Res throws at Res[0].
            Math.CopyConst(ref Res[0], C, Res.Length);
        }

        /// <summary>
        ///		Copy a double constant into a output array
        /// </summary>
        /// <param name="C">constant to be copied</param>
        /// <param name="n">length of output data</param>
        public static double[] CopyConst(double C, int n)
        {
            // A count of zero or less gives an empty array instead of a failed allocation or
            // index.
            if (n <= 0)
            {
                return new double[0];
            }

            double[] Res = new double[n];
            Math.CopyConst(ref Res[0], C, n);
            return Res;
        }

		/// <summary>
		///		Create an interleaved array from two arrays
		/// </summary>
		/// <param name="A">Input array 1</param>
		/// <param name="B">Input array 2</param>
		/// <param name="n">Length of output array</param>
		/// <returns>Interleaved array</returns>
        public static double[] InterleaveArray(double[] A, double[] B, int n)
        {
            if (n <= 0)
            {
                return new double[0];
            }

            // The output holds 2n elements, one from A and one from B per index. So A and B must
            // each hold at least n elements.
            double[] Res = new double[n*2];
            Math.InterleaveArray(ref Res[0], ref A[0], ref B[0], n);
            return Res;
        }

		/// <summary>
		///		Create an deinterleaved array from an array
		/// </summary>
		/// <param name="A">Input array</param>
		/// <param name="aLen">Length of input array</param>
		/// <param name="nStart">Offset for where to begin extracting data</param>
		/// <param name="nInc">Skip for array</param>
        public static double[] DeInterleaveArray(double[] A, int aLen, int nStart, int nInc)
        {
			double[] Res;
			// This is the number of picks at stride nInc starting from nStart. Example: aLen 10,
			// nStart 1, nInc 2 gives ceil(4.5) = 5, the elements at 1, 3, 5, 7, 9. nInc must not
			// be zero.
			long resLen = Convert.ToInt64(System.Math.Ceiling((aLen - nStart) / (double)nInc));

			// nStart at or beyond aLen gives a count of zero or less, and the result is empty.
			if (resLen > 0)
            {
				Res = new double[Convert.ToInt32(resLen)];
                Math.DeInterleaveArray(ref Res[0], Convert.ToInt32(resLen), ref A[0], aLen, nStart, nInc);
                return Res;
            }
            else
            {
                return new double[0];
            }
        }

        #region Multiplication

        /// <summary>
        /// Multiplies the elements in an array by a signed constant.
        /// </summary>
        /// <param name="A">Array to multiply.</param>
        /// <param name="C">Constant to multiply by.</param>
        /// <returns>Returns the product of the array elements and the constant.</returns>
        [RALDAREN.DisplayInfoAttribute("Multiply", "Multiplies elements in an array by a signed constant.",
            "Double()\\Double()\\Double")]
        public static double[] MultConst(double[] A, double C)
        {
            // Covers the whole array. An empty A returns an empty result.
            return Math.MultConst(A, C, 0, A.Length);
        }

		/// <summary>
		///     Multiplies an array by a constant
		/// </summary>
		/// <param name="Res">Results array</param>
		/// <param name="A">Input array</param>
		/// <param name="C">Constant multiplier</param>
		public static void MultConst(double[] Res, double[] A, double C)
		{
			// This overload does nothing when the lengths differ or A is empty, and Res is left as
			// it was.
			if (A.Length == Res.Length && A.Length > 0)
			{
				Math.MultConst(ref Res[0], ref A[0],C,A.Length);
			}
		}

		/// <summary>
		///     Multiplies an array by a constant
		/// </summary>
		/// <param name="A">Input array</param>
		/// <param name="C">Constant multiplier</param>
		/// <param name="start">Offset in the input array</param>
		/// <param name="n">Number of elements</param>
        public static double[] MultConst(double[] A, double C, int start, int n)
		{
			// A count of zero or less returns empty before A[start] is touched.
			if (n <= 0)
			{
				return new double[0];
			}

			double[] Res = new double[n];
			// Reads n elements of A starting at start and writes them to Res from index 0. start +
			// n must not exceed A.Length.
			Math.MultConst(ref Res[0], ref A[start],C,n);
			return Res;
		}

		/// <summary>
		/// Complex multiply by constant.
		/// </summary>
		/// <param name="A">Array of type complex or real to be mulitplied by the constant.</param>
		/// <param name="C_I">Real portion of complex constant to be multiplied by the array A.</param>
		/// <param name="C_Q">Imaginary portion of complex constant to be multiplied by the array A.</param>
		/// <param name="A_complex">Flag specifying if the array A is of type complex or real.</param>
        public static double[] MultComplexConst(double[] A, double C_I, double C_Q, bool A_complex)
        {
            // An empty input returns empty, so A[0] is never indexed.
            if (A.Length > 0)
            {
                if (A_complex == true)
                {
                    double[] Res = new double[A.Length];
                    // A complex A holds interleaved pairs, so the pair count is A.Length / 2. For
                    // an odd length, the last double is never processed and stays 0 in Res. The
                    // constant is packed into a temporary two-element array so it can be passed by
                    // reference.
                    Math.Complex_MultComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length / 2);
                    return Res;
                }
                else
                {
                    // A real input gives a complex output, twice as long as A.
                    double[] Res = new double[A.Length*2];
                    // Here the count is A.Length real values, not pairs.
                    Math.Real_MultComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length);
                    return Res;
                }
            }
            else
            {
                return new double[0];
            }
        }

        /// <summary>
        /// Returns the product of corresponding elements in both arrays.
        /// </summary>
        /// <param name="A">An array to multiply.</param>
        /// <param name="B">An array to multiply.</param>
        /// <returns>Returns the product of corresponding elements in both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Multiply", "Returns the product of arrays.", "Double()\\Double()\\Double()")]
        public static double[] MultArray(double[] A, double[] B)
        {
            // Only the overlapping length is used, so the longer array's extra elements are
            // ignored.
            return Math.MultArray(A, B, 0, System.Math.Min(A.Length, B.Length), false);
        }

        /// <summary>
        /// Returns the product of corresponding real or complex elements in both arrays.
        /// </summary>
        /// <param name="A">An array to multiply.</param>
        /// <param name="B">An array to multiply.</param>
        /// <param name="complex">Specifies if the arrays are complex.</param>
        /// <returns>Returns the product of corresponding elements in both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Multiply", "Returns the product of real or complex arrays.",
            "Double()\\Double()\\Double()\\Boolean")]
        public static double[] MultArray(double[] A, double[] B, bool complex)
        {
            // Only the overlapping length is used. In complex mode it is then halved into pairs.
            return Math.MultArray(A, B, 0, System.Math.Min(A.Length, B.Length), complex);
        }

		/// <summary>
		/// Real element-wise product over n elements, with both arrays read from the same start
		/// offset.
		/// </summary>
		public static double[] MultArray(double[] A, double[] B, int start, int n)
		{
			return Math.MultArray(A, B, start, n, false);
		}

		/// <summary>
		/// Multiply two arrays together.
		/// </summary>
		/// <param name="A">Input array A.</param>
		/// <param name="B">Input array B.</param>
		/// <param name="complex">Flag specifying if input arrays A and B are complex(true) or real(false).</param>
        public static double[] MultArray(double[] A, double[] B, int start, int n, bool complex)
        { 
			// A count of zero or less returns empty before any element is indexed.
			if (n > 0)
			{
				// Res always has n doubles, even in complex mode.
				double[] Res = new double[n];
				if (complex)
				{
					// n is converted to a pair count. Example: n 7 gives 3 pairs, so Res[6] stays
					// 0. A and B are both read from the same start.
					Math.Complex_MultArray(ref Res[0], ref A[start], ref B[start], n / 2);
				}
				else
				{
					// A[start] and B[start] must each have n elements available after them.
					Math.MultArray(ref Res[0], ref A[start], ref B[start], n);
				}
				return Res;
			}
			else
			{
				return new double[0];
			}
        }
	
        #endregion

        #region Division

        /// <summary>
        /// Divides elements in an array by a signed constant.
        /// </summary>
        /// <param name="A">An array to divide.</param>
        /// <param name="C">A divisor.</param>
        /// <returns>Returns the quotient of dividing each element in an array by the signed constant.</returns>
        [RALDAREN.DisplayInfoAttribute("Divide", "Divides elements in an array by a signed constant.",
            "Double()\\Double()\\Double")]
        public static double[] DivConst(double[] A, double C)
        {
            // The zero check happens before any native call, so no partial result is produced.
            if (C == 0)
            {
                throw new DivideByZeroException();
            }

            // Covers the whole array through the ranged overload, which checks for zero again.
            return Math.DivConst(A, C, 0, A.Length);
        }

		/// <summary>
		///     Divides an array by a constant.
		/// </summary>
		/// <param name="Res">Results array</param>
		/// <param name="A">Input array</param>
		/// <param name="C">Constant divisor</param>
		public static void DivConst(double[] Res, double[] A, double C)
		{
			// This throws even when the lengths differ and no division would otherwise happen.
			if (C == 0)
			{
				throw new DivideByZeroException();
			}
			// The call does nothing on a length mismatch or an empty A.
			if (A.Length == Res.Length && A.Length > 0)
			{
				DivConst(ref Res[0], ref A[0], C, A.Length);
			}
		}

		/// <summary>
		///     Divides an array by a constant
		/// </summary>
		/// <param name="A">Input array</param>
		/// <param name="C">Constant divisor</param>
        public static double[] DivConst(double[] A, double C, int start, int n)
		{
			// For a non-positive count, the result is empty and a zero divisor is not checked.
			if (n > 0)
			{
				if (C == 0)
				{
					throw new DivideByZeroException();
				}

				double[] Res = new double[n];
				// Reads n elements of A from start. start + n must not exceed A.Length.
				DivConst(ref Res[0], ref A[start], C, n);
				return Res;
			}
			else
			{
				return new double[0];
			}
		}

		/// <summary>
		///		Complex divide by constant.
		/// </summary>
		/// <param name="A">Array of type complex or real to be divided by the constant.</param>
		/// <param name="C_I">Real portion of the complex divisor.</param>
		/// <param name="C_Q">Imaginary portion of the complex divisor.</param>
		/// <param name="A_complex">Flag specifying if the array A is of type complex or real.</param>
        public static double[] DivComplexConst(double[] A, double C_I, double C_Q, bool A_complex)
        {
            // An empty input returns empty.
            if (A.Length > 0)
            {
                if (A_complex == true)
                {
                    double[] Res = new double[A.Length];
					// Pair count is A.Length / 2. For an odd length, the last double is skipped
					// and left 0. A zero complex divisor is not checked here.
					Math.Complex_DivComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length / 2);
                    return Res;
                }
                else
                {
                    // A real input gives a complex output twice as long as A.
                    double[] Res = new double[A.Length *2];
					Math.Real_DivComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length);
                    return Res;
                }
            }
            else
            {
                return new double[0];
            }
        }
	
        /// <summary>
        /// Returns the quotient of dividing corresponding elements in both arrays.
        /// </summary>
        /// <param name="A">An array to divide.</param>
        /// <param name="B">An array to divide.</param>
        /// <returns>Returns the quotient of dividing corresponding elements in both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Divide", "Returns the quotient of arrays.", "Double()\\Double()\\Double()")]
        public static double[] DivArray(double[] A, double[] B)
        {
            // Only the overlapping length is divided.
            return Math.DivArray(A, B, 0, System.Math.Min(A.Length, B.Length), false);
        }

        /// <summary>
        /// Returns the quotient of dividing corresponding real or complex elements in both arrays.
        /// </summary>
        /// <param name="A">An array to divide.</param>
        /// <param name="B">An array to divide.</param>
        /// <param name="complex">Specifies if the arrays are complex.</param>
        /// <returns>Returns the quotient of dividing corresponding elements in both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Divide", "Returns the quotient of real or complex arrays.",
            "Double()\\Double()\\Double()\\Boolean")]
        public static double[] DivArray(double[] A, double[] B, bool complex)
        {
            // Only the overlapping length is used, halved into pairs when complex is true.
            return Math.DivArray(A, B, 0, System.Math.Min(A.Length, B.Length), complex);
        }

		/// <summary>
		/// Real element-wise quotient over n elements from a shared start offset.
		/// </summary>
		public static double[] DivArray(double[] A, double[] B, int start, int n)
		{
			return Math.DivArray(A, B, start, n, false);
		}

		/// <summary>
		/// Divide two arrays together.
		/// </summary>
		/// <param name="A">Input array A</param>
		/// <param name="B">Input array B</param>
		/// <param name="complex">Flag specifying if the input arrays A and B are complex(true) or real(false).</param>
		/// <returns>Complex or real divided array</returns>
        public static double[] DivArray(double[] A, double[] B, int start, int n, bool complex)
        {
			// A count of zero or less returns empty. Zero divisors inside B are not checked on
			// this side.
			if (n > 0)
			{
				double[] Res = new double[n];
				if (complex == true)
				{
					// n becomes floor(n / 2) pairs. For an odd n, the last slot of Res stays 0.
					Math.Complex_DivArray(ref Res[0], ref A[start], ref B[start], n / 2);
				}
				else
				{
					// Both arrays need n elements available after start.
					Math.DivArray(ref Res[0], ref A[start], ref B[start], n);
				}
				return Res;
			}
			else
			{
				return new double[0];
			}
        }

	
        #endregion

        #region Addition

        /// <summary>
        /// Adds a signed constant to elements in an array.
        /// </summary>
        /// <param name="A">An array to add.</param>
        /// <param name="C">A constant to add.</param>
        /// <returns>Returns the sum of the array elements and the signed constant.</returns>
        [RALDAREN.DisplayInfoAttribute("Add", "Adds a signed constant to elements in an array.",
            "Double()\\Double()\\Double")]
        public static double[] AddConst(double[] A, double C)
        {
            // Covers the whole array. An empty A returns empty.
            return Math.AddConst(A, C, 0, A.Length);
        }

		/// <summary>
		///     Adds a constant to an array
		/// </summary>
		/// <param name="Res">Array to store results</param>
		/// <param name="A">Input array A</param>
		/// <param name="C">Constant addition factor</param>
		public static void AddConst(double[] Res, double[] A, double C)
		{
			// The call does nothing on a length mismatch or an empty A.
			if (A.Length == Res.Length && A.Length > 0)
			{
				Math.AddConst(ref Res[0], ref A[0], C, A.Length);
			}
		}

		/// <summary>
		///     Adds a constant to an array
		/// </summary>
		/// <param name="A">Input array A</param>
		/// <param name="C">Constant addition factor</param>
        public static double[] AddConst(double[] A, double C, int start, int n)
		{
			// A count of zero or less returns empty before A[start] is indexed.
			if (n > 0)
			{
				double[] Res = new double[n];
				// Reads n elements of A from start. start + n must not exceed A.Length.
				Math.AddConst(ref Res[0], ref A[start], C, n);
				return Res;
			}
			else
			{
				return new double[0];
			}
		}

		/// <summary>
		///		Complex constant add.
		/// </summary>
		/// <param name="A">Array of type complex or real to be added by the constant.</param>
		/// <param name="C_I">Real portion of the complex constant to add.</param>
		/// <param name="C_Q">Imaginary portion of the complex constant to add.</param>
		/// <param name="A_complex">Flag specifying if the array A is of type complex or real.</param>
        public static double[] AddComplexConst(double[] A, double C_I, double C_Q, bool A_complex)
        {
            // An empty input returns empty.
            if (A.Length > 0)
            {
                if (A_complex == true)
                {   
                    double[] Res = new double[A.Length];
					// Pair count is A.Length / 2. For an odd length, the last double is skipped
					// and left 0.
					Math.Complex_AddComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length / 2);
					return Res;
                }
                else
                {
                    // A real input gives a complex output twice as long as A.
                    double[] Res = new double[A.Length *2];
					Math.Real_AddComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length);
					return Res;
                }
            }
            else
            {
                return new double[0];
            }
        }

        /// <summary>
        /// Returns the sum of corresponding elements in both arrays.
        /// </summary>
        /// <param name="A">An array to add.</param>
        /// <param name="B">An array to add.</param>
        /// <returns>Returns the sum of corresponding elements in both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Add", "Returns the sum of arrays.", "Double()\\Double()\\Double()")]
        public static double[] AddArray(double[] A, double[] B)
        {
            // Only the overlapping length is added.
            return Math.AddArray(A, B, 0, System.Math.Min(A.Length, B.Length), false);
        }

        /// <summary>
        /// Returns the sum of corresponding real or complex elements in both arrays.
        /// </summary>
        /// <param name="A">An array to add.</param>
        /// <param name="B">An array to add.</param>
        /// <param name="complex">Specifies if the arrays are complex.</param>
        /// <returns>Returns the sum of corresponding elements in both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Add", "Returns the sum of real or complex arrays.",
            "Double()\\Double()\\Double()\\Boolean")]
        public static double[] AddArray(double[] A, double[] B, bool complex)
        {
            // Only the overlapping length is used, halved into pairs when complex is true.
            return Math.AddArray(A, B, 0, System.Math.Min(A.Length, B.Length), complex);
        }

		/// <summary>
		/// Real element-wise sum over n elements from a shared start offset.
		/// </summary>
		public static double[] AddArray(double[] A, double[] B, int start, int n)
		{
			return Math.AddArray(A, B, start, n, false);
		}

		/// <summary>
		/// Adds two arrays together.
		/// </summary>
		/// <param name="A">Input array A.</param>
		/// <param name="B">Input array B.</param>
		/// <param name="complex">Flag specifying if the input arrays A and B are complex(true) or real(false).</param>
		/// <returns>Complex or real added array.</returns>
        public static double[] AddArray(double[] A, double[] B, int start, int n, bool complex)
        {
			// A count of zero or less returns empty.
			if (n > 0)
			{
				double[] Res = new double[n];
				if (complex)
				{
					// n becomes floor(n / 2) pairs. For an odd n, the last slot of Res stays 0.
					Math.Complex_AddArray(ref Res[0], ref A[start], ref B[start], n / 2);
				}
				else
				{
					// Both arrays need n elements available after start.
					Math.AddArray(ref Res[0], ref A[start], ref B[start], n);
				}
				return Res;
			}
			else
			{
				return new double[0];
			}
        }

        #endregion

        #region Subtraction

        /// <summary>
        /// Subtracts elements in an array by a signed constant.
        /// </summary>
        /// <param name="A">An array to subtract.</param>
        /// <param name="C">A constant to subtract from the array.</param>
        /// <returns>Returns the difference of subtracting elements in an array by a signed constant.</returns>
        [RALDAREN.DisplayInfoAttribute("Subtract", "Subtracts elements in an array by a signed constant.",
            "Double()\\Double()\\Double")]
        public static double[] SubConst(double[] A, double C)
        {
            // Covers the whole array. An empty A returns empty.
            return Math.SubConst(A, C, 0, A.Length);
        }

		/// <summary>
		///     Subtract an array by a constant
		/// </summary>
		/// <param name="Res">Results array</param>
		/// <param name="A">Input array</param>
		/// <param name="C">Constant subtraction factor</param>
		public static void SubConst(double[] Res, double[] A, double C)
		{
			// The call does nothing on a length mismatch or an empty A.
			if (A.Length == Res.Length && A.Length > 0)
			{
				Math.SubConst(ref Res[0], ref A[0], C, A.Length);
			}
		}

		/// <summary>
		///		Subtract an array by a constant
		/// </summary>
		/// <param name="A">Input array</param>
		/// <param name="C">Constant subtraction factor</param>
		/// <returns>Results array</returns>
        public static double[] SubConst(double[] A, double C, int start, int n)
		{
			// A count of zero or less returns empty.
			if (n > 0)
			{
				double[] Res = new double[n];
				// Computes A minus C for n elements from start.
				Math.SubConst(ref Res[0], ref A[start], C, n);
				return Res;
			}
			else
			{
				return new double[0];
			}
		}

		/// <summary>
		///     Complex constant sub.
		/// </summary>
		/// <param name="A">Array of type complex or real to be subtracted by the constant.</param>
		/// <param name="C_I">Real portion of the complex constant to subtract.</param>
		/// <param name="C_Q">Imaginary portion of the complex constant to subtract.</param>
		/// <param name="A_complex">Flag specifying if the array A is of type complex or real.</param>
        public static double[] SubComplexConst(double[] A, double C_I, double C_Q, bool A_complex)
        {
            // An empty input returns empty.
            if (A.Length > 0)
            {
                if (A_complex == true)
                {
                    double[] Res = new double[A.Length];
					// Pair count is A.Length / 2. For an odd length, the last double is skipped
					// and left 0.
					Math.Complex_SubComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length / 2);
					return Res;
                }
                else
                {
                    // A real input gives a complex output twice as long as A.
                    double[] Res = new double[A.Length * 2];
					Math.Real_SubComplexConst(ref Res[0], ref A[0], ref (new double[2] { C_I, C_Q })[0], A.Length);
					return Res;
                }
            }
            else
            {
                return new double[0];
            }
        }

        /// <summary>
        /// Returns the difference of corresponding elements in both arrays.
        /// </summary>
        /// <param name="A">An array to subtract.</param>
        /// <param name="B">An array to subtract.</param>
        /// <returns>Returns the difference of both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Subtract", "Returns the difference of arrays.", "Double()\\Double()\\Double()")]
        public static double[] SubArray(double[] A, double[] B)
        {
            // Only the overlapping length is used. The result is A minus B.
            return Math.SubArray(A, B, 0, System.Math.Min(A.Length, B.Length), false);
        }

        /// <summary>
        /// Returns the difference of corresponding real or complex elements in both arrays.
        /// </summary>
        /// <param name="A">An array to subtract.</param>
        /// <param name="B">An array to subtract.</param>
        /// <param name="complex">Specifies if the arrays are complex.</param>
        /// <returns>Returns the difference of both arrays.</returns>
        [RALDAREN.DisplayInfoAttribute("Subtract", "Returns the difference of real or complex arrays.",
            "Double()\\Double()\\Double()\\Boolean")]
        public static double[] SubArray(double[] A, double[] B, bool complex)
        {
            // Only the overlapping length is used, halved into pairs when complex is true.
            return Math.SubArray(A, B, 0, System.Math.Min(A.Length, B.Length), complex);
        }

		/// <summary>
		/// Real element-wise difference over n elements from a shared start offset.
		/// </summary>
		public static double[] SubArray(double[] A, double[] B, int start, int n)
		{
			return Math.SubArray(A, B, start, n, false);
		}

		/// <summary>
		///     Subtract two arrays
		/// </summary>
		/// <param name="A">Input Array A</param>
		/// <param name="B">Input Array B</param>
		/// <param name="complex">Flag specifying if the input arrays A and B are complex(true) or real(false).</param>
		/// <returns>Complex or real subtracted array</returns>
        public static double[] SubArray(double[] A, double[] B, int start, int n, bool complex)
        {

			// A count of zero or less returns empty.
			if (n > 0)
			{
				double[] Res = new double[n];
				if (complex == true)
				{
					// n becomes floor(n / 2) pairs. For an odd n, the last slot of Res stays 0.
					Math.Complex_SubArray(ref Res[0], ref A[start], ref B[start], n / 2);
				}
				else
				{
					// Both arrays need n elements available after start.
					Math.SubArray(ref Res[0], ref A[start], ref B[start], n);
				}
				return Res;
			}
			else
			{
				return new double[0];
			}
        }
	
        #endregion

        #region Convolution

		/// <summary>
		///     Convolves two arrays
		///     </summary>
		/// <param name="A">Input Array</param>
		/// <param name="B">Input Array</param>
		/// <param name="complex">Flag specifying if the input arrays A and B are complex(true) or real(false).</param>
		/// <returns>Complex or real convolved array</returns>
		[RALDAREN.DisplayInfoAttribute("Convolve", "Returns the convolution of real or complex arrays.",
            "Double()\\Double()\\Double()\\Boolean")]
        public static double[] ConvArray(double[] A, double[] B, bool complex)
        {
			// Convolves the full lengths of both arrays.
			return Math.ConvArray(A, B, A.Length, B.Length, complex);
        }

		/// <summary>
		///		Convolves two arrays
		///     </summary>
		/// <param name="A">Input Array</param>
		/// <param name="B">Input Array</param>
		/// <param name="complex">Flag specifying if the input arrays A and B are complex(true) or real(false).</param>
		/// <returns>Complex or real convolved array</returns>
		public static double[] ConvArray(double[] A, double[] B, int a_length, int b_length, bool complex)
        {
			// If either length is zero or less, the result is empty, since there is nothing to
			// convolve.
			if (a_length > 0 && b_length > 0)
			{
				// This is the full linear convolution length. Example: 4 and 3 give 6. In complex
				// mode, the same count of doubles is allocated while the native side works in
				// pairs.
				int Length = a_length + b_length - 1;
				double[] Res = new double[Length];
				if (complex == true)
				{ 
					// The lengths are halved into pair counts. Example: 8 and 6 doubles give 4 and
					// 3 pairs, which is 6 complex outputs, or 12 doubles. So the buffer of 13
					// doubles has room for them.
					Math.Complex_ConvArray(ref Res[0], ref A[0], ref B[0], a_length / 2, b_length / 2);
				}
				else
				{ 					
					// a_length and b_length must not exceed A.Length and B.Length.
					Math.ConvArray(ref Res[0], ref A[0], ref B[0], a_length, b_length);
				}
				return Res;
			}
			else
			{
				return new double[0];
			}
        }

        #endregion

		#region Bit Operations
		
		/// <summary>
		///		Inverts the bits of the input array
		/// </summary>
		/// <param name="DestData">Result array</param>
		/// <param name="SrcData">Source array</param>
		/// <param name="b">Bits to invert</param>
		[CLSCompliant(false)]
		public static void BitInvert(double[] DestData, double[] SrcData, ushort b)
		{ 			
			// Nothing happens on a length mismatch. Two empty arrays pass this check and then
			// throw at index 0.
			if (DestData.Length == SrcData.Length)
			{
				Math.BitInvert_Array(ref DestData[0], ref SrcData[0], SrcData.Length, b);
			}
		}
		
		/// <summary>
		///		Inverts the bits of the input array
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="b">Bits to invert</param>
		/// <returns>Inverted array</returns>
		[CLSCompliant(false)]
		public static double[] BitInvert(double[] A, ushort b)
		{
			// This overload allocates its own result, so the caller's array is left untouched.
			double[] Res;        
			// An empty input returns an empty array without calling native code.
			if (A.Length > 0)
			{
				Res = new double[A.Length];
				Math.BitInvert_Array(ref Res[0], ref A[0], A.Length, b);
				return Res;
			}
			else
			{
				return new double[0];
			}   
		}

		/// <summary>
		///		Reverses the bits of the input array
		/// </summary>
		/// <param name="DestData">Result array</param>
		/// <param name="SrcData">Source array</param>
		/// <param name="b">Bits to reverse</param>
		[CLSCompliant(false)]
		public static void BitReverse(double[] DestData, double[] SrcData, ushort b)
		{ 			
			// Nothing happens on a length mismatch. Two empty arrays throw at index 0.
			if (DestData.Length == SrcData.Length)
			{
				Math.BitReverse_Array(ref DestData[0], ref SrcData[0], SrcData.Length, b);
			}
		}
		
		/// <summary>
		///		Reverses the bits of the input array
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="b">Bits to reverse</param>
		/// <returns>Reversed array</returns>
		[CLSCompliant(false)]
		public static double[] BitReverse(double[] A, ushort b)
		{
			double[] Res;        
			// An empty input returns an empty array without calling native code.
			if (A.Length > 0)
			{
				Res = new double[A.Length];
				Math.BitReverse_Array(ref Res[0], ref A[0], A.Length, b);
				return Res;
			}
			else
			{
				return new double[0];
			}   
		}

		/// <summary>
		///		Shifts the bits of the input array
		/// </summary>
		/// <param name="DestData">Result array</param>
		/// <param name="SrcData">Source array</param>
		/// <param name="b">Bit Width to keep</param>
		/// <param name="bShift">Bits to shift the array</param>
		[CLSCompliant(false)]
		public static void BitShift(double[] DestData, double[] SrcData, ushort b, short bShift)
		{ 			
			// Nothing happens on a length mismatch. Two empty arrays throw at index 0.
			if (DestData.Length == SrcData.Length)
			{
				Math.BitShift_Array(ref DestData[0], ref SrcData[0], SrcData.Length, b, bShift);
			}
		}
		
		/// <summary>
		///		Shifts the bits of the input array
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="b">Bit Width to keep</param>
		/// <param name="bShift">Bits to shift the array</param>
		/// <returns>Shift array</returns>
		[CLSCompliant(false)]
		public static double[] BitShift(double[] A, ushort b, short bShift)
		{
			double[] Res;        
			// An empty input returns an empty array. bShift is signed, so either direction can be
			// requested.
			if (A.Length > 0)
			{
				Res = new double[A.Length];
				Math.BitShift_Array(ref Res[0], ref A[0], A.Length, b, bShift);
				return Res;
			}
			else
			{
				return new double[0];
			}   
		}
		
		/// <summary>
		///		Rounds the bits of the input
		/// </summary>
		/// <param name="DestData">Result array</param>
		/// <param name="SrcData">Source array</param>
		/// <param name="b">Bit Width to keep</param>
		public static void BitRound(double[] DestData, double[] SrcData, int b)
		{			
			// Nothing happens on a length mismatch. Two empty arrays throw at index 0.
			if (DestData.Length == SrcData.Length)
			{
				Math.BitRoundArray(ref DestData[0], ref SrcData[0], SrcData.Length, b);
			}
		}
		
		/// <summary>
		///		Rounds the bits of the input
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="b">Bit Width to keep</param>
		/// <returns>Rounded array</returns>
		public static double[] BitRound(double[] A, int b)
		{ 
			double[] Res;        
			// An empty input returns an empty array without calling native code.
			if (A.Length > 0)
			{
				Res = new double[A.Length];
				Math.BitRoundArray(ref Res[0], ref A[0], A.Length, b);
				return Res;
			}
			else
			{
				return new double[0];
			}   
		}

		/// <summary>
		///		Truncates the bits of the input
		/// </summary>
		/// <param name="DestData">Result array</param>
		/// <param name="SrcData">Source array</param>
		/// <param name="b">Bit Width to keep</param>
		public static void BitTrunc(double[] DestData, double[] SrcData, int b)
		{
			// Nothing happens on a length mismatch. Two empty arrays throw at index 0.
			if (DestData.Length == SrcData.Length)
			{
				Math.BitTruncArray(ref DestData[0], ref SrcData[0], SrcData.Length, b);
			}
		}
		
		/// <summary>
		///		Truncates the bits of the input
		/// </summary>
		/// <param name="A">Array</param>
		/// <param name="b">Bit Width to keep</param>
		/// <returns>Truncated array</returns>
		public static double[] BitTrunc(double[] A, int b)
		{       
			double[] Res;        
			// An empty input returns an empty array without calling native code.
			if (A.Length > 0)
			{
				Res = new double[A.Length];
				Math.BitTruncArray(ref Res[0], ref A[0], A.Length, b);
				return Res;
			}
			else
			{
				return new double[0];
			}   
		}

		/// <summary>
		///		Extracts the limiting portion of the input.
		/// </summary>
		/// <param name="X">Input</param>
		/// <param name="A">Values to retain</param>
		/// <param name="b">Bits to extract</param>
		/// <param name="Method">Method to use in the extraction</param>
		/// <returns>Extracted limit</returns>
		public static double BitLim(double X, int A, int b, Constants.BitLimConstants Method)
		{
			// Each enum member maps to the native variant with the matching suffix.
			switch (Method)
			{
				case Constants.BitLimConstants.scr:
					return Math.BitLim_scr(X, A, b);
				case Constants.BitLimConstants.sct:
					return Math.BitLim_sct(X, A, b);
				case Constants.BitLimConstants.swr:
					return Math.BitLim_swr(X, A, b);
				case Constants.BitLimConstants.swt:
					return Math.BitLim_swt(X, A, b);
				case Constants.BitLimConstants.ucr:
					return Math.BitLim_ucr(X, A, b);
				case Constants.BitLimConstants.uct:
					return Math.BitLim_uct(X, A, b);
				case Constants.BitLimConstants.uwr:
					return Math.BitLim_uwr(X, A, b);
				case Constants.BitLimConstants.uwt:
					return Math.BitLim_uwt(X, A, b);
			}
			// A Method outside the eight listed members reaches this line and gives 0.0.
			return 0.0;
		}

		/// <summary>
		///		Extracts the limiting portion of the input array
		/// </summary>
		/// <param name="DestData">Result array</param>
		/// <param name="SrcData">Source array</param>
		/// <param name="A">Values to retain</param>
		/// <param name="b">Bits to extract</param>
		/// <param name="Method">Method to use in extraction</param>
		public static void BitLim(double[] DestData, double[] SrcData, int A, int b, Constants.BitLimConstants Method)
		{ 
			// On a length mismatch or an unlisted Method, DestData is left unchanged.
			if (SrcData.Length == DestData.Length)
			{
				switch (Method)
				{
					case Constants.BitLimConstants.scr:
						Math.BitLimArray_scr(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
					case Constants.BitLimConstants.sct:
						Math.BitLimArray_sct(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
					case Constants.BitLimConstants.swr:
						Math.BitLimArray_swr(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
					case Constants.BitLimConstants.swt:
						Math.BitLimArray_swt(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
					case Constants.BitLimConstants.ucr:
						Math.BitLimArray_ucr(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
					case Constants.BitLimConstants.uct:
						Math.BitLimArray_uct(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
					case Constants.BitLimConstants.uwr:
						Math.BitLimArray_uwr(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
					case Constants.BitLimConstants.uwt:
						Math.BitLimArray_uwt(ref DestData[0], ref SrcData[0], SrcData.Length, A, b);
						break;
				}
			}
		}
		
		/// <summary>
		///		Extracts the limiting portion of the input array
		/// </summary>
		/// <param name="Data">Source array</param>
		/// <param name="A">Values to retain</param>
		/// <param name="b">Bits to extract</param>
		/// <param name="Method">Method to use in extraction</param>
		public static double[] BitLim(double[] Data, int A, int b, Constants.BitLimConstants Method)
		{       
			double[] Res;        
			// An empty input returns empty. Otherwise the work goes through the array overload
			// above, whose lengths always match here.
			if (Data.Length > 0)
			{
				Res = new double[Data.Length];
				// An unlisted Method leaves Res as all zeros.
				BitLim(Res,Data,A,b,Method);
				return Res;
			}
			else
			{
				return new double[0];
			}   
		}
		
		#endregion

		/// <summary>
		///		Linearly convolves two arrays
		/// </summary>
		/// <param name="A">Input Array</param>
		/// <param name="B">Input Array</param>
		/// <returns>Arrays convolved together</returns>
		public static double[] LConv(double[] A, double[] B)
		{	
			// If either array is empty, the result is empty.
			if (A.Length > 0 && B.Length > 0)
			{
				// Calculates the length
				int Length = Math.LConvLen(A.Length,B.Length);
				// The length comes from the native LConvLen, so the buffer matches what LConv
				// writes.
				double[] Res = new double[Length];

				Math.LConv(ref Res[0],ref A[0],A.Length,ref B[0],B.Length);

				return Res;
			}
			else
			{
				return new double[0];
			}
		}	
		#endregion
		
		#region Statistics		
		/// <summary>
		///		Calculates the RMS value of the input array
		/// </summary>
		/// <param name="data_set">Input Array</param>
		/// <returns>RMS value</returns>
		public static double CalculateRMS(double [] data_set)
		{
			// The running sum of squares. This is a managed loop with no native call.
			double squared_sum = 0;
			for(int i = 0 ; i < data_set.Length ; i++)
			{
				squared_sum += data_set[i]*data_set[i];
			}
			// An empty array gives 0 / 0, so the result is NaN instead of an exception.
			squared_sum /= data_set.Length;

			// Example: {3, 4} gives sqrt((9 + 16) / 2), about 3.536.
			return System.Math.Sqrt(squared_sum);
		}

		/// <summary>
		///     Maximum Position of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Maximum position</returns>
        public static int MaxPos(double[] A)
		{
			// An empty array throws at A[0]. The returned index is whatever the native routine
			// reports.
			return Math.MaxPos(ref A[0],A.Length);
		}

		/// <summary>
		///     Maximum value of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Maximum value</returns>
        public static double MaxVal(double[] A)
		{
			// An empty array throws at A[0].
			return Math.MaxVal(ref A[0],A.Length);
		}

		/// <summary>
		///     Minimum Position of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Minimum position</returns>
        public static int MinPos(double[] A)
		{
			// An empty array throws at A[0].
			return Math.MinPos(ref A[0],A.Length);
		}

		/// <summary>
		///     Minimum value of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Minimum value</returns>
        public static double MinVal(double[] A)
		{
			// An empty array throws at A[0].
			return Math.MinVal(ref A[0],A.Length);
		}

		/// <summary>
		///     Sums all the values of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Sum of array</returns>
        public static double Sum(double[] A)
		{
			// An empty array throws at A[0] instead of returning 0.
			return Math.Sum(ref A[0],A.Length);
		}

		/// <summary>
		///     Sums all the absolute values of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Absolute Sum of array</returns>
        public static double SumAbs(double[] A)
		{
			// An empty array throws at A[0].
			return Math.SumAbs(ref A[0],A.Length);
		}

		/// <summary>
		///     Averages all the values of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Averaged value of input array</returns>
        public static double Avg(double[] A)
		{
			// An empty array throws at A[0] before any division by the length.
			return Math.Avg(ref A[0],A.Length);
		}

		/// <summary>
		///     Averages all the absolute values of an array
		/// </summary>
		/// <param name="A">Array</param>
		/// <returns>Absolute average of input array</returns>
        public static double AvgAbs(double[] A)
		{
			// An empty array throws at A[0].
			return Math.AvgAbs(ref A[0],A.Length);
		}
		#endregion            
	}
	
}
