/*
 * SigGenLib.dll: the tone generator behind DotNETRoutines.SigGen (src/SigGen.cs declares it).
 * Each generator adds a tone, DC offsets and white Gaussian noise; output is real or
 * interleaved (I, Q) pairs.
 */
#include <math.h>
#include <stdint.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

#ifndef M_PI
#define M_PI 3.14159265358979323846
#endif

/* SigGen.GeneratorParameters: nine doubles in this order, Pack=4. */
#pragma pack(push, 4)
typedef struct {
    double freq;
    double fund_db;
    double phase_deg;
    double noise_db;
    double idc_db;
    double qdc_db;
    double phaseErr_deg;
    double ampErr_db;
    double min_db;
} GeneratorParameters;
#pragma pack(pop)

/* A uniform value in (0, 1] from a xorshift64* generator. */
static double Uniform(uint64_t *state)
{
    *state ^= *state >> 12;
    *state ^= *state << 25;
    *state ^= *state >> 27;
    return (double)(((*state * 2685821657736338717ULL) >> 11) + 1) / 9007199254740992.0;
}

/* A standard normal value, by Box-Muller. */
static double Gaussian(uint64_t *state)
{
    double u = Uniform(state), v = Uniform(state);
    return sqrt(-2.0 * log(u)) * cos(2.0 * M_PI * v);
}

/* amp scaled by a dB level, or 0 when the level is at or below the floor min_db. */
static double Level(double amp, double db, double min_db)
{
    return db > min_db ? amp * pow(10.0, db / 20.0) : 0.0;
}

/*
 * Writes sample_count samples (pairs when complex_data) of the sum of gen_count generators,
 * then normalizes the peak to amp and quantises to res bits over +-amp when asked.
 * Returns sample_count.
 */
EXPORT int GetSineWave(GeneratorParameters *Gen, int gen_count, double *Output, int sample_count,
                       double fSamp, double amp, short normalize, short complex_data, short res)
{
    uint64_t state = 0x9E3779B97F4A7C15ULL;
    int width = complex_data ? 2 : 1;
    int total = sample_count * width;
    int g, k, i;

    for (i = 0; i < total; i++)
        Output[i] = 0.0;
    for (k = 0; k < sample_count; k++) {
        double *out = &Output[k * width];
        for (g = 0; g < gen_count; g++) {
            const GeneratorParameters *p = &Gen[g];
            double a = Level(amp, p->fund_db, p->min_db);
            double ph = 2.0 * M_PI * p->freq * k / fSamp + p->phase_deg * M_PI / 180.0;
            double noise = Level(amp, p->noise_db, p->min_db);
            out[0] += a * cos(ph) + Level(amp, p->idc_db, p->min_db);
            if (noise != 0.0)
                out[0] += noise * Gaussian(&state);
            if (complex_data) {
                out[1] += a * pow(10.0, p->ampErr_db / 20.0) * sin(ph + p->phaseErr_deg * M_PI / 180.0)
                          + Level(amp, p->qdc_db, p->min_db);
                if (noise != 0.0)
                    out[1] += noise * Gaussian(&state);
            }
        }
    }

    if (normalize) {
        double peak = 0.0;
        for (i = 0; i < total; i++)
            if (fabs(Output[i]) > peak)
                peak = fabs(Output[i]);
        if (peak > 0.0)
            for (i = 0; i < total; i++)
                Output[i] *= amp / peak;
    }

    if (res > 0) {
        double step = amp / ldexp(1.0, res - 1);
        for (i = 0; i < total; i++) {
            double v = floor(Output[i] / step + 0.5) * step;
            Output[i] = v < -amp ? -amp : (v > amp - step ? amp - step : v);
        }
    }
    return sample_count;
}
