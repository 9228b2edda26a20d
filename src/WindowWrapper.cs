/*
 * Wraps a raw window handle as an IWin32Window, for WinForms calls that take an owner window.
 */
using System;
using System.Windows.Forms;

namespace DALNELOR.TheThucVanBan
{
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;
        public WindowWrapper(IntPtr handle) { _hwnd = handle; }
        public IntPtr Handle { get { return _hwnd; } }
    }
}
