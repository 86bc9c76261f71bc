/*
 * Declares kernel32 entry points for closing handles, reading the last error, creating, waiting on
 * and releasing named semaphores, and creating, opening, mapping and unmapping file-mapping
 * objects. Handles move between these calls as uint, Int32 or IntPtr, depending on the
 * declaration, so a caller that passes a handle from one call into another must convert it to
 * match. A mapping is created or opened, then mapped with MapViewOfFile, and the returned view
 * address is later passed to UnmapViewOfFile. SecurityAttributes is passed by reference as the
 * attribute structure that CreateSemaphore and CreateFileMapping take.
 */
using System;
using System.Runtime.InteropServices;

namespace FenveRex.Crypto.Win32
{
    public class CKernel32
    {
        /// <summary>
        /// Because this is a class with sequential layout, it is passed to native code as a pointer
        /// to its fields in declaration order: length, descriptor and inherit flag.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SecurityAttributes
        {
            /// <summary>
            /// Holds the marshalled size of this class so native code can check the structure
            /// length, and it must stay the first field for the layout to match.
            /// </summary>
            uint nLength = (uint)Marshal.SizeOf(typeof(SecurityAttributes));
            /// <summary>
            /// The descriptor object is marshalled as an IUnknown interface pointer, so the caller
            /// must supply an object that can be exposed as a COM interface.
            /// </summary>
            [MarshalAs(UnmanagedType.IUnknown)]
            object lpSecurityDescriptor;
            /// <summary>
            /// Defaults to true, so handles created with these attributes are inheritable by child
            /// processes.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            bool bInheritHandle = true;
            public SecurityAttributes(object SecurityDescriptor)
            {
                this.lpSecurityDescriptor = SecurityDescriptor;
            }

        }


        [StructLayout(LayoutKind.Sequential)]
        public class FileNeededStructure
        {
            object lpFileInfo;
            public FileNeededStructure(object FileInfo)
            {
                this.lpFileInfo = FileInfo;
            }
        }


        /// <summary>
        /// SetLastError = true lets callers read the failure code through Marshal.GetLastWin32Error
        /// after the call returns.
        /// </summary>
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public static extern bool CloseHandle(System.UInt32 hHandle);

        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 GetLastError();

        //HANDLE CreateSemaphore(  LPSECURITY_ATTRIBUTES lpSemaphoreAttributes,  LONG lInitialCount,  LONG lMaximumCount,  LPCTSTR lpName);
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        internal static extern System.UInt32 CreateSemaphore(SecurityAttributes auth, int initialCount, int maximumCount, string name);

        /// <summary>
        /// Waits on the handle for up to dwMilliseconds; the handle is taken as Int32 here, while
        /// CreateSemaphore returns it as uint.
        /// </summary>
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        internal static extern System.UInt32 WaitForSingleObject(System.Int32 hHandle, System.UInt32 dwMilliseconds);

        //BOOL ReleaseSemaphore(HANDLE hSemaphore,LONG lReleaseCount, LPLONG lpPreviousCount);
        [DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        internal static extern bool ReleaseSemaphore(System.UInt32 hHandle, int lReleaseCount, out int lpPreviousCount);


        [DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.IntPtr OpenFile(string lpFileName, System.Object lpReOpenBuff, System.UInt32 uStyle);

        public static System.IntPtr CreateFileMapping(uint hFile, SecurityAttributes lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint MaximumSizeLow, string lpName)
        {
            // The unchecked cast keeps the bits instead of throwing for values above int.MaxValue;
            // 0xFFFFFFFF becomes int -1, and the IntPtr constructor sign-extends that to -1 in
            // 64-bit processes.
            return CreateFileMappingNative(new System.IntPtr(unchecked((int)hFile)), lpAttributes, flProtect, dwMaximumSizeHigh, MaximumSizeLow, lpName);
        }

        /// <summary>
        /// EntryPoint binds this private method to the native CreateFileMapping, and CharSet
        /// Unicode selects the wide-character export for lpName.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "CreateFileMapping", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        private static extern System.IntPtr CreateFileMappingNative
             (
                  System.IntPtr hFile,
                  SecurityAttributes lpAttributes,
                  uint flProtect,
                  uint dwMaximumSizeHigh,
                  uint MaximumSizeLow,
                  string lpName
             );


        [DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.IntPtr OpenFileMapping
         (
                   uint dwDesiredAccess,
                   bool bIneritHandle,
                   String lpName
         );

        /// <summary>
        /// dwFileOffsetHigh and dwFileOffsetLow together form one 64-bit offset, and the returned
        /// base address is what UnmapViewOfFile later needs.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.IntPtr MapViewOfFile
        (
             System.IntPtr hFileMappingObject,
             System.UInt32 dwDesiredAccess,
             System.UInt32 dwFileOffsetHigh,
             System.UInt32 dwFileOffsetLow,
             System.UInt32 dwNumberOfBytesToMap
        );

        [DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        public static extern bool UnmapViewOfFile
            (
                 System.IntPtr lpBaseAddress
            );

    }
}
