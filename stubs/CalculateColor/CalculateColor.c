/*
 * Stand-in for the maker's native colour library CalculateColor.dll (not in the tree, not served).
 * Built by stubs/CalculateColor/CalculateColor.csproj into bin/libCalculateColor.so, the file Mono
 * resolves for [DllImport("CalculateColor.dll")]. It has exactly the Calc_* entry points that
 * Selretec.ColorCore CalculateColorAdapter declares, with the same struct layouts (Pack=4) and return codes
 * (1 success, 0 no data, -1 unusable). It computes for real, for the CIE 1931 2 degree observer,
 * from the XYZ rows it is given: Lv,x,y; u',v'; correlated colour temperature and Duv (1960 uv);
 * dominant (or negative complementary) wavelength and excitation purity against the equal-energy
 * white; and Calc_Invert back to XYZ from each of those pairs. The spectral path is not here.
 */
#include <float.h>
#include <math.h>
#include <string.h>

#pragma pack(push, 4)
typedef struct { int ColorId, StringId, Digit; short IsFixedObserver, IsFixedIlluminant;
                 double UpperLimit, LowerLimit, UpperLimitDefaultValue, LowerLimitDefaultValue; } AvailableItem;
typedef struct { int Id, TypeOutput; double ResultValue; char *CharValue; int Judge, JudgeEnable;
                 double JudgeLower, JudgeUpper; } ColorResult;
typedef struct { short DataType, StartingWavelength, EndingWavelength, WavelengthPitch; double *SpectralData; } DataInfo;
typedef struct { int ItemId, StringId; } ItemProp;
#pragma pack(pop)

#define OK 1
#define NO_DATA 0
#define UNUSABLE -1
#define DATA_XYZ 2          /* IDS_DATA_XYZ */
#define MODE_TARGET 1       /* Selretec.Constants.CalculateColorSampleOrTarget.Target */
#define GROUPS 10

static char data_dir[1024];
static int business_unit, software_variation;
static short observer, illuminant;
static double sample[GROUPS][3], target[GROUPS][3];
static int sample_set[GROUPS], target_set[GROUPS];

/* IDS_COL_CALCCOLORLISTITEM ids this library computes, with their digits. */
static const int item_ids[] = { 1001, 1002, 1003, 1301, 1302, 1303, 1502, 1503, 2164, 2165, 3051, 3052 };
static const int item_digits[] = { 2, 2, 2, 2, 4, 4, 4, 4, 0, 4, 0, 1 };
#define ITEM_COUNT ((int)(sizeof item_ids / sizeof item_ids[0]))

/* IDS_COL_OBSERVER and IDS_COL_ILLUMINANT codes offered. */
static const int observer_ids[] = { 1, 2 };
static const int illuminant_ids[] = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

/* CIE 1931 2 degree spectral locus, x and y, 380 to 700 nm every 5 nm. */
#define LOCUS_START 380
#define LOCUS_STEP 5
static const double locus[][2] = {
    {0.1741,0.0050},{0.1740,0.0050},{0.1738,0.0049},{0.1736,0.0049},{0.1733,0.0048},{0.1730,0.0048},
    {0.1726,0.0048},{0.1721,0.0048},{0.1714,0.0051},{0.1703,0.0058},{0.1689,0.0069},{0.1669,0.0086},
    {0.1644,0.0109},{0.1611,0.0138},{0.1566,0.0177},{0.1510,0.0227},{0.1440,0.0297},{0.1355,0.0399},
    {0.1241,0.0578},{0.1096,0.0868},{0.0913,0.1327},{0.0687,0.2007},{0.0454,0.2950},{0.0235,0.4127},
    {0.0082,0.5384},{0.0039,0.6548},{0.0139,0.7502},{0.0389,0.8120},{0.0743,0.8338},{0.1142,0.8262},
    {0.1547,0.8059},{0.1929,0.7816},{0.2296,0.7543},{0.2658,0.7243},{0.3016,0.6923},{0.3373,0.6589},
    {0.3731,0.6245},{0.4087,0.5896},{0.4441,0.5547},{0.4788,0.5202},{0.5125,0.4866},{0.5448,0.4544},
    {0.5752,0.4242},{0.6029,0.3965},{0.6270,0.3725},{0.6482,0.3514},{0.6658,0.3340},{0.6801,0.3197},
    {0.6915,0.3083},{0.7006,0.2993},{0.7079,0.2920},{0.7140,0.2859},{0.7190,0.2809},{0.7230,0.2770},
    {0.7260,0.2740},{0.7283,0.2717},{0.7300,0.2700},{0.7311,0.2689},{0.7320,0.2680},{0.7327,0.2673},
    {0.7334,0.2666},{0.7340,0.2660},{0.7344,0.2656},{0.7346,0.2654},{0.7347,0.2653}};
