/*
 * Defines managed mirrors of Win32 structures used with the bindings in Routines and with window
 * messages. Sequential layout keeps the native field order and lets the marshaller insert the
 * native padding.
 */
using System.Runtime.InteropServices;

namespace DotNETRoutines.WindowsAPI
{
    public class Structures
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct LOGBRUSH
        {
            public int lbStyle;
            public int lbColor;
            public nint lbHatch;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct NCCALCSIZE_PARAMS
        {
            /// <summary>
            /// Three RECTs stand in for the native three-element array and are followed by the
            /// pointer to a WINDOWPOS.
            /// </summary>
            public RECT NewBounds;
            public RECT OldBounds;
            public RECT OldClient;
            public nint lppos;
        }
        /// <summary>
        /// hwndFrom and idfrom are pointer-sized, as in the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public nint hwndFrom;
            public nint idfrom;
            public int code;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct POINTS
        {
            /// <summary>
            /// Signed 16-bit coordinates, the form in which points are packed into message
            /// parameters.
            /// </summary>
            public short x;
            public short y;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct TAGTRACKMOUSEEVENT
        {
            /// <summary>
            /// Set this to Marshal.SizeOf of the struct: on 64-bit, hwndTrack is aligned to 8 bytes
            /// and the total is 24 rather than the 16 of a 32-bit process.
            /// </summary>
            public int cbSize;
            public int dwFlags;
            public nint hwndTrack;
            public int dwHoverTime;
        }
        [StructLayout(LayoutKind.Sequential)]
        public struct WINDOWPOS
        {
            public nint hwnd;
            public nint hWndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public int flags;
        }
    }
}
