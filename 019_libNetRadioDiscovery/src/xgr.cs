using System;
using System.Text;
namespace libNetRadioDiscovery
{
    /// <summary>
    /// XG remote (XGREM) message builder. A frame is the 5-byte control header (control byte 1 =
    /// application, bytes 1..2 the size of what follows), the 12-byte XGREM header (bytes 2..3
    /// message type, 6..7 payload length, 8..9 sequence id, all little-endian), the payload, one
    /// pad byte after an odd payload, and a 2-byte checksum when the payload is not empty: the
    /// two's complement of the 16-bit little-endian word sum of header, payload and pad.
    /// A request type is the one's complement of the low byte of the radio's reply type 0xFFnn
    /// (release 240 = 0xF0 is answered with 0xFF0F).
    /// </summary>
    internal class xgr
    {
        public const ushort XGREM_MSGTYPE_ACQUIRE = 0xFF;
        public const ushort XGREM_MSGTYPE_GETRADIOINFO = 0x01;
        public const ushort XGREM_MSGTYPE_ASCII = 0xF1;
        public const ushort XGREM_MSGTYPE_GETFILELIST = 0xF2;
        public const ushort XGREM_MSGTYPE_SENDFILE = 0xF3;
        public const ushort XGREM_MSGTYPE_GETFILE = 0xF4;

        private byte[] txMsg = new byte[0];

        public byte[] GetTxMsg() { return txMsg; }

        public uint GetTxMsgLength() { return (uint)txMsg.Length; }

        public void tx_xgr_msg(ushort msgType, ushort seqId) { build(msgType, seqId, null); }

        public void test_xgr_getradioinfo(ushort seqId) { build(XGREM_MSGTYPE_GETRADIOINFO, seqId, null); }

        public void test_xgr_acquire(ushort seqId) { build(XGREM_MSGTYPE_ACQUIRE, seqId, null); }

        public void test_xgr_getfilelist() { build(XGREM_MSGTYPE_GETFILELIST, 0, null); }

        /// <summary>Payload as the radio's ASCII output: count 1, a length byte, the command.</summary>
        public void test_xgr_ascii(ref string command)
        {
            byte[] cmd = Encoding.ASCII.GetBytes(command);
            byte[] payload = new byte[2 + cmd.Length];
            payload[0] = 1;
            payload[1] = (byte)cmd.Length;
            Buffer.BlockCopy(cmd, 0, payload, 2, cmd.Length);
            build(XGREM_MSGTYPE_ASCII, 0, payload);
        }

        /// <summary>Payload: name length, name, a zero byte (the name layout of the replies).</summary>
        public byte[] create_getfile_initial_packet(ref string fileName, ushort seqId)
        {
            return build(XGREM_MSGTYPE_GETFILE, seqId, namePayload(fileName, 0));
        }

        /// <summary>Payload: name length, name, a zero byte, the 4-byte file size.</summary>
        public byte[] create_sendfile_initial_packet(ref string fileName, uint fileSize)
        {
            byte[] payload = namePayload(fileName, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(fileSize), 0, payload, payload.Length - 4, 4);
            return build(XGREM_MSGTYPE_SENDFILE, 0, payload);
        }

        public byte[] create_sendfile_data_packet(byte[] data, ushort seqId)
        {
            return build(XGREM_MSGTYPE_SENDFILE, seqId, data);
        }

        private static byte[] namePayload(string fileName, int extra)
        {
            byte[] name = Encoding.ASCII.GetBytes(fileName);
            byte[] payload = new byte[1 + name.Length + 1 + extra];
            payload[0] = (byte)name.Length;
            Buffer.BlockCopy(name, 0, payload, 1, name.Length);
            return payload;
        }

        private byte[] build(ushort msgType, ushort seqId, byte[] payload)
        {
            int len = (payload == null) ? 0 : payload.Length;
            int size = 12 + len + (len % 2) + ((len > 0) ? 2 : 0);
            byte[] msg = new byte[RadioClient.MAX_CNTRL_SERVER_HEADER_SIZE + size];
            msg[0] = RadioClient.MSG_CNTRL_APPLICATION;
            msg[1] = (byte)size;
            msg[2] = (byte)(size >> 8);
            int hdr = RadioClient.MAX_CNTRL_SERVER_HEADER_SIZE;
            msg[hdr + 2] = (byte)msgType;
            msg[hdr + 3] = (byte)(msgType >> 8);
            msg[hdr + 6] = (byte)len;
            msg[hdr + 7] = (byte)(len >> 8);
            msg[hdr + 8] = (byte)seqId;
            msg[hdr + 9] = (byte)(seqId >> 8);
            if (len > 0)
            {
                Buffer.BlockCopy(payload, 0, msg, hdr + 12, len);
                ushort sum = 0;
                for (int i = hdr; i < msg.Length - 2; i += 2)
                    sum += (ushort)(msg[i] | (msg[i + 1] << 8));
                sum = (ushort)-sum;
                msg[msg.Length - 2] = (byte)sum;
                msg[msg.Length - 1] = (byte)(sum >> 8);
            }
            txMsg = msg;
            return msg;
        }
    }
}
