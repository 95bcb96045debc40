/*
 * Decodes one fixed-size request from a pipe client, runs it against a lazily created CS150Meter
 * and encodes a fixed-size reply. ProcessCommand unpacks the bytes into a CCHelperStruct with
 * Deserialize, reads the command from its header and the arguments from its 100-byte data area,
 * and calls the meter. It then writes the header, payload and payload size into the reply struct,
 * which Serialize turns back into bytes. Device requests are refused with STATUS_ERROR until a
 * startup, device-count or init request has created the meter. The meter and the reply struct are
 * fields, so state carries over from one request to the next.
 */
using System;
using GCHandle = System.Runtime.InteropServices.GCHandle;
using GCHandleType = System.Runtime.InteropServices.GCHandleType;
using Marshal = System.Runtime.InteropServices.Marshal;
using Type = System.Type;

using Selretec.Constants;

namespace pServer
{
    public class CommonMeter
    {
        /// <summary>
        /// Created by the first STARTUP, DEV_COUNT or INIT request and kept for the life of this
        /// object; the other device commands are refused while it is null.
        /// </summary>
        CS150Meter theMeter;
        public const int REQ_CS150_STARTUP = 1;
        public const int REQ_CS150_DEV_COUNT = 2;
        public const int REQ_CS150_INIT = 3;
        public const int REQ_CS150_GET_SERIAL = 4;
        public const int REQ_CS150_GET_DEV_PORT = 5;
        public const int REQ_CS150_DISCONNECT = 6;
        public const int REQ_CS150_READXYZ = 7;
        public const int REQ_CS150_SET_TAR_CH = 8;
        public const int REQ_CS150_GET_TAR_CH = 9;
        public const int REQ_CS150_SET_MEAS_TM = 10;
        public const int REQ_CS150_SET_AUTO_TM = 11;
        public const int REQ_CS150_GET_DEV_PORT_BY_INDEX = 12;
        public const int REQ_CS150_SET_SYNC = 13;
        public const int REQ_CS150_LOAD = 14;
        public const int REQ_CS150_UNLOAD = 15;
        public const int REQ_CS150_QUIT_SERVICE = 16;

        public const string CALMAN_CAL_HELPER_MUTE = "CM_CCAL_HELPER_MUTEX";
        /// <summary>
        /// Name of the mutex that the server takes in Start.
        /// </summary>
        public string MutexName { get { return CALMAN_CAL_HELPER_MUTE; } }

        /// <summary>
        /// Copies a blittable value or a sequential struct into a new byte array of its marshaled
        /// size by pinning the array and marshaling into it. An Int32 gives its 4 bytes in host
        /// order, and a CCHelperStruct gives 124 bytes. The handle is freed before returning, so
        /// the array is no longer pinned.
        /// </summary>
        static public byte[] Serialize(object anything)
        {
            byte[] rawsize = new byte[Marshal.SizeOf(anything)];
            GCHandle handle = GCHandle.Alloc(rawsize, GCHandleType.Pinned);
            IntPtr buffer = handle.AddrOfPinnedObject();
            Marshal.StructureToPtr(anything, buffer, false);
            handle.Free();
            return rawsize;
        }

        /// <summary>
        /// Reverse of Serialize. It returns null when the array is shorter than the type's
        /// marshaled size, so a 20-byte request checked against the 124-byte CCHelperStruct is
        /// refused before any memory is read. Longer arrays are accepted, and only their leading
        /// bytes are used.
        /// </summary>
        static public object Deserialize(byte[] rawdatas, Type anytype)
        {
            if (Marshal.SizeOf(anytype) > rawdatas.Length)
                return null;
            GCHandle handle = GCHandle.Alloc(rawdatas, GCHandleType.Pinned);
            IntPtr buffer = handle.AddrOfPinnedObject();
            object retobj = Marshal.PtrToStructure(buffer, anytype);
            handle.Free();
            return retobj;
        }
        /// <summary>
        /// Values that ProcessCommand returns, 0, 1 and 2 in declaration order; the server treats 2
        /// as the signal to stop.
        /// </summary>
        enum ReturnValue
        {
            STATUS_OK,
            STATUS_ERROR,
            STATUS_STOP
        };

