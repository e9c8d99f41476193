using System;
using System.Text;

namespace XgRemoteIf
{
    /// <summary>
    /// Asynchronous message types sent by the radio (header bytes 2-3).
    /// </summary>
    public enum XgMessageType : ushort
    {
        Ascii = 0xA001,
        SaMessage = 0xA002
    }

    /// <summary>
    /// One request: built into an XG frame by ToArray, finished by the reply carrying the same
    /// type with 0xFF (success) or 0xFE (error code in the payload) in the high byte.
    /// </summary>
    public class XgTransfer
    {
        private static ushort nextSeqId;
        private readonly XgRemoteMsgType type;
        private readonly byte[] payload;
        private readonly ushort seqId;

        public XgTransfer(XgRemoteMsgType msgType, string text = null)
            : this(msgType, text == null ? null : Encoding.ASCII.GetBytes(text))
        {
        }

        public XgTransfer(XgRemoteMsgType msgType, byte[] data)
        {
            type = msgType;
            payload = data ?? new byte[0];
            seqId = nextSeqId++;
        }

        /// <summary>Short until a reply has finished the transfer.</summary>
        public XgRemoteError Result { get; private set; } = XgRemoteError.Short;

        public XgRemoteError Valid
        {
            get { return (type == XgRemoteMsgType.ASCII && payload.Length == 0) ? XgRemoteError.TxBytesInvalid : XgRemoteError.None; }
        }

        public byte[] ToArray()
        {
            return XgFrame.Build((ushort)type, seqId, payload);
        }

        /// <summary>
        /// AllTxtRcvd when the response is not this transfer's reply; otherwise the result.
        /// </summary>
        public XgRemoteError ProcessResponse(XgResponse resp)
        {
            if (resp.Valid != XgRemoteError.None)
                Result = resp.Valid;
            else if (resp.Type == XgFrame.Reply((ushort)type, true))
                Result = XgRemoteError.None;
            else if (resp.Type == XgFrame.Reply((ushort)type, false))
                Result = (resp.Payload.Length >= 2) ? (XgRemoteError)XgFrame.Word(resp.Payload, 0) : XgRemoteError.GeneralError;
            else
                return XgRemoteError.AllTxtRcvd;

            return Result;
        }

        public override string ToString()
        {
            return type + (type == XgRemoteMsgType.ASCII ? " " + Encoding.ASCII.GetString(payload) : "")
                + ": " + XgRemoteInfo.XlateXgRemoteErr(Result);
        }
    }

    /// <summary>
    /// Reassembles one XG frame from received pieces. Bytes before an "XG" start are skipped.
    /// Valid stays Short until the frame is complete, then is None, or GeneralError on a bad
    /// checksum.
    /// </summary>
    public class XgResponse
    {
        private byte[] frame = new byte[XgFrame.HEADER_SIZE];
        private int count;

        public XgRemoteError Valid { get; private set; } = XgRemoteError.Short;

        public ushort Type
        {
            get { return XgFrame.Word(frame, 2); }
        }

        public XgMessageType MsgType
        {
            get { return (XgMessageType)Type; }
        }

        public byte[] Payload { get; private set; } = new byte[0];

        /// <summary>
        /// Takes bytes from the start of data up to the end of this frame; returns how many were
        /// consumed.
        /// </summary>
        public int AppendData(byte[] data, int len)
        {
            int used = 0;

            while (used < len && Valid == XgRemoteError.Short)
            {
                byte b = data[used++];
                if (count < 2 && b != (count == 0 ? 'X' : 'G'))
                {
                    count = 0;
                    if (b != 'X')
                        continue;
                }
                frame[count++] = b;

                if (count == XgFrame.HEADER_SIZE)
                    Array.Resize(ref frame, XgFrame.FrameSize(XgFrame.Word(frame, 6)));

                if (count >= XgFrame.HEADER_SIZE && count == frame.Length)
                {
                    Payload = new byte[XgFrame.Word(frame, 6)];
                    Array.Copy(frame, XgFrame.HEADER_SIZE, Payload, 0, Payload.Length);
                    Valid = (Payload.Length == 0 || XgFrame.Word(frame, frame.Length - 2) == XgFrame.Checksum(frame, frame.Length - 2))
                        ? XgRemoteError.None : XgRemoteError.GeneralError;
                }
            }
            return used;
        }

        public override string ToString()
        {
            return string.Format("XG 0x{0:X4} seq {1}, {2} bytes ({3})", Type, XgFrame.Word(frame, 8), Payload.Length, Valid);
        }
    }

    /// <summary>
    /// Text of an ASCII output message: an entry count, then per entry a length byte and the text.
    /// </summary>
    public class XgAsciiOutput
    {
        public XgAsciiOutput(XgResponse resp)
        {
            byte[] p = resp.Payload;
            var text = new StringBuilder();
            int pos = 1;

            for (int i = 0; p.Length > 0 && i < p[0] && pos < p.Length && pos + 1 + p[pos] <= p.Length; i++)
            {
                if (i > 0)
                    text.Append(Environment.NewLine);
                text.Append(Encoding.ASCII.GetString(p, pos + 1, p[pos]));
                pos += 1 + p[pos];
            }
            Text = text.ToString();
        }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public static class XgRemoteInfo
    {
        public static string XlateXgRemoteErr(XgRemoteError err)
        {
            switch (err)
            {
                case XgRemoteError.None: return "Success";
                case XgRemoteError.Short: return "No response";
                case XgRemoteError.NoConnection: return "No connection";
                case XgRemoteError.PORT_NOT_ACQUIRED: return "Port not acquired";
                case XgRemoteError.PORT_ALREADY_ACQUIRED: return "Port already acquired";
                default: return err.ToString();
            }
        }
    }
}
