namespace ElvaRio.Data.PInvoke
{
    using System;
    using System.Runtime.InteropServices;

    public static class Win32
    {
        /// <summary>
        /// A zero handle is never open (Windows refuses it too), so it is not passed on: that keeps
        /// Dispose and the finalizers working where Kernel32 does not exist (mono on Linux).
        /// </summary>
        public static bool CloseHandle(IntPtr handle)
        {
            return handle != IntPtr.Zero && NativeCloseHandle(handle);
        }

        /// <summary>
        /// SetLastError is not set, so Marshal.GetLastWin32Error says nothing after a failed call.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "CloseHandle")]
        private extern static bool NativeCloseHandle(IntPtr handle);
    }
}