#define LOCUS_COUNT ((int)(sizeof locus / sizeof locus[0]))
static const double white_x = 1.0 / 3.0, white_y = 1.0 / 3.0;

/* Planckian locus in CIE 1960 uv (Krystek's rational approximation). */
static void planck_uv(double t, double *u, double *v)
{
    *u = (0.860117757 + 1.54118254e-4 * t + 1.28641212e-7 * t * t) / (1 + 8.42420235e-4 * t + 7.08145163e-7 * t * t);
    *v = (0.317398726 + 4.22806245e-5 * t + 4.20481691e-8 * t * t) / (1 - 2.89741816e-5 * t + 1.61456053e-7 * t * t);
}

/* Unit normal of the locus at t, pointing above it (towards green). */
static void planck_normal(double t, double *nu, double *nv)
{
    double u1, v1, u2, v2, len;
    planck_uv(t * 0.999, &u1, &v1);
    planck_uv(t * 1.001, &u2, &v2);
    len = hypot(u2 - u1, v2 - v1);
    *nu = (v2 - v1) / len;
    *nv = -(u2 - u1) / len;
    if (*nv < 0) { *nu = -*nu; *nv = -*nv; }
}

static double dist2_to_planck(double u, double v, double t)
{
    double pu, pv;
    planck_uv(t, &pu, &pv);
    return (u - pu) * (u - pu) + (v - pv) * (v - pv);
}

/* Correlated colour temperature and Duv from 1960 u,v. */
static void cct_duv(double u, double v, double *t, double *duv)
{
    double lo = log(1000.0), hi = log(100000.0), best = lo, bestd = 1e9, a, b, pu, pv, nu, nv;
    int i;
    for (i = 0; i <= 400; i++) {
        double lt = lo + (hi - lo) * i / 400, d = dist2_to_planck(u, v, exp(lt));
        if (d < bestd) { bestd = d; best = lt; }
    }
    a = best - (hi - lo) / 400; b = best + (hi - lo) / 400;
    for (i = 0; i < 100; i++) {            /* golden-section search */
        double c = b - (b - a) * 0.618034, d = a + (b - a) * 0.618034;
        if (dist2_to_planck(u, v, exp(c)) < dist2_to_planck(u, v, exp(d))) b = d; else a = c;
    }
    *t = exp((a + b) / 2);
    if (*t < 1000.0 || *t > 100000.0) { *t = *duv = FLT_MAX; return; }  /* outside the range: no value */
    planck_uv(*t, &pu, &pv);
    planck_normal(*t, &nu, &nv);
    *duv = sqrt(dist2_to_planck(u, v, *t));
    if ((u - pu) * nu + (v - pv) * nv < 0) *duv = -*duv;
}

/* Where the ray from the white point along (dx,dy) leaves the locus: returns the wavelength
   (0 when it crosses the purple line) and the crossing point. */