        /// <summary>
        /// Packed with no padding, so the five UInt32 fields take exactly 20 bytes, the value
        /// written into cbSize.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public struct CC_REQ_HEADER
        {
            /*
             * Request header size
             */
            public UInt32 cbSize;
            /*
             * Requesting command
             */
            public UInt32 cmd;
            /*
             * 0 for no data buffer
             */
            public UInt32 buffSize;
            /*
             * number of optional arguments
             */
            public UInt32 nArgs;
            /*
             * Return result: 0 = Success
             */
            public UInt32 result;
        }
        /// <summary>
        /// Passed by reference to GetDeviceCount; whatever it holds afterwards is the value sent
        /// back, and it stays in the field for later requests.
        /// </summary>
        int deviceCount = 9;
        /// <summary>
        /// Wire form of every request and reply: a 20-byte header, a 100-byte data area and a
        /// 4-byte dSize, 124 bytes in all at Pack = 1. Arguments are read from data at fixed
        /// offsets, and results are copied into it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CCHelperStruct
        {
            public CC_REQ_HEADER req;
            public fixed byte data[100];
            public UInt32 dSize;
        };

        /// <summary>
        /// Fills in the header size (20), the command and the argument count. buffSize and result
        /// are left as they are, which in ProcessCommand means zero because req is created fresh on
        /// each call.
        /// </summary>
        public void InitCCReqHeader(ref CC_REQ_HEADER req, UInt32 cmd, UInt32 args)
        {
            req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
            req.cmd = cmd;
            req.nArgs = args;
        }

        /// <summary>
        /// Always 124 for the layout above; the server sizes and writes every reply with it.
        /// </summary>
        public Int32 GetStructSize()
        {
            return Marshal.SizeOf(typeof(CCHelperStruct));
        }

