/*
 * MathLib.dll: the native half of DotNETRoutines.Math (src/Math.cs declares every export).
 * Arrays are passed as a pointer to their first element with an element count; complex arrays
 * hold interleaved (re, im) pairs and their counts are pair counts. Res is written, never read.
 */
#include <math.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

/* Exchanges the two values. */
EXPORT void Swap(double *X, double *Y)
{
    double t = *X;
    *X = *Y;
    *Y = t;
}

/* 20*log10|X|: X is a magnitude. */
EXPORT double dB(double X)
{
    return 20.0 * log10(fabs(X));
}

/* 10*log10|X|: X is already a squared magnitude. */
EXPORT double dBSq(double X)
{
    return 10.0 * log10(fabs(X));
}

/* 10^(X/20), the magnitude of a dB value. */
EXPORT double dBInv(double X)
{
    return pow(10.0, X / 20.0);
}

/* 10^(X/10), the squared magnitude of a dB value. */
EXPORT double dBInvSq(double X)
{
    return pow(10.0, X / 10.0);
}

/* Logarithm to base 2. */
EXPORT double Log2(double X)
{
    return log2(X);
}

/* Res[i] = A[i + Offset] inside 0..n-1, else 0; a negative Offset delays. */
EXPORT void Advance(double *Res, double *A, int Offset, int n)
{
    int i;
    for (i = 0; i < n; i++) {
        long k = (long)i + Offset;
        Res[i] = (k >= 0 && k < n) ? A[k] : 0.0;
    }
}

/* A's aLen values followed by B's bLen values. */
EXPORT void Stack(double *Res, double *A, int aLen, double *B, int bLen)
{
    int i;
    for (i = 0; i < aLen; i++)
        Res[i] = A[i];
    for (i = 0; i < bLen; i++)
        Res[aLen + i] = B[i];
}

/* A[nStart] .. A[nEnd], both ends included. */
EXPORT void SubSet(double *Res, double *A, int nStart, int nEnd)
{
    int i;
    for (i = nStart; i <= nEnd; i++)
        Res[i - nStart] = A[i];
}

/* Reverses the first n values in place. */
EXPORT void FlipLR(double *A, int n)
{
    int i;
    for (i = 0; i < n / 2; i++)
        Swap(&A[i], &A[n - 1 - i]);
}

/* Magnitude sqrt(Re^2 + Im^2). */
EXPORT double Mag(double Re, double Im)
{
    return sqrt(Re * Re + Im * Im);
}

/* Squared magnitude Re^2 + Im^2. */
EXPORT double MagSq(double Re, double Im)
{
    return Re * Re + Im * Im;
}

/* Phase atan2(Im, Re) in radians. */
EXPORT double Phase(double Re, double Im)
{
    return atan2(Im, Re);
}

/* Every value C. */
EXPORT void CopyConst(double *Res, double C, int n)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = C;
}

/* Res[2i] = A[i], Res[2i+1] = B[i]. */
EXPORT void InterleaveArray(double *Res, double *A, double *B, int n)
{
    int i;
    for (i = 0; i < n; i++) {
        Res[2 * i] = A[i];
        Res[2 * i + 1] = B[i];
    }
}

/* Res[k] = A[nStart + k*nInc] for k < rLen; a position outside A gives 0. */
EXPORT void DeInterleaveArray(double *Res, int rLen, double *A, int aLen, int nStart, int nInc)
{
    int k;
    for (k = 0; k < rLen; k++) {
        long i = (long)nStart + (long)k * nInc;
        Res[k] = (i >= 0 && i < aLen) ? A[i] : 0.0;
    }
}

/* The element-wise operations share one rule: Res[i] = A[i] op (C or B[i]). */
enum { OP_MULT, OP_DIV, OP_ADD, OP_SUB };

static double RealOp(int op, double a, double b)
{
    switch (op) {
    case OP_MULT: return a * b;
    case OP_DIV: return a / b;
    case OP_ADD: return a + b;
    default: return a - b;
    }
}

/* (ar + j ai) op (br + j bi), written to r[0], r[1]. */
static void ComplexOp(int op, double ar, double ai, double br, double bi, double *r)
{
    double d;
    switch (op) {
    case OP_MULT:
        r[0] = ar * br - ai * bi;
        r[1] = ar * bi + ai * br;
        break;
    case OP_DIV:
        d = br * br + bi * bi;
        r[0] = (ar * br + ai * bi) / d;
        r[1] = (ai * br - ar * bi) / d;
        break;
    case OP_ADD:
        r[0] = ar + br;
        r[1] = ai + bi;
        break;
    default:
        r[0] = ar - br;
        r[1] = ai - bi;
    }
}