static double ray_to_locus(double dx, double dy, double *px, double *py)
{
    int i;
    double best_s = 1e9, best_wl = 0;
    for (i = 0; i < LOCUS_COUNT; i++) {
        int last = (i == LOCUS_COUNT - 1);
        double ax = locus[i][0], ay = locus[i][1];
        double bx = last ? locus[0][0] : locus[i + 1][0], by = last ? locus[0][1] : locus[i + 1][1];
        double ex = bx - ax, ey = by - ay, den = dx * ey - dy * ex, s, r;
        if (fabs(den) < 1e-15) continue;
        s = ((ax - white_x) * ey - (ay - white_y) * ex) / den;  /* along the ray */
        r = ((ax - white_x) * dy - (ay - white_y) * dx) / den;  /* along the edge */
        if (s > 0 && r >= 0 && r <= 1 && s < best_s) {
            best_s = s;
            *px = white_x + s * dx; *py = white_y + s * dy;
            best_wl = last ? 0 : LOCUS_START + LOCUS_STEP * (i + r);
        }
    }
    return best_wl;
}

/* Dominant wavelength (negative: complementary) and excitation purity in percent. */
static void dominant(double x, double y, double *wl, double *pe)
{
    double px = 0, py = 0, dx = x - white_x, dy = y - white_y;
    *wl = ray_to_locus(dx, dy, &px, &py);
    *pe = 100 * hypot(dx, dy) / hypot(px - white_x, py - white_y);
    if (*wl == 0) {
        double qx, qy;
        *wl = -ray_to_locus(-dx, -dy, &qx, &qy);
    }
}

static void locus_at(double wl, double *x, double *y)
{
    double f = (wl - LOCUS_START) / LOCUS_STEP;
    int i = (int)floor(f);
    if (i < 0) { i = 0; f = 0; }
    if (i >= LOCUS_COUNT - 1) { i = LOCUS_COUNT - 2; f = LOCUS_COUNT - 1; }
    f -= i;
    *x = locus[i][0] + f * (locus[i + 1][0] - locus[i][0]);
    *y = locus[i][1] + f * (locus[i + 1][1] - locus[i][1]);
}

static int compute(int id, const double *xyz, double *out)
{
    double X = xyz[0], Y = xyz[1], Z = xyz[2], sum = X + Y + Z, den = X + 15 * Y + 3 * Z, x, y, t, duv, wl, pe;
    if (id >= 1001 && id <= 1003) { *out = xyz[id - 1001]; return OK; }
    if (id == 1301) { *out = Y; return OK; }
    if (sum <= 0 || den <= 0) return NO_DATA;
    x = X / sum; y = Y / sum;
    switch (id) {
    case 1302: *out = x; return OK;
    case 1303: *out = y; return OK;
    case 1502: *out = 4 * X / den; return OK;
    case 1503: *out = 9 * Y / den; return OK;
    case 2164: case 2165:
        cct_duv(4 * X / den, 6 * Y / den, &t, &duv);
        *out = id == 2164 ? t : duv;
        return OK;
    case 3051: case 3052:
        dominant(x, y, &wl, &pe);
        *out = id == 3051 ? wl : pe;
        return OK;
    }
    return NO_DATA;
}

void Calc_Initialize(char *path)
{
    strncpy(data_dir, path ? path : "", sizeof data_dir - 1);
}

int Calc_SetBusinessUnit(int unit) { business_unit = unit; return OK; }
int Calc_GetBusinessUnit(void) { return business_unit; }
int Calc_SetSoftwareVariation(int variation) { software_variation = variation; return OK; }
int Calc_GetSoftwareVariation(void) { return software_variation; }

int Calc_SetObserverAndIlluminant(short obsIllCount, short obs, short ill)
{
    if (obsIllCount != 0) return NO_DATA;   /* only the primary observer/illuminant pair */
    observer = obs; illuminant = ill;
    return OK;
}

int Calc_GetObserverAndIlluminant(short obsIllCount, short *obs, short *ill)
{
    if (obsIllCount != 0) return NO_DATA;
    *obs = observer; *ill = illuminant;
    return OK;
}

int Calc_ClearObserverAndIlluminant(void) { observer = 0; illuminant = 0; return OK; }

int Calc_GetObserverListCount(void) { return (int)(sizeof observer_ids / sizeof observer_ids[0]); }
int Calc_GetObserverItem(int number, ItemProp *item)
{
    if (number < 0 || number >= Calc_GetObserverListCount()) return NO_DATA;
    item->ItemId = item->StringId = observer_ids[number];
    return OK;
}

