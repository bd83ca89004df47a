/*
 * Declares the Kernel32 clock functions and the struct they read and fill; Modules.SetLocalTime
 * fills a SystemTime and passes it to SetLocalTime.
 */
using System.Runtime.InteropServices;

namespace BraviLix
{
    public class Win32
    {
        [DllImport("Kernel32.dll")]
        public extern static bool SetSystemTime(ref SystemTime sysTime);
        [DllImport("Kernel32.dll")]
        public extern static bool SetLocalTime(ref SystemTime sysTime);
        [DllImport("Kernel32.dll")]
        public extern static void GetSystemTime(ref SystemTime sysTime);
        [DllImport("Kernel32.dll")]
        public extern static void GetLocalTime(ref SystemTime sysTime);
    }

    //Win32 SYSTEMTIME结构
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        /// <summary>
        /// Field order and ushort width must match the native SYSTEMTIME layout, because the struct
        /// is passed by reference.
        /// </summary>
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