static void ConstLoop(int op, double *Res, double *A, double C, int n)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = RealOp(op, A[i], C);
}

static void ArrayLoop(int op, double *Res, double *A, double *B, int n)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = RealOp(op, A[i], B[i]);
}

static void ComplexConstLoop(int op, double *Res, double *A, double *C, int n)
{
    int i;
    for (i = 0; i < n; i++)
        ComplexOp(op, A[2 * i], A[2 * i + 1], C[0], C[1], &Res[2 * i]);
}

static void RealComplexConstLoop(int op, double *Res, double *A, double *C, int n)
{
    int i;
    for (i = 0; i < n; i++)
        ComplexOp(op, A[i], 0.0, C[0], C[1], &Res[2 * i]);
}

static void ComplexArrayLoop(int op, double *Res, double *A, double *B, int n)
{
    int i;
    for (i = 0; i < n; i++)
        ComplexOp(op, A[2 * i], A[2 * i + 1], B[2 * i], B[2 * i + 1], &Res[2 * i]);
}

/* Res[i] = A[i] * C. */
EXPORT void MultConst(double *Res, double *A, double C, int n) { ConstLoop(OP_MULT, Res, A, C, n); }
/* Each complex pair of A times the complex constant C. */
EXPORT void Complex_MultComplexConst(double *Res, double *A, double *C, int n) { ComplexConstLoop(OP_MULT, Res, A, C, n); }
/* Each real A[i] times the complex constant C, n pairs out. */
EXPORT void Real_MultComplexConst(double *Res, double *A, double *C, int n) { RealComplexConstLoop(OP_MULT, Res, A, C, n); }
/* Res[i] = A[i] * B[i]. */
EXPORT void MultArray(double *Res, double *A, double *B, int n) { ArrayLoop(OP_MULT, Res, A, B, n); }
/* Complex product pair by pair. */
EXPORT void Complex_MultArray(double *Res, double *A, double *B, int n) { ComplexArrayLoop(OP_MULT, Res, A, B, n); }

/* Res[i] = A[i] / C. */
EXPORT void DivConst(double *Res, double *A, double C, int n) { ConstLoop(OP_DIV, Res, A, C, n); }
/* Each complex pair of A divided by the complex constant C. */
EXPORT void Complex_DivComplexConst(double *Res, double *A, double *C, int n) { ComplexConstLoop(OP_DIV, Res, A, C, n); }
/* Each real A[i] divided by the complex constant C, n pairs out. */
EXPORT void Real_DivComplexConst(double *Res, double *A, double *C, int n) { RealComplexConstLoop(OP_DIV, Res, A, C, n); }
/* Res[i] = A[i] / B[i]. */
EXPORT void DivArray(double *Res, double *A, double *B, int n) { ArrayLoop(OP_DIV, Res, A, B, n); }
/* Complex quotient pair by pair. */
EXPORT void Complex_DivArray(double *Res, double *A, double *B, int n) { ComplexArrayLoop(OP_DIV, Res, A, B, n); }

/* Res[i] = A[i] + C. */
EXPORT void AddConst(double *Res, double *A, double C, int n) { ConstLoop(OP_ADD, Res, A, C, n); }
/* Each complex pair of A plus the complex constant C. */
EXPORT void Complex_AddComplexConst(double *Res, double *A, double *C, int n) { ComplexConstLoop(OP_ADD, Res, A, C, n); }
/* Each real A[i] plus the complex constant C, n pairs out. */
EXPORT void Real_AddComplexConst(double *Res, double *A, double *C, int n) { RealComplexConstLoop(OP_ADD, Res, A, C, n); }
/* Res[i] = A[i] + B[i]. */
EXPORT void AddArray(double *Res, double *A, double *B, int n) { ArrayLoop(OP_ADD, Res, A, B, n); }
/* Complex sum pair by pair. */
EXPORT void Complex_AddArray(double *Res, double *A, double *B, int n) { ComplexArrayLoop(OP_ADD, Res, A, B, n); }

/* Res[i] = A[i] - C. */
EXPORT void SubConst(double *Res, double *A, double C, int n) { ConstLoop(OP_SUB, Res, A, C, n); }
/* Each complex pair of A minus the complex constant C. */
EXPORT void Complex_SubComplexConst(double *Res, double *A, double *C, int n) { ComplexConstLoop(OP_SUB, Res, A, C, n); }
/* Each real A[i] minus the complex constant C, n pairs out. */
EXPORT void Real_SubComplexConst(double *Res, double *A, double *C, int n) { RealComplexConstLoop(OP_SUB, Res, A, C, n); }
/* Res[i] = A[i] - B[i]. */
EXPORT void SubArray(double *Res, double *A, double *B, int n) { ArrayLoop(OP_SUB, Res, A, B, n); }
/* Complex difference pair by pair. */
EXPORT void Complex_SubArray(double *Res, double *A, double *B, int n) { ComplexArrayLoop(OP_SUB, Res, A, B, n); }

