namespace ElvaRio.Data.PInvoke
{
    using System;
    using System.Runtime.InteropServices;

    public static class Win32
    {
        /// <summary>
        /// SetLastError is not set, so Marshal.GetLastWin32Error says nothing after a failed call.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "CloseHandle")]
        public extern static bool CloseHandle(IntPtr handle);
    }
}
