/*
 * Calls the GDI and window-message P/Invoke declarations in Routines and checks their results, and
 * also checks the managed layout of the NMHDR and LOGBRUSH structures. The first test works
 * through a memory DC, a compatible bitmap, pixels, a brush, registered messages and mouse
 * tracking. It then deletes the bitmap and the DC it created.
 */
using System.Runtime.InteropServices;
using DotNETRoutines.WindowsAPI;
using Xunit;

namespace DotNETRoutines.Tests
{
    public class WindowsAPITests
    {
        [Fact]
        public void ControlDrawsIntoAMemoryDCAndTracksTheMouse()
        {
            // Binds every P/Invoke in Routines up front, so an entry point that cannot be resolved
            // fails here instead of partway through the test.
            Marshal.PrelinkAll(typeof(Routines));
            nint screen = Routines.GetDC(Routines.GetDesktopWindow());
            nint dc = Routines.CreateCompatibleDC(screen);
            nint bitmap = Routines.CreateCompatibleBitmap(screen, 16, 16);
            Assert.NotEqual(0, dc);
            // Each call is expected to create a distinct bitmap handle.
            Assert.NotEqual(bitmap, Routines.CreateCompatibleBitmap(screen, 16, 16));
            nint old = Routines.SelectObject(dc, bitmap);
            Assert.Equal(0, old);
            // Selecting old back returns the bitmap, so the DC no longer holds the bitmap when the
            // pixel calls run.
            Assert.Equal(bitmap, Routines.SelectObject(dc, old));

            // -1 is the value expected before any pixel is set; SetPixel returns the colour it
            // set, and GetPixel then reads that colour back.
            Assert.Equal(-1, Routines.GetPixel(dc, 3, 4));
            Assert.Equal(0x00FF00, Routines.SetPixel(dc, 3, 4, 0x00FF00));
            Assert.Equal(0x00FF00, Routines.GetPixel(dc, 3, 4));
            Assert.Equal(-1, Routines.GetPixel(screen, 3, 4));

            var brush = new Structures.LOGBRUSH { lbStyle = 0, lbColor = 0x00FF00 };
            Assert.NotEqual(0, Routines.CreateBrushIndirect(ref brush));

            long message = Routines.RegisterWindowMessage("DotNETRoutines.Redraw");
            // Registered message IDs fall between 0xC000 and 0xFFFF; the same name returns the
            // same ID, and a different name returns a different ID.
            Assert.InRange(message, 0xC000, 0xFFFF);
            Assert.Equal(message, Routines.RegisterWindowMessage("DotNETRoutines.Redraw"));
            Assert.NotEqual(message, Routines.RegisterWindowMessage("DotNETRoutines.Resize"));

            var track = new Structures.TAGTRACKMOUSEEVENT { dwFlags = 2, hwndTrack = Routines.GetFocus() };
            // With cbSize left at 0 the call fails, and setting cbSize to the marshalled size of
            // the structure makes it succeed.
            Assert.Equal(0, Routines.TrackMouseEvent(ref track));
            track.cbSize = Marshal.SizeOf<Structures.TAGTRACKMOUSEEVENT>();
            Assert.NotEqual(0, Routines.TrackMouseEvent(ref track));

            Assert.NotEqual(0, Routines.DeleteObject(bitmap));
            Assert.NotEqual(0, Routines.DeleteDC(dc));
        }

        [Fact]
        public void StructuresMatchTheNativeLayout()
        {
            // Writes a native NMHDR by hand: a handle at offset 0, a pointer-sized idfrom at
            // nint.Size and the int code at 2·nint.Size. The test then reads it back through
            // marshalling.
            nint header = Marshal.AllocHGlobal(3 * nint.Size);
            Marshal.WriteIntPtr(header, 0, Routines.GetFocus());
            Marshal.WriteIntPtr(header, nint.Size, 7);
            Marshal.WriteInt32(header, 2 * nint.Size, -12);
            var nmhdr = Marshal.PtrToStructure<Structures.NMHDR>(header);
            // PtrToStructure returns a struct copy, so the buffer can be freed before the asserts.
            Marshal.FreeHGlobal(header);
            Assert.Equal(7, nmhdr.idfrom);
            Assert.Equal(-12, nmhdr.code);
            // The expected size is 8 bytes plus one pointer: 12 in a 32-bit process and 16 in a
            // 64-bit one.
            Assert.Equal(8 + nint.Size, Marshal.SizeOf<Structures.LOGBRUSH>());
        }
    }
}
