using System;

namespace XgRemoteIf
{
    /// <summary>
    /// Results of XG remote operations. They live in the XgDriverIf assembly because the loopback
    /// port answers with them and XgRemoteIf already depends on XgDriverIf. An error reply carries
    /// the value little-endian in its first two payload bytes.
    /// </summary>
    public enum XgRemoteError
    {
        None = 0,
        NoConnection,
        Busy,
        NoHandler,
        AckReceived,
        AllTxtRcvd,
        Short,
        PortAlreadyOpen,
        PortError,
        PortOpenFailed,
        TxBytesInvalid,
        PortInternalReadError,
        PortInternalWriteError,
        PortFail,
        GeneralError,
        PORT_ALREADY_ACQUIRED,
        PORT_NOT_ACQUIRED,
        NONE = None
    }

    /// <summary>
    /// Request message types (header bytes 2-3), as 019's radio client sends them: a request type is
    /// the one's complement of the low byte of its reply (release 0xF0 is answered 0xFF0F).
    /// </summary>
    public enum XgRemoteMsgType : ushort
    {
        ACQUIRE = 0xFF,
        HELLO = 0x01,
        ASCII = 0xF1,
        RELEASE = 0xF0
    }

    /// <summary>
    /// XG frame: "XG", type (LE), 2 reserved bytes, payload length (LE), sequence id (LE),
    /// 2 reserved bytes; then the payload, a pad byte when its length is odd and a 2-byte
    /// checksum when it is not empty: the two's complement of the LE word sum of header, payload and pad.
    /// </summary>
    public static class XgFrame
    {
        public const int HEADER_SIZE = 12;

        public static ushort Word(byte[] b, int i)
        {
            return (ushort)(b[i] | (b[i + 1] << 8));
        }

        public static int FrameSize(int payloadLen)
        {
            return HEADER_SIZE + (payloadLen == 0 ? 0 : payloadLen + (payloadLen % 2) + 2);
        }

        /// <summary>Checksum of the frame's bytes before <paramref name="end"/> (header, payload, pad).</summary>
        public static ushort Checksum(byte[] frame, int end)
        {
            int sum = 0;
            for (int i = 0; i < end; i += 2)
                sum += Word(frame, i);
            return (ushort)-sum;
        }

        /// <summary>Reply type to a request: 0xFF00 (success) or 0xFE00 (error) | ~type.</summary>
        public static ushort Reply(ushort type, bool ok)
        {
            return (ushort)((ok ? 0xFF00 : 0xFE00) | (~type & 0xFF));
        }

        public static byte[] Build(ushort type, ushort seqId, byte[] payload)
        {
            int len = (payload == null) ? 0 : payload.Length;
            byte[] frame = new byte[FrameSize(len)];

            frame[0] = (byte)'X';
            frame[1] = (byte)'G';
            Put(frame, 2, type);
            Put(frame, 6, (ushort)len);
            Put(frame, 8, seqId);
            if (len > 0)
            {
                Array.Copy(payload, 0, frame, HEADER_SIZE, len);
                Put(frame, frame.Length - 2, Checksum(frame, frame.Length - 2));
            }
            return frame;
        }

        private static void Put(byte[] b, int i, ushort v)
        {
            b[i] = (byte)v;
            b[i + 1] = (byte)(v >> 8);
        }
    }
}