        /// <summary>
        /// Both are fields. inDataStruct is replaced by each request that deserializes, while
        /// outDataStruct is only partly rewritten. A reply therefore keeps the data bytes and dSize
        /// left by the previous request wherever the current case does not set them, and on the
        /// early exits it keeps the whole struct.
        /// </summary>
        CCHelperStruct inDataStruct;
        CCHelperStruct outDataStruct;
        /// <summary>
        /// Returns a ReturnValue as an Int32 and sets outData to the serialized reply on every
        /// return path. The header result inside the reply carries the meter's own status code,
        /// which can differ from the returned value.
        /// </summary>
        public unsafe Int32 ProcessCommand(Byte[] data, ref Byte[] outData)
        {
            ReturnValue retValue = ReturnValue.STATUS_OK;
            Int32 nPipeResult = 0;
            CC_REQ_HEADER req = new CC_REQ_HEADER();

            // A null array, or one shorter than 124 bytes, leaves inObj null.
            object inObj = (data == null) ? null : Deserialize(data, typeof(CCHelperStruct));
            if (inObj == null)
            {
                // For unreadable input, the reply is whatever outDataStruct held from the last
                // request, and the call reports STATUS_ERROR (1).
                outData = Serialize(outDataStruct);
                return (int)ReturnValue.STATUS_ERROR;
            }
            inDataStruct = (CCHelperStruct)inObj;
            // Compared with the REQ_CS150_* constants; for example, 7 selects the XYZ reading.
            UInt32 nCmd = inDataStruct.req.cmd;
            Int32 nValue = 0;
            // Before the meter exists, only startup, device count, init, quit, load, unload and
            // unknown commands get past this gate. The listed device commands fail with
            // STATUS_ERROR and the previous reply.
            if (theMeter == null)
            {
                switch (nCmd)
                {
                    case REQ_CS150_GET_SERIAL:
                    case REQ_CS150_GET_DEV_PORT:
                    case REQ_CS150_GET_DEV_PORT_BY_INDEX:
                    case REQ_CS150_DISCONNECT:
                    case REQ_CS150_READXYZ:
                    case REQ_CS150_SET_TAR_CH:
                    case REQ_CS150_GET_TAR_CH:
                    case REQ_CS150_SET_MEAS_TM:
                    case REQ_CS150_SET_AUTO_TM:
                    case REQ_CS150_SET_SYNC:
                        outData = Serialize(outDataStruct);
                        return (int)ReturnValue.STATUS_ERROR;
                }
            }
            switch (nCmd)
            {
                case REQ_CS150_STARTUP:
                    // The first 4 bytes of data are read as an Int32 in host byte order and passed
                    // to InitializeMeter.
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        nValue = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    if (theMeter == null)
                        theMeter = new CS150Meter();
                    // A meter that is already initialized is left alone, so a repeated startup
                    // request reports success without touching the device.
                    if (theMeter.IsInitialized() == false)
                    {
                        nPipeResult = theMeter.InitializeMeter(nValue);
                    }
                    InitCCReqHeader(ref req, REQ_CS150_INIT, 0);
                    // On success, the header result is 0 and dSize is 0. On failure, the meter's
                    // code is stored unsigned, so a code of -5 reads back as 4294967291, and the
                    // call returns STATUS_ERROR; the later cases follow the same pattern.
                    if (nPipeResult == 0) {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;
                case REQ_CS150_DEV_COUNT:
                    // Device count also creates the meter when it is missing, so it can be the
                    // first request.
                    if (theMeter == null)
                        theMeter = new CS150Meter();
                    nPipeResult = theMeter.GetDeviceCount(ref deviceCount);
                    InitCCReqHeader(ref req, REQ_CS150_DEV_COUNT, 1);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;

                        // dSize is set to the whole 100-byte area, while buffSize names the 4
                        // bytes that are actually copied.
                        outDataStruct.dSize = (uint)(Marshal.SizeOf(typeof(Byte)) * 100);
                        Int32 size = Marshal.SizeOf(typeof(Int32));

                        outDataStruct.req.buffSize = (uint)size;
                        Byte[] pValues = new Byte[size];

                        // The 4 bytes of the serialized count go to the start of data; the other
                        // 96 bytes keep their earlier contents.
                        fixed (byte* outarr = Serialize(deviceCount))
                        {
                            {
                                fixed (byte* tx = outDataStruct.data)
                                {
                                    for (int i = 0; i < (int)size; i++)
                                        tx[i] = *(outarr + i);
                                }
                            }
                        }
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;
                case REQ_CS150_INIT:
                    // Unlike startup, init calls InitializeMeter every time, even for a meter that
                    // is already initialized.
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        nValue = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    if (theMeter == null)
                        theMeter = new CS150Meter();
                    nPipeResult = theMeter.InitializeMeter(nValue);
                    Int32 tPort = 0;
                    theMeter.GetDevicePort(ref tPort);
                    if (nValue != tPort)
                    {
                        nValue = tPort;
                    }
                    InitCCReqHeader(ref req, REQ_CS150_INIT, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_GET_SERIAL:
                    String _serialNumber;
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        nValue = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    // The Int32 at offset 0 of data is passed to the serial number query.
                    nPipeResult = theMeter.GetDeviceSerialNumber(nValue, out _serialNumber);
                    InitCCReqHeader(ref req, REQ_CS150_GET_SERIAL, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));

                        // The character count equals the byte count because ASCII encodes one byte
                        // per character; a serial "AB123" gives buffSize and dSize 5 and fills
                        // data bytes 0 to 4.
                        Int32 size = _serialNumber.Length;
                        outDataStruct.req.buffSize = (uint)size;
                        outDataStruct.dSize = (uint)size;
                        fixed (byte* pValues = System.Text.Encoding.ASCII.GetBytes(_serialNumber))
                        {
                            fixed (byte* tx = outDataStruct.data)
                            {
                                for (int i = 0; i < size; i++)
                                {
                                    tx[i] = (*(pValues + i));
                                }
                            }
                        }
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_GET_DEV_PORT:

                    // The port query takes no argument from the request; the port comes back as 4
                    // bytes in data, with dSize and buffSize 4.
                    Int32 nPortNumber = 0;
                    nPipeResult = theMeter.GetDevicePort(ref nPortNumber);
                    InitCCReqHeader(ref req, REQ_CS150_GET_DEV_PORT, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));

                        Int32 size = Marshal.SizeOf(typeof(Int32));
                        outDataStruct.dSize = (uint)size;
                        outDataStruct.req.buffSize = (uint)size;
                        Byte[] pValues = new Byte[size];

                        fixed (byte* outarr = Serialize(nPortNumber))
                        {
                            fixed (byte* tx = outDataStruct.data)
                            {
                                for (int i = 0; i < size; i++)
                                    tx[i] = *(outarr + i);
                            }
                        }
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_GET_DEV_PORT_BY_INDEX:

                    Int32 nIndex = 0;
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        // The index is read from offset 0 and passed to GetDevicePortByIndex; the
                        // reply has the same form as the plain port query.
                        nIndex = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    // nPortNumber is declared in the case above; the switch body is one scope, so
                    // the variable is reused here and reset to 0.
                    nPortNumber = 0;
                    nPipeResult = theMeter.GetDevicePortByIndex(nIndex, ref nPortNumber);
                    InitCCReqHeader(ref req, REQ_CS150_GET_DEV_PORT, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));

                        Int32 size = Marshal.SizeOf(typeof(Int32));
                        outDataStruct.dSize = (uint)size;
                        outDataStruct.req.buffSize = (uint)size;
                        Byte[] pValues = new Byte[size];

                        fixed (byte* outarr = Serialize(nPortNumber))
                        {
                            fixed (byte* tx = outDataStruct.data)
                            {
                                for (int i = 0; i < size; i++)
                                    tx[i] = *(outarr + i);
                            }
                        }
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_DISCONNECT:
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        // The value at offset 0 is passed to DisconnectMeter; the reply carries no
                        // payload.
                        nValue = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    nPipeResult = theMeter.DisconnectMeter(nValue);
                    InitCCReqHeader(ref req, REQ_CS150_DISCONNECT, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_READXYZ:
                    XYZValues meterData;
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        // The value at offset 0 is the second argument to MeasureXYZ.
                        nValue = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    meterData = new XYZValues();
                    nPipeResult = theMeter.MeasureXYZ(ref meterData, nValue);
                    InitCCReqHeader(ref req, REQ_CS150_READXYZ, 0);
                    if ( nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));

                        // XYZ all doubles
                        Int32 size = 3 * Marshal.SizeOf(typeof(Double));
                        outDataStruct.req.buffSize = (uint)size;
                        outDataStruct.dSize = (uint)size;
                        Byte[] pValues = new Byte[size];

                        // The first 24 bytes of the marshaled XYZValues are copied into data bytes
                        // 0 to 23.
                        fixed (byte* outarr = Serialize(meterData))
                        {
                            {
                                fixed (byte* tx = outDataStruct.data)
                                {
                                    for (int i = 0; i < (int)size; i++)
                                        tx[i] = *(outarr + i);
                                }
                            }
                        }
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_SET_TAR_CH:
                    Int32 requestedChannel = 0;
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        requestedChannel = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    // The channel is read from offset 0, and the second argument is fixed at 0. On
                    // success this case sets no dSize, so the previous reply's dSize is sent.
                    nPipeResult = theMeter.SetTargetChannel(requestedChannel, 0);
                    InitCCReqHeader(ref req, REQ_CS150_SET_TAR_CH, 0);
                    if (nPipeResult == 0) {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_GET_TAR_CH:

                    Int32 nTargetChannel = 0;
                    // The channel comes back as 4 bytes at offset 0, with dSize and buffSize 4.
                    nPipeResult = theMeter.GetTargetChannel(ref nTargetChannel, 0);
                    InitCCReqHeader(ref req, REQ_CS150_SET_TAR_CH, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));

                        Int32 size = Marshal.SizeOf(typeof(Int32));
                        outDataStruct.dSize = (uint)size;
                        outDataStruct.req.buffSize = (uint)size;
                        Byte[] pValues = new Byte[size];
                        fixed (byte* outarr = Serialize((nTargetChannel)))
                        {
                            {
                                fixed (byte* tx = outDataStruct.data)
                                {
                                    for (int i = 0; i < (int)size; i++)
                                        tx[i] = *(outarr + i);
                                }
                            }
                        }
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_SET_MEAS_TM:
                    Double tVal = 0;
                    UInt32 nDoubleSize = 0;
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        // The double is rebuilt from the first 8 bytes with BitConverter in host
                        // byte order, and an Int32 is then read right after it at offset 8. For
                        // example, a request holding 0.5 and then 2 calls SetMeasurementTime(0.5,
                        // 2).
                        nDoubleSize = (uint)Marshal.SizeOf(typeof(Double));
                        Byte[] bytes = new Byte[nDoubleSize];
                        for (int i = 0; i < nDoubleSize; i++)
                        {
                            bytes[i] = *(outarr + i);
                        }
                        tVal = BitConverter.ToDouble(bytes, 0);
                    }
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        nValue = Marshal.ReadInt32(((IntPtr)(outarr + nDoubleSize)));
                    }
                    nPipeResult = theMeter.SetMeasurementTime(tVal, nValue);
                    InitCCReqHeader(ref req, REQ_CS150_SET_MEAS_TM, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;

                case REQ_CS150_SET_AUTO_TM:
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        // The Int32 at offset 0 is the only argument to SetAutoMeasurementTime.
                        nValue = Marshal.ReadInt32(((IntPtr)outarr));
                    }
                    nPipeResult = theMeter.SetAutoMeasurementTime(nValue);
                    InitCCReqHeader(ref req, REQ_CS150_SET_TAR_CH, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;
                // Data layout: the frequency as an 8-byte double at offset 0, the sync mode (0 = fixed)
                // as an Int32 at offset 8, then the port as an Int32 at offset 12.
                case REQ_CS150_SET_SYNC:
                    Double frequency = 0;
                    Int32 nSyncMode = 0;
                    fixed (byte* outarr = inDataStruct.data)
                    {
                        // Int64BitsToDouble reinterprets the 8 raw bytes as a double, giving the
                        // same result as the BitConverter copy used for the measurement time.
                        frequency = BitConverter.Int64BitsToDouble(Marshal.ReadInt64((IntPtr)outarr));
                        nSyncMode = Marshal.ReadInt32((IntPtr)(outarr + sizeof(Double)));
                        nValue = Marshal.ReadInt32((IntPtr)(outarr + sizeof(Double) + sizeof(Int32)));
                    }
                    nPipeResult = theMeter.SetSyncMode(frequency, nSyncMode, nValue);
                    InitCCReqHeader(ref req, REQ_CS150_SET_SYNC, 0);
                    if (nPipeResult == 0)
                    {
                        retValue = ReturnValue.STATUS_OK;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                    }
                    else
                    {
                        retValue = ReturnValue.STATUS_ERROR;
                        outDataStruct.req = req;
                        outDataStruct.req.result = (uint)nPipeResult;
                        outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                        outDataStruct.dSize = 0;
                    }
                    break;
                case REQ_CS150_QUIT_SERVICE:
                    InitCCReqHeader(ref req, REQ_CS150_QUIT_SERVICE, 0);
                    // The call returns STATUS_STOP (2), which makes the server stop, while the
                    // header result sent to the client is 0, meaning success.
                    retValue = ReturnValue.STATUS_STOP;
                    outDataStruct.req = req;
                    outDataStruct.req.result = (int)ReturnValue.STATUS_OK;
                    outDataStruct.req.cbSize = (uint)Marshal.SizeOf(typeof(CC_REQ_HEADER));
                    break;
                // Load and unload do nothing; they return STATUS_OK (0) and send the previous
                // reply struct unchanged.
                case REQ_CS150_LOAD:
                    break;
                case REQ_CS150_UNLOAD:
                    break;


                // Unknown commands return STATUS_ERROR (1) and, as with load, reuse the previous
                // reply.
                default:
                    retValue = ReturnValue.STATUS_ERROR;
                    break;
            }
            // Every path that reaches here serializes the full 124-byte reply.
            outData = Serialize(outDataStruct);
            return (int)retValue;

        }
    }
}
