using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BELVATEC.Utilities
{
    public class FormUtilities
    
{
  /// <summary>
  /// Win32 allows only one window to be locked at a time. Locking a second window fails while
  /// another is locked.
  /// </summary>
  [DllImport("user32", EntryPoint="LockWindowUpdate", 
    SetLastError=true, CharSet=CharSet.Ansi, 
    ExactSpelling=true, CallingConvention= 
    CallingConvention.StdCall)]
  private static extern IntPtr LockWindowUpdate(IntPtr hwndLock);

        [DllImport("GDI32.DLL", EntryPoint="BitBlt", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern bool BitBlt(IntPtr hdcDest, // handle to destination DC
           int nXDest, // x-coord of destination upper-left corner
           int nYDest, // y-coord of destination upper-left corner
           int nWidth, // width of destination rectangle
           int nHeight, // height of destination rectangle
           IntPtr hdcSrc, // handle to source DC
           int nXSrc, // x-coordinate of source upper-left corner
           int nYSrc, // y-coordinate of source upper-left corner
           System.Int32 dwRop); // raster operation code
  
 /// <summary>
 /// Calls with true and false must be paired. Passing false unlocks whichever window is currently
 /// locked, not necessarily pobjWindow.
 /// </summary>
 public static void LockWindowUpdate(Form pobjWindow, bool 
   pblnLock)
  {
    if (pblnLock)
       LockWindowUpdate(pobjWindow.Handle);
    else
    {
      LockWindowUpdate(IntPtr.Zero);
    }

  }

}
}
