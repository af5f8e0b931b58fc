using System.Runtime.InteropServices;

namespace UseTool.Win32Lib
{
    public enum TStoragePropertyId
    {
        StorageAdapterProtocolSpecificProperty = 49,
    }

    public enum TStorageQueryType
    {
        PropertyStandardQuery = 0,
    }

    public enum TStroageProtocolType
    {
        ProtocolTypeNvme = 3,
    }

    public enum TNVMeDataType
    {
        NVMeDataTypeIdentity = 1,
        NVMeDataTypeLogPage = 2,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TStoragePropertyQuery
    {
        public TStoragePropertyId PropertyId;
        public TStorageQueryType QueryType;
    }

    /// <summary>STORAGE_PROTOCOL_SPECIFIC_DATA (40 bytes).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TStorageProtocolSpecificData
    {
        public TStroageProtocolType ProtocolType;
        public uint DataType;
        public uint ProtocolDataRequestValue;
        public uint ProtocolDataRequestSubValue;
        public uint ProtocolDataOffset;
        public uint ProtocolDataLength;
        public uint FixedProtocolReturnData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public uint[] Reserved;
    }

    /// <summary>
    /// A protocol-specific query and the room for its answer: the data lands in Buffer, at
    /// ProtocolDataOffset from the start of ProtocolSpecific.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TStorageQueryWithBuffer
    {
        public TStoragePropertyQuery Query;
        public TStorageProtocolSpecificData ProtocolSpecific;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4096)]
        public byte[] Buffer;
    }
}
