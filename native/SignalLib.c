/*
 * SignalLib.dll: the native half of DotNETRoutines.Signal (src/signal.cs declares the exports).
 * Complex data is held as interleaved (re, im) pairs; lengths that must be powers of two are
 * the caller's to keep.
 */
#include <math.h>
#include <stdlib.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

#ifndef M_PI
#define M_PI 3.14159265358979323846
#endif

/*
 * In-place radix-2 transform of N complex values, N a power of two, unscaled; sign -1 takes the
 * kernel e^(-j2pi km/N), +1 the kernel e^(+j2pi km/N).
 */
static void Transform(double *x, int N, int sign)
{
    int i, j, len;
    for (i = 1, j = 0; i < N; i++) {
        int bit = N >> 1;
        for (; j & bit; bit >>= 1)
            j ^= bit;
        j |= bit;
        if (i < j) {
            double t = x[2 * i];
            x[2 * i] = x[2 * j];
            x[2 * j] = t;
            t = x[2 * i + 1];
            x[2 * i + 1] = x[2 * j + 1];
            x[2 * j + 1] = t;
        }
    }
    for (len = 2; len <= N; len <<= 1) {
        double ang = sign * 2.0 * M_PI / len;
        int k;
        for (i = 0; i < N; i += len)
            for (k = 0; k < len / 2; k++) {
                double wr = cos(ang * k), wi = sin(ang * k);
                double *u = &x[2 * (i + k)], *v = &x[2 * (i + k + len / 2)];
                double vr = v[0] * wr - v[1] * wi, vi = v[0] * wi + v[1] * wr;
                v[0] = u[0] - vr;
                v[1] = u[1] - vi;
                u[0] += vr;
                u[1] += vi;
            }
    }
}

/* Fourier transform, in place, of the n/2 complex values in Data; iSign 1 takes the inverse kernel. */
EXPORT void FFT(double *Data, int n, short iSign)
{
    Transform(Data, n / 2, iSign == 1 ? 1 : -1);
}

/* Analytic signal of n real samples, returned at every second sample as n/2 complex values. */
EXPORT void Hilbert(double *Res, double *A, int n)
{
    double *z = calloc(2 * (size_t)n, sizeof(double));
    int k, m;
    for (k = 0; k < n; k++)
        z[2 * k] = A[k];
    Transform(z, n, -1);
    for (k = 1; k < n; k++) {
        double g = k < n / 2 ? 2.0 : (k == n / 2 ? 1.0 : 0.0);
        z[2 * k] *= g;
        z[2 * k + 1] *= g;
    }
    Transform(z, n, 1);
    for (m = 0; m < n / 2; m++) {
        Res[2 * m] = z[4 * m] / n;
        Res[2 * m + 1] = z[4 * m + 1] / n;
    }
    free(z);
}

/* Res[k] counts the values of A that round to k, for the 2^b bins 0 <= k < 2^b. */
EXPORT void Histogram(double *Res, double *A, int n, int b)
{
    double bins = ldexp(1.0, b);
    int i;
    for (i = 0; i < (int)bins; i++)
        Res[i] = 0.0;
    for (i = 0; i < n; i++) {
        double k = floor(A[i] + 0.5);
        if (k >= 0.0 && k < bins)
            Res[(int)k] += 1.0;
    }
}

/* |sum Coef[k] e^(-j2pi f k)|, f in cycles per sample. */
EXPORT double Gain(double *Coef, int nTaps, double f)
{
    double re = 0.0, im = 0.0;
    int k;
    for (k = 0; k < nTaps; k++) {
        re += Coef[k] * cos(2.0 * M_PI * f * k);
        im -= Coef[k] * sin(2.0 * M_PI * f * k);
    }
    return sqrt(re * re + im * im);
}

/* Gain of the IIR filter NCoef / DCoef at f. */
EXPORT double IRGain(double *NCoef, int nNTaps, double *DCoef, int nDTaps, double f)
{
    return Gain(NCoef, nNTaps, f) / Gain(DCoef, nDTaps, f);
}

/* Periodic window of Length coefficients: 0 none, 1 four-term Blackman-Harris, 2 Hanning. */
EXPORT int GetWindowArray(double *Wnd, int Length, short WndType)
{
    int k;
    for (k = 0; k < Length; k++) {
        double a = 2.0 * M_PI * k / Length;
        if (WndType == 1)
            Wnd[k] = 0.35875 - 0.48829 * cos(a) + 0.14128 * cos(2 * a) - 0.01168 * cos(3 * a);
        else if (WndType == 2)
            Wnd[k] = 0.5 - 0.5 * cos(a);
        else
            Wnd[k] = 1.0;
    }
    return 0;
}
