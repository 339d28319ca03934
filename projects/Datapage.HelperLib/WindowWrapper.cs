using System;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// window wrapper class for application teminal using.
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowWrapper"/> class.
        /// </summary>
        /// <param name="handle">The handle.</param>
        public WindowWrapper(IntPtr handle)
        {
            // The handle is stored as given and never changed afterwards.
            _hwnd = handle;
        }

        /// <summary>
        /// Froms the HWND.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <returns></returns>
        public static WindowWrapper FromHwnd(IntPtr hwnd)
        {
            return new WindowWrapper(hwnd);
        }

        /// <summary>
        /// Froms the window.
        /// </summary>
        /// <param name="wnd">The WND.</param>
        /// <returns>Window Wrapper object instance</returns>
        public static WindowWrapper FromWindow(System.Windows.Window wnd)
        {
            // Handle is IntPtr.Zero until the window's native window exists, for example before
            // Show. The wrapper keeps whatever value is read here.
            IntPtr handle = new System.Windows.Interop.WindowInteropHelper(wnd).Handle;
            return new WindowWrapper(handle);
        }

        IntPtr _hwnd;

        #region winfom IWin32Window Members

        /// <summary>
        /// Gets the handle.
        /// </summary>
        /// <value>The handle.</value>
        public IntPtr Handle
        {
            get { return _hwnd; }
        } 
        #endregion
    }
}
