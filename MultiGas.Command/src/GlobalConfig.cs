/*
 * Declares the callback signatures for connection changes and received data. Also declares interop
 * structures and constants whose layouts and values match Win32 HID, device-change broadcast,
 * SetupDi and CreateFile definitions.
 */
using System;

namespace MultiGas.Command
{
    public delegate void DelegateStatusConnected(object sender, bool isConnect);

    public delegate void DelegateDataReceived(object sender, byte[] data);

    public struct HIDD_ATTRIBUTES
    {
        /// <summary>
        /// Win32 expects callers to set Size to this structure's byte size before
        /// HidD_GetAttributes fills the other fields.
        /// </summary>
        public Int32 Size;
        public UInt16 VendorID;
        public UInt16 ProductID;
        public UInt16 VersionNumber;
    }

    /// <summary>
    /// Common header of device-change broadcasts; dbcc_devicetype says which larger structure the
    /// message actually carries.
    /// </summary>
    public struct DEV_BROADCAST_HDR
    {
        public int dbcc_size;

        public int dbcc_devicetype;

        public int dbcc_reserved;
    }

    public struct  DEV_BROADCAST_DEVICEINTERFACE
    {
        public int dbcc_size;
        public int dbcc_devicetype;
        public int dbcc_reserved;
        public Guid dbcc_classguid;
        /// <summary>
        /// Marshals the name as an inline fixed buffer of 255 characters, matching the name text
        /// Win32 places right after the header fields.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 255)]
        public string dbcc_name;
    };

    /// <summary>
    /// Bit flags combined with OR; DIGCF_PRESENT | DIGCF_DEVICEINTERFACE is 0x12, which lists only
    /// present devices by interface class.
    /// </summary>
    public enum DIGCF
    {
        DIGCF_DEFAULT = 0x00000001,
        DIGCF_PRESENT = 0x00000002,
        DIGCF_ALLCLASSES = 0x00000004,
        DIGCF_PROFILE = 0x00000008,
        DIGCF_DEVICEINTERFACE = 0x00000010
    }

    internal static class DESIREDACCESS
    {
        /// <summary>
        /// Access rights combine with OR; GENERIC_READ | GENERIC_WRITE is 0xC0000000.
        /// </summary>
        public const UInt32 GENERIC_READ = 0x80000000;
        public const UInt32 GENERIC_WRITE = 0x40000000;
        public const UInt32 GENERIC_EXECUTE = 0x20000000;
        public const UInt32 GENERIC_ALL = 0x10000000;
    }

    internal static class CREATIONDISPOSITION
    {
        public const UInt32 CREATE_NEW = 1;
        public const UInt32 CREATE_ALWAYS = 2;
        /// <summary>
        /// OPEN_EXISTING fails rather than creating anything when the device path does not exist.
        /// </summary>
        public const UInt32 OPEN_EXISTING = 3;
        public const UInt32 OPEN_ALWAYS = 4;
        public const UInt32 TRUNCATE_EXISTING = 5;
    }
    internal static class FLAGSANDATTRIBUTES
    {
        public const UInt32 FILE_FLAG_WRITE_THROUGH = 0x80000000;
        /// <summary>
        /// Opens the handle for asynchronous I/O, so reads and writes then need an OVERLAPPED
        /// structure.
        /// </summary>
        public const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
        public const UInt32 FILE_FLAG_NO_BUFFERING = 0x20000000;
        public const UInt32 FILE_FLAG_RANDOM_ACCESS = 0x10000000;
        public const UInt32 FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000;
        public const UInt32 FILE_FLAG_DELETE_ON_CLOSE = 0x04000000;
        public const UInt32 FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        public const UInt32 FILE_FLAG_POSIX_SEMANTICS = 0x01000000;
        public const UInt32 FILE_FLAG_OPEN_REPARSE_POINT = 0x00200000;
        public const UInt32 FILE_FLAG_OPEN_NO_RECALL = 0x00100000;
        public const UInt32 FILE_FLAG_FIRST_PIPE_INSTANCE = 0x00080000;
    }
}