/* Full linear convolution, a_length + b_length - 1 values: Res[k] = sum A[i]*B[k-i]. */
EXPORT void ConvArray(double *Res, double *A, double *B, int a_length, int b_length)
{
    int i, k;
    for (k = 0; k < a_length + b_length - 1; k++) {
        double s = 0.0;
        for (i = 0; i < a_length; i++)
            if (k - i >= 0 && k - i < b_length)
                s += A[i] * B[k - i];
        Res[k] = s;
    }
}

/* Full linear convolution of complex pairs; the lengths are pair counts. */
EXPORT void Complex_ConvArray(double *Res, double *A, double *B, int a_length, int b_length)
{
    int i, k;
    double p[2];
    for (k = 0; k < a_length + b_length - 1; k++) {
        double re = 0.0, im = 0.0;
        for (i = 0; i < a_length; i++)
            if (k - i >= 0 && k - i < b_length) {
                ComplexOp(OP_MULT, A[2 * i], A[2 * i + 1], B[2 * (k - i)], B[2 * (k - i) + 1], p);
                re += p[0];
                im += p[1];
            }
        Res[2 * k] = re;
        Res[2 * k + 1] = im;
    }
}

/* Length of the full linear convolution. */
EXPORT int LConvLen(int aLen, int bLen)
{
    return aLen + bLen - 1;
}

/* Full linear convolution of A and B. */
EXPORT void LConv(double *Res, double *A, int aLen, double *B, int bLen)
{
    ConvArray(Res, A, B, aLen, bLen);
}

/* The low b bits set; b may be 32. */
static unsigned int LowMask(unsigned short b)
{
    return b >= 32 ? 0xFFFFFFFFu : (1u << b) - 1u;
}

/* A double taken as a whole unsigned 32-bit number. */
static unsigned int ToUInt(double X)
{
    return (unsigned int)(long long)X;
}

/* X with its low b bits inverted. */
EXPORT unsigned int BitInvert(unsigned int X, unsigned short b)
{
    return X ^ LowMask(b);
}

/* BitInvert of each value. */
EXPORT void BitInvert_Array(double *Res, double *A, int n, unsigned short b)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = BitInvert(ToUInt(A[i]), b);
}

/* The low b bits of X in reverse order; higher bits dropped. */
EXPORT unsigned int BitReverse(unsigned int X, unsigned short b)
{
    unsigned int r = 0;
    unsigned short i;
    for (i = 0; i < b && i < 32; i++)
        if (X & (1u << i))
            r |= 1u << (b - 1 - i);
    return r;
}

/* BitReverse of each value. */
EXPORT void BitReverse_Array(double *Res, double *A, int n, unsigned short b)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = BitReverse(ToUInt(A[i]), b);
}

/* X shifted left by bShift (right when negative), keeping the low b bits. */
EXPORT unsigned int BitShift(unsigned int X, unsigned short b, short bShift)
{
    unsigned int r;
    if (bShift >= 32 || bShift <= -32)
        r = 0;
    else if (bShift >= 0)
        r = X << bShift;
    else
        r = X >> -bShift;
    return r & LowMask(b);
}

/* BitShift of each value. */
EXPORT void BitShift_Array(double *Res, double *A, int n, unsigned short b, short bShift)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = BitShift(ToUInt(A[i]), b, bShift);
}

/* X rounded to b fractional bits. */
EXPORT double BitRound(double X, int b)
{
    return ldexp(floor(ldexp(X, b) + 0.5), -b);
}

/* BitRound of each value. */
EXPORT void BitRoundArray(double *Res, double *A, int n, int b)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = BitRound(A[i], b);
}

/* X truncated to b fractional bits. */
EXPORT double BitTrunc(double X, int b)
{
    return ldexp(floor(ldexp(X, b)), -b);
}

/* BitTrunc of each value. */
EXPORT void BitTruncArray(double *Res, double *A, int n, int b)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = BitTrunc(A[i], b);
}

/*
 * X quantised to a fixed-point format of A integer bits and b fractional bits: rounded or
 * truncated to steps of 2^-b, then clipped to the format's range or wrapped modulo 2^A into it.
 */
