/*
 * Stand-in for the native filter.dll that EqualizerList and MyEqualizer P/Invoke to draw the
 * equaliser curve (the original library is not in the repository). Built with gcc into
 * libfilter.so, which Mono loads for "filter.dll".
 *
 * FilterCurve and FilterPhaseCurve compute, at `pixel` points spaced evenly on a logarithmic
 * frequency axis from minHz to maxHz (both ends included), the summed response of the PEQ bands
 * and the high/low-pass filters given: FilterCurve writes the magnitude in dB, FilterPhaseCurve
 * the phase in degrees, wrapped to -180..180. Responses are those of the analog prototypes,
 * evaluated at s = j*f/Fc.
 *
 * Peq.Type: 0 peaking, 1 low shelf, 2 high shelf, 3 low-pass, 4 high-pass, 5 band-pass,
 * 6 notch, 7 all-pass (second order, with Q; Gain is used by the first three).
 * A band with Bypass != 0 adds nothing.
 *
 * Hlp.Type: 0 high-pass, 1 low-pass. Hlp.Slope: high nibble the family (0 Butterworth,
 * 1 Linkwitz-Riley, 2 Bessel), low nibble the order, i.e. the slope in 6 dB/octave steps
 * (1 = 6 dB ... 8 = 48 dB); order 0 adds nothing. Linkwitz-Riley of even order 2n is
 * Butterworth n squared (-6 dB at Fc); an odd order has no Linkwitz-Riley form and is drawn as
 * Butterworth. Butterworth and Bessel are -3 dB at Fc. Every caller stores the filter's bypass
 * flag (1 = off) in the byte the struct calls Enable, so a non-zero Enable adds nothing.
 */
#include <complex.h>
#include <math.h>
#include <stdint.h>

typedef struct
{
    uint32_t Fc;
    float Gain;
    float Q;
    uint8_t Type;
    uint8_t Bypass;
} Peq;

typedef struct
{
    uint16_t Fc;
    uint8_t Type;
    uint8_t Slope;
    uint8_t Enable;
} Hlp;

#define MAX_ORDER 15

/* Butterworth low-pass of order n, cut-off 1 rad/s, at s. */
static double complex butterworth(int n, double complex s)
{
    double complex h = 1.0;
    if (n % 2)
        h /= s + 1.0;
    for (int k = 1; k <= n / 2; k++)
    {
        double theta = M_PI * (2 * k - 1 + n % 2) / (2.0 * n);
        h /= s * s + 2.0 * cos(theta) * s + 1.0;
    }
    return h;
}

/* Reverse Bessel polynomial of order n, normalised to 1 at s = 0. */
static double complex bessel_poly(int n, double complex s)
{
    double a[MAX_ORDER + 1];
    a[0] = 1.0;
    for (int k = 1; k <= n; k++)
        a[k] = a[k - 1] * 2.0 * (n - k + 1) / ((double)k * (2 * n - k + 1));
    double complex p = 0.0;
    for (int k = n; k >= 0; k--)
        p = p * s + a[k];
    return p;
}

/* Frequency scale that puts the -3 dB point of the order-n Bessel low-pass at 1 rad/s. */
static double bessel_scale(int n)
{
    static double cache[MAX_ORDER + 1];
    if (cache[n] > 0)
        return cache[n];
    double lo = 0.01, hi = 100.0;
    for (int i = 0; i < 100; i++)
    {
        double mid = sqrt(lo * hi);
        if (cabs(1.0 / bessel_poly(n, I * mid)) > M_SQRT1_2)
            lo = mid;
        else
            hi = mid;
    }
    cache[n] = sqrt(lo * hi);
    return cache[n];
}

/* Low-pass prototype of the family and order coded in Slope, cut-off 1 rad/s, at s. */
static double complex hlp_prototype(uint8_t slope, double complex s)
{
    int family = slope >> 4, order = slope & 0x0F;
    if (family == 1 && order % 2 == 0)
    {
        double complex h = butterworth(order / 2, s);
        return h * h;
    }
    if (family == 2)
        return 1.0 / bessel_poly(order, s * bessel_scale(order));
    return butterworth(order, s);
}

static double complex peq_response(const Peq *p, double f)
{
    double complex s = I * f / p->Fc;
    double q = p->Q, a = pow(10.0, p->Gain / 40.0), sa = sqrt(a);
    double complex den = s * s + s / q + 1.0;
    switch (p->Type)
    {
    case 0:
        return (s * s + s * a / q + 1.0) / (s * s + s / (a * q) + 1.0);
    case 1:
        return a * (s * s + s * sa / q + a) / (a * s * s + s * sa / q + 1.0);
    case 2:
        return a * (a * s * s + s * sa / q + 1.0) / (s * s + s * sa / q + a);
    case 3:
        return 1.0 / den;
    case 4:
        return s * s / den;
    case 5:
        return (s / q) / den;
    case 6:
        return (s * s + 1.0) / den;
    case 7:
        return (s * s - s / q + 1.0) / den;
    default:
        return 1.0;
    }
}

static double complex hlp_response(const Hlp *h, double f)
{
    double x = f / h->Fc;
    /* a high-pass is the low-pass prototype at 1/s */
    return hlp_prototype(h->Slope, h->Type == 0 ? -I / x : I * x);
}

/* Product of the responses of every active band and filter at f. */
static double complex total_response(const Peq *peq, int peq_size, const Hlp *hlp, int hlp_size, double f)
{
    double complex h = 1.0;
    for (int i = 0; i < peq_size; i++)
    {
        if (peq[i].Bypass || peq[i].Fc == 0 || peq[i].Q <= 0)
            continue;
        h *= peq_response(&peq[i], f);
    }
    for (int i = 0; i < hlp_size; i++)
    {
        if (hlp[i].Enable || hlp[i].Fc == 0 || (hlp[i].Slope & 0x0F) == 0 || (hlp[i].Slope & 0x0F) > MAX_ORDER)
            continue;
        h *= hlp_response(&hlp[i], f);
    }
    return h;
}

static double pixel_frequency(int i, int pixel, float minHz, float maxHz)
{
    if (pixel < 2)
        return minHz;
    return minHz * pow((double)maxHz / minHz, (double)i / (pixel - 1));
}

void FilterCurve(const Peq *peq, int peq_size, const Hlp *hlp, int hlp_size, float *y_Out, int pixel, float minHz, float maxHz)
{
    for (int i = 0; i < pixel; i++)
    {
        double m = cabs(total_response(peq, peq_size, hlp, hlp_size, pixel_frequency(i, pixel, minHz, maxHz)));
        y_Out[i] = (float)(m > 1e-15 ? 20.0 * log10(m) : -300.0);
    }
}

void FilterPhaseCurve(const Peq *peq, int peq_size, const Hlp *hlp, int hlp_size, float *y_Out, int pixel, float minHz, float maxHz)
{
    for (int i = 0; i < pixel; i++)
        y_Out[i] = (float)(carg(total_response(peq, peq_size, hlp, hlp_size, pixel_frequency(i, pixel, minHz, maxHz))) * 180.0 / M_PI);
}
