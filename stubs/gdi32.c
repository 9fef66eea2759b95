/*
 * Stand-in for Windows' gdi32, so the declarations of src/WindowsAPI/Routines.cs run on Linux as
 * libgdi32.so. It draws nothing: it hands out handles and keeps, per device context, the object
 * selected into it, its background colour, background mode, drawing mode and the pixels set, and
 * refuses a brush of a style that Windows doesn't know.
 * Built for the tests only; it is never copied beside the library itself.
 */
#include <stdint.h>
#include <stdlib.h>

#define CLR_INVALID ((int)0xFFFFFFFF)
#define BS_DIBPATTERN8X8 8

typedef struct { unsigned lbStyle; int lbColor; uintptr_t lbHatch; } LOGBRUSH;
typedef struct { int x, y; } POINT;

typedef struct { intptr_t hdc, selected; int bk_color, bk_mode, rop2; } DcState;
typedef struct { intptr_t hdc; int x, y, color; } Pixel;

static intptr_t next_handle = 0x10000;
static DcState *dcs;
static int dc_count;
static Pixel *pixels;
static int pixel_count;

static intptr_t NewHandle(void)
{
    return next_handle++;
}

/* The state kept for hdc, made on first use. */
static DcState *Dc(intptr_t hdc)
{
    int i;
    for (i = 0; i < dc_count; i++)
        if (dcs[i].hdc == hdc)
            return &dcs[i];
    dcs = realloc(dcs, (dc_count + 1) * sizeof(DcState));
    dcs[dc_count].hdc = hdc;
    dcs[dc_count].selected = 0;
    dcs[dc_count].bk_color = dcs[dc_count].bk_mode = dcs[dc_count].rop2 = 0;
    return &dcs[dc_count++];
}

/* The pixel kept at (x, y) of hdc, or NULL. */
static Pixel *FindPixel(intptr_t hdc, int x, int y)
{
    int i;
    for (i = 0; i < pixel_count; i++)
        if (pixels[i].hdc == hdc && pixels[i].x == x && pixels[i].y == y)
            return &pixels[i];
    return NULL;
}

/* Stores v into *slot and returns what was there. */
static int Exchange(int *slot, int v)
{
    int old = *slot;
    *slot = v;
    return old;
}

int BitBlt(intptr_t hDestDC, int x, int y, int nWidth, int nHeight, intptr_t hSrcDC, int xSrc, int ySrc, int dwRop) { return 1; }
intptr_t CreateBitmap(int nWidth, int nHeight, int nPlanes, int nBitCount, intptr_t lpBits) { return NewHandle(); }
intptr_t CreateCompatibleBitmap(intptr_t hdc, int nWidth, int nHeight) { return NewHandle(); }
intptr_t CreateCompatibleDC(intptr_t hdc) { return NewHandle(); }
intptr_t CreatePatternBrush(intptr_t hBitmap) { return NewHandle(); }
intptr_t CreatePen(int nPenStyle, int nWidth, int crColor) { return NewHandle(); }
intptr_t CreateSolidBrush(int crColor) { return NewHandle(); }
int DeleteDC(intptr_t hdc) { return 1; }
int DeleteObject(intptr_t hObject) { return 1; }
int ExtFloodFill(intptr_t hdc, int x, int y, int crColor, int wFillType) { return 1; }
int GetDeviceCaps(intptr_t hdc, int nIndex) { return 1; }
int LineTo(intptr_t hdc, int x, int y) { return 1; }
int MoveToEx(intptr_t hdc, int x, int y, intptr_t lpPoint) { return 1; }
int PatBlt(intptr_t hdc, int x, int y, int nWidth, int nHeight, int dwRop) { return 1; }
int Rectangle(intptr_t hDC, int X1, int Y1, int X2, int Y2) { return 1; }
int SetBrushOrgEx(intptr_t hdc, int nXOrg, int nYOrg, POINT *lppt) { return 1; }

/* A new brush handle, or 0 for a style past BS_DIBPATTERN8X8. */
intptr_t CreateBrushIndirect(LOGBRUSH *lpLogBrush)
{
    return lpLogBrush->lbStyle <= BS_DIBPATTERN8X8 ? NewHandle() : 0;
}

/* The colour set at (x, y) of hdc, or CLR_INVALID. */
int GetPixel(intptr_t hdc, int x, int y)
{
    Pixel *p = FindPixel(hdc, x, y);
    return p ? p->color : CLR_INVALID;
}

/* Keeps crColor at (x, y) of hdc and returns it. */
int SetPixel(intptr_t hdc, int x, int y, int crColor)
{
    Pixel *p = FindPixel(hdc, x, y);
    if (p == NULL) {
        pixels = realloc(pixels, (pixel_count + 1) * sizeof(Pixel));
        p = &pixels[pixel_count++];
        p->hdc = hdc;
        p->x = x;
        p->y = y;
    }
    p->color = crColor;
    return crColor;
}

/* Selects hObject into hdc and returns the object selected before, 0 the first time. */
intptr_t SelectObject(intptr_t hdc, intptr_t hObject)
{
    DcState *dc = Dc(hdc);
    intptr_t old = dc->selected;
    dc->selected = hObject;
    return old;
}

/* These return the value set before. */
int SetBkColor(intptr_t hdc, int crColor) { return Exchange(&Dc(hdc)->bk_color, crColor); }
int SetBkMode(intptr_t hdc, int nBkMode) { return Exchange(&Dc(hdc)->bk_mode, nBkMode); }
int SetROP2(intptr_t hdc, int nDrawMode) { return Exchange(&Dc(hdc)->rop2, nDrawMode); }