int Calc_GetIlluminantListCount(void) { return (int)(sizeof illuminant_ids / sizeof illuminant_ids[0]); }
int Calc_GetIlluminantItem(int number, ItemProp *item)
{
    if (number < 0 || number >= Calc_GetIlluminantListCount()) return NO_DATA;
    item->ItemId = item->StringId = illuminant_ids[number];
    return OK;
}

static int set_data(double rows[][3], int *set, int number, const DataInfo *info)
{
    if (number < 0 || number >= GROUPS || !info || !info->SpectralData) return UNUSABLE;
    if (info->DataType != DATA_XYZ) return NO_DATA;  /* spectral data: not in this stand-in */
    memcpy(rows[number], info->SpectralData, sizeof rows[number]);
    set[number] = 1;
    return OK;
}

int Calc_SetTargetData(int number, DataInfo *info) { return set_data(target, target_set, number, info); }
int Calc_SetSampleData(int number, DataInfo *info) { return set_data(sample, sample_set, number, info); }
void Calc_ClearTargetData(void) { memset(target_set, 0, sizeof target_set); }
void Calc_ClearSampleData(void) { memset(sample_set, 0, sizeof sample_set); }

int Calc_CalculateColor(int mode, int num, int size, ColorResult *results)
{
    double (*rows)[3] = mode == MODE_TARGET ? target : sample;
    int *set = mode == MODE_TARGET ? target_set : sample_set, i, ret = OK;
    if (num < 0 || num >= GROUPS || !set[num]) return NO_DATA;
    for (i = 0; i < size; i++) {
        int id = results[i].Id;
        if (id >= 10000) id -= 10000; else if (id <= -10000) id += 10000;
        if (compute(id, rows[num], &results[i].ResultValue) != OK) ret = NO_DATA;
        results[i].JudgeEnable = results[i].Judge;
    }
    return ret;
}

/* Back to X,Y,Z from (Lv,x,y) or (Lv,u',v'); to x,y from (T,Duv) or (Dw,Pe). */
int Calc_Invert(int id, short obs, short ill, double *in, double *out)
{
    double x, y, Y = in[0], d;
    switch (id) {
    case 1001: case 1002: case 1003:
        memcpy(out, in, 3 * sizeof(double));
        return OK;
    case 1301: case 1302: case 1303:
        x = in[1]; y = in[2];
        break;
    case 1502: case 1503:
        d = 6 * in[1] - 16 * in[2] + 12;
        if (d == 0) return NO_DATA;
        x = 9 * in[1] / d; y = 4 * in[2] / d;
        break;
    case 2164: case 2165: {
        double u, v, nu, nv;
        if (in[0] <= 0) return NO_DATA;
        planck_uv(in[0], &u, &v);
        planck_normal(in[0], &nu, &nv);
        u += in[1] * nu; v += in[1] * nv;
        d = 2 * u - 8 * v + 4;
        out[0] = 3 * u / d; out[1] = 2 * v / d;
        return OK;
    }
    case 3051: case 3052: {
        double px, py;
        if (in[0] > 0) locus_at(in[0], &px, &py);
        else {
            locus_at(-in[0], &px, &py);
            if (ray_to_locus(white_x - px, white_y - py, &px, &py) != 0) return NO_DATA;
        }
        out[0] = white_x + in[1] / 100 * (px - white_x);
        out[1] = white_y + in[1] / 100 * (py - white_y);
        return OK;
    }
    default:
        return NO_DATA;
    }
    if (y <= 0) return NO_DATA;
    out[0] = x / y * Y; out[1] = Y; out[2] = (1 - x - y) / y * Y;
    return OK;
}

int Calc_GetAvailableItemCount(void) { return ITEM_COUNT; }

int Calc_GetAvailableItem(int number, AvailableItem *item)
{
    if (number < 0 || number >= ITEM_COUNT) return NO_DATA;
    memset(item, 0, sizeof *item);
    item->ColorId = item->StringId = item_ids[number];
    item->Digit = item_digits[number];
    return OK;
}
