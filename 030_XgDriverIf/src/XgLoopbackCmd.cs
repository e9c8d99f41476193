using System;

namespace XgRemoteIf
{
    /// <summary>
    /// Request parser and reply builder of the loopback port (demo and maintenance only): it reads
    /// one XG request frame and answers as a radio would; an ASCII command is echoed back as ASCII
    /// output (0xA001: entry count, then length byte and text) before its success reply.
    /// </summary>
    public class XgLoopbackCmd
    {
        private const ushort ASCII_OUTPUT = 0xA001;
        private ushort seqId;
        private byte[] payload = new byte[0];

        public XgRemoteMsgType MsgType { get; private set; }

        public XgRemoteError SetRequest(byte[] data, int len)
        {
            if (len < XgFrame.HEADER_SIZE || data[0] != 'X' || data[1] != 'G')
                return XgRemoteError.GeneralError;

            MsgType = (XgRemoteMsgType)XgFrame.Word(data, 2);
            seqId = XgFrame.Word(data, 8);
            int size = XgFrame.Word(data, 6);
            if (len < XgFrame.FrameSize(size))
                return XgRemoteError.Short;

            payload = new byte[size];
            Array.Copy(data, XgFrame.HEADER_SIZE, payload, 0, size);
            if (size > 0 && XgFrame.Word(data, XgFrame.FrameSize(size) - 2) != XgFrame.Checksum(data, XgFrame.FrameSize(size) - 2))
                return XgRemoteError.GeneralError;

            return XgRemoteError.None;
        }

        public byte[] GetResponse()
        {
            byte[] reply = XgFrame.Build(XgFrame.Reply((ushort)MsgType, true), seqId, null);

            if (MsgType != XgRemoteMsgType.ASCII)
                return reply;

            int len = Math.Min(payload.Length, 255);
            byte[] output = new byte[len + 2];
            output[0] = 1;
            output[1] = (byte)len;
            Array.Copy(payload, 0, output, 2, len);
            byte[] outFrame = XgFrame.Build(ASCII_OUTPUT, 0, output);

            byte[] both = new byte[outFrame.Length + reply.Length];
            outFrame.CopyTo(both, 0);
            reply.CopyTo(both, outFrame.Length);
            return both;
        }

        public byte[] GetErrorResponse(XgRemoteError err)
        {
            return XgFrame.Build(XgFrame.Reply((ushort)MsgType, false), seqId,
                new byte[] { (byte)err, (byte)((int)err >> 8) });
        }
    }
}