static double BitLimit(double X, int A, int b, int is_unsigned, int wrapped, int truncated)
{
    double q = truncated ? floor(ldexp(X, b)) : floor(ldexp(X, b) + 0.5);
    double span = ldexp(1.0, A + b);            /* the number of steps in the range */
    double lo = is_unsigned ? 0.0 : -span / 2;  /* the lowest step */
    if (wrapped) {
        q = fmod(q - lo, span);
        if (q < 0)
            q += span;
        q += lo;
    } else if (q < lo) {
        q = lo;
    } else if (q > lo + span - 1) {
        q = lo + span - 1;
    }
    return ldexp(q, -b);
}

static void BitLimitArray(double *Res, double *A, int n, int C, int b, int is_unsigned, int wrapped, int truncated)
{
    int i;
    for (i = 0; i < n; i++)
        Res[i] = BitLimit(A[i], C, b, is_unsigned, wrapped, truncated);
}

/* Signed, clipped, rounded. */
EXPORT double BitLim_scr(double X, int A, int b) { return BitLimit(X, A, b, 0, 0, 0); }
/* Signed, clipped, rounded, value by value. */
EXPORT void BitLimArray_scr(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 0, 0, 0); }
/* Signed, clipped, truncated. */
EXPORT double BitLim_sct(double X, int A, int b) { return BitLimit(X, A, b, 0, 0, 1); }
/* Signed, clipped, truncated, value by value. */
EXPORT void BitLimArray_sct(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 0, 0, 1); }
/* Signed, wrapped, rounded. */
EXPORT double BitLim_swr(double X, int A, int b) { return BitLimit(X, A, b, 0, 1, 0); }
/* Signed, wrapped, rounded, value by value. */
EXPORT void BitLimArray_swr(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 0, 1, 0); }
/* Signed, wrapped, truncated. */
EXPORT double BitLim_swt(double X, int A, int b) { return BitLimit(X, A, b, 0, 1, 1); }
/* Signed, wrapped, truncated, value by value. */
EXPORT void BitLimArray_swt(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 0, 1, 1); }
/* Unsigned, clipped, rounded. */
EXPORT double BitLim_ucr(double X, int A, int b) { return BitLimit(X, A, b, 1, 0, 0); }
/* Unsigned, clipped, rounded, value by value. */
EXPORT void BitLimArray_ucr(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 1, 0, 0); }
/* Unsigned, clipped, truncated. */
EXPORT double BitLim_uct(double X, int A, int b) { return BitLimit(X, A, b, 1, 0, 1); }
/* Unsigned, clipped, truncated, value by value. */
EXPORT void BitLimArray_uct(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 1, 0, 1); }
/* Unsigned, wrapped, rounded. */
EXPORT double BitLim_uwr(double X, int A, int b) { return BitLimit(X, A, b, 1, 1, 0); }
/* Unsigned, wrapped, rounded, value by value. */
EXPORT void BitLimArray_uwr(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 1, 1, 0); }
/* Unsigned, wrapped, truncated. */
EXPORT double BitLim_uwt(double X, int A, int b) { return BitLimit(X, A, b, 1, 1, 1); }
/* Unsigned, wrapped, truncated, value by value. */
EXPORT void BitLimArray_uwt(double *Res, double *A, int n, int C, int b) { BitLimitArray(Res, A, n, C, b, 1, 1, 1); }

/* Greatest common factor of two whole numbers, by Euclid on |X| and |Y|. */
EXPORT double GCF(double X, double Y)
{
    X = fabs(X);
    Y = fabs(Y);
    while (Y != 0.0) {
        double r = fmod(X, Y);
        X = Y;
        Y = r;
    }
    return X;
}

/* Index of the first largest value. */
EXPORT int MaxPos(double *A, int n)
{
    int i, p = 0;
    for (i = 1; i < n; i++)
        if (A[i] > A[p])
            p = i;
    return p;
}

/* The largest value. */
EXPORT double MaxVal(double *A, int n)
{
    return A[MaxPos(A, n)];
}

/* Index of the first smallest value. */
EXPORT int MinPos(double *A, int n)
{
    int i, p = 0;
    for (i = 1; i < n; i++)
        if (A[i] < A[p])
            p = i;
    return p;
}

/* The smallest value. */
EXPORT double MinVal(double *A, int n)
{
    return A[MinPos(A, n)];
}

/* Sum of the values. */
EXPORT double Sum(double *A, int n)
{
    double s = 0.0;
    int i;
    for (i = 0; i < n; i++)
        s += A[i];
    return s;
}

/* Sum of the absolute values. */
EXPORT double SumAbs(double *A, int n)
{
    double s = 0.0;
    int i;
    for (i = 0; i < n; i++)
        s += fabs(A[i]);
    return s;
}

/* Mean of the values. */
EXPORT double Avg(double *A, int n)
{
    return Sum(A, n) / n;
}

/* Mean of the absolute values. */
EXPORT double AvgAbs(double *A, int n)
{
    return SumAbs(A, n) / n;
}
