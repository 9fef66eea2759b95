/*
 * Declares P/Invoke bindings to GDI and user32 functions, so managed code can draw on device
 * contexts and manage mouse capture, timers and window placement. Handles and pointer arguments
 * are nint so the same declarations fit 32-bit and 64-bit processes, while colours, coordinates
 * and flags are 32-bit ints. Callers own the handles these calls return and must pair them:
 * CreateCompatibleDC with DeleteDC, GetDC with ReleaseDC, and created bitmaps, brushes and pens
 * with DeleteObject.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace DotNETRoutines.WindowsAPI
{
    public class Routines
    {
        [DllImport("gdi32")]
        public static extern int BitBlt(nint hDestDC, int x, int y, int nWidth, int nHeight, nint hSrcDC, int xSrc, int ySrc, int dwRop);
        [DllImport("gdi32")]
        public static extern nint CreateBitmap(int nWidth, int nHeight, int nPlanes, int nBitCount, nint lpBits);
        [DllImport("gdi32")]
        public static extern nint CreateBrushIndirect(ref Structures.LOGBRUSH lpLogBrush);
        [DllImport("gdi32")]
        public static extern nint CreateCompatibleBitmap(nint hdc, int nWidth, int nHeight);
        /// <summary>
        /// A new memory DC starts with a 1x1 monochrome bitmap selected; selecting a
        /// CreateCompatibleBitmap result into it gives it a usable drawing surface.
        /// </summary>
        [DllImport("gdi32")]
        public static extern nint CreateCompatibleDC(nint hdc);
        [DllImport("gdi32")]
        public static extern nint CreatePatternBrush(nint hBitmap);
        [DllImport("gdi32")]
        public static extern nint CreatePen(int nPenStyle, int nWidth, int crColor);
        [DllImport("gdi32")]
        public static extern nint CreateSolidBrush(int crColor);
        [DllImport("gdi32")]
        public static extern int DeleteDC(nint hdc);
        [DllImport("gdi32")]
        public static extern int DeleteObject(nint hObject);
        [DllImport("gdi32")]
        public static extern int ExtFloodFill(nint hdc, int x, int y, int crColor, int wFillType);
        [DllImport("gdi32")]
        public static extern int GetDeviceCaps(nint hdc, int nIndex);
        [DllImport("gdi32")]
        public static extern int GetPixel(nint hdc, int x, int y);
        [DllImport("gdi32")]
        public static extern int LineTo(nint hdc, int x, int y);
        /// <summary>
        /// lpPoint is nint so that zero can be passed when the previous position is not needed.
        /// </summary>
        [DllImport("gdi32")]
        public static extern int MoveToEx(nint hdc, int x, int y, nint lpPoint);
        [DllImport("gdi32")]
        public static extern int PatBlt(nint hdc, int x, int y, int nWidth, int nHeight, int dwRop);
        [DllImport("gdi32")]
        public static extern int Rectangle(nint hDC, int X1, int Y1, int X2, int Y2);
        /// <summary>
        /// Returns the object that was selected before; select it back before deleting the new
        /// object, since a GDI object should not be deleted while it is selected into a DC.
        /// </summary>
        [DllImport("gdi32")]
        public static extern nint SelectObject(nint hdc, nint hObject);
        [DllImport("gdi32")]
        public static extern int SetBkColor(nint hdc, int crColor);
        [DllImport("gdi32")]
        public static extern int SetBkMode(nint hdc, int nBkMode);
        /// <summary>
        /// Point here is System.Drawing.Point, two ints matching the native POINT, and it receives
        /// the previous brush origin.
        /// </summary>
        [DllImport("gdi32")]
        public static extern int SetBrushOrgEx(nint hdc, int nXOrg, int nYOrg, ref Point lppt);
        [DllImport("gdi32")]
        public static extern int SetPixel(nint hdc, int x, int y, int crColor);
        [DllImport("gdi32")]
        public static extern int SetROP2(nint hdc, int nDrawMode);
        /// <summary>
        /// Passing zero returns a DC for the whole screen, which must still be released with
        /// ReleaseDC.
        /// </summary>
        [DllImport("user32")]
        public static extern nint GetDC(nint hwnd);
        [DllImport("user32")]
        public static extern nint GetDesktopWindow();
        [DllImport("user32")]
        public static extern nint GetFocus();
        [DllImport("user32")]
        public static extern int KillTimer(nint hwnd, int nIDEvent);
        /// <summary>
        /// The ANSI entry point is bound, so the string is marshalled as ANSI; the return is 32-bit,
        /// as is the native UINT.
        /// </summary>
        [DllImport("user32", EntryPoint = "RegisterWindowMessageA")]
        public static extern int RegisterWindowMessage(string lpString);
        [DllImport("user32")]
        public static extern int ReleaseCapture();
        [DllImport("user32")]
        public static extern nint ReleaseDC(nint hwnd, nint hdc);
        /// <summary>
        /// SendMessageA is bound; wParam, lParam and the result are nint to carry pointers on
        /// 64-bit.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessageA")]
        public static extern nint SendMessage(nint hwnd, int wMsg, nint wParam, nint lParam);
        [DllImport("user32")]
        public static extern nint SetCapture(nint hwnd);
        /// <summary>
        /// A zero lpTimerFunc makes the timer post WM_TIMER to hWnd instead of calling a callback.
        /// </summary>
        [DllImport("user32")]
        public static extern int SetTimer(nint hWnd, int nIDEvent, int uElapse, nint lpTimerFunc);
        [DllImport("user32")]
        public static extern int SetWindowPos(nint hwnd, nint hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);
        /// <summary>
        /// cbSize in the structure must be set to its marshalled size before the call.
        /// </summary>
        [DllImport("user32")]
        public static extern int TrackMouseEvent(ref Structures.TAGTRACKMOUSEEVENT lpEventTrack);
    }
}
