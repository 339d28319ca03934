/*
 * Sequential-layout structs for native point, rectangle and window-position records, with helpers
 * that read a rectangle's size from its edges and format each struct as colon-separated text.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;

namespace OS
{
    #region RECT

    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public Int32 x, y;

        public POINT(Int32 x, Int32 y) { this.x = x; this.y = y; }
        public POINT(System.Drawing.Point point) { x = point.X; y = point.Y; }
    }
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public uint left, top, right, bottom;
        public POINT Location
        {
            get { return new POINT((Int32)left, (Int32)top); }
            set
            {
                // Moves right and bottom by the same amount as left and top, so width and height
                // are kept; e.g. left 10, right 50 and new x 30 give right 70 through unsigned
                // wraparound, and width stays 40.
                this.right -= (this.left - (uint)value.x);
                this.bottom -= (this.top - (uint)value.y);
                this.left = (uint)value.x;
                this.top = (uint)value.y;
            }
        }
        public uint Width
        {
            get { return right - left; }
            // Setting Width or Height moves only the right or bottom edge; left and top stay
            // fixed.
            set { right = left + value; }
        }
        public uint Height
        {
            get { return bottom - top; }
            set { bottom = top + value; }
        }

        public override string ToString()
        {
            return left + ":" + top + ":" + right + ":" + bottom;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPOS
    {
        public IntPtr hwnd;
        public IntPtr hwndAfter;
        public Int32 x, y;     // Window's left & top coordinate
        public Int32 cx, cy;   // Window's width & height
        public UInt32 flags;
        public override string ToString()
        {
            return x + ":" + y + ":" + cx + ":" + cy + ":" + ((SWP_Flags)flags).ToString();
        }
    }
}
#endregion
