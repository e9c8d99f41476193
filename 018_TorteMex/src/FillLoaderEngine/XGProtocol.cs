using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
	/// <summary>
	/// The XG remote protocol over a fill transport (USB). A frame is a 12-byte header ("XG",
	/// message type at bytes 2-3, payload length at 6-7, sequence id at 8-9, all little-endian),
	/// the payload, a pad byte after an odd payload and, when there is a payload, a 2-byte
	/// checksum: the two's complement of the 16-bit word sum of header, payload and pad. A request
	/// type is the one's complement of the low byte of its reply type 0xFFnn; errors come back as
	/// 0xFEnn. The radio's ASCII output (0xA001) is what the engine matches responses against.
	/// </summary>
	public class XGProtocol : IFillProtocol2, IDisposable, ITransportStatus
	{
		public const ushort MSG_ACQUIRE = 0xFF, MSG_RELEASE = 0xF0, MSG_ASCII = 0xF1, MSG_SENDFILE = 0xF3, MSG_GETFILE = 0xF4;
		public const ushort RSP_ACQUIRE = 0xFF00, ERR_ACQUIRE = 0xFE00, RSP_SENDFILE = 0xFF0C, ERR_SENDFILE = 0xFE0C,
			RSP_GETFILE = 0xFF0B, ERR_GETFILE = 0xFE0B, ASCII_OUTPUT = 0xA001;
		public const int HEADER_SIZE = 12;
		public const int FILE_CHUNK_SIZE = 64000;

		protected AsyncCaller		m_asyncCaller;
		protected IFillTransport	m_fillTransport;
		protected IProtocolStatus	m_statusClient;
		protected List<byte>		m_rxBuffer = new List<byte>();
		protected object			m_fileLock = new object();

		// File being sent (WRITE requests) or received (EXTRACT requests)
		protected string			m_fileName;
		protected FileStream		m_sendFile;
		protected bool				m_lastChunkSent;
		protected FileStream		m_getFile;
		protected long				m_getBytesLeft;
		protected bool				m_getHeaderRead;

		public XGProtocol()
		{
			m_asyncCaller = AsyncCallerManager.GetAsyncCaller("XGProtocol", new AsyncCaller.FatalityDel(ReportFatality));
		}

		#region Framing

		public static byte[] BuildFrame(ushort msgType, ushort seqId, byte[] payload)
		{
			int len = (payload == null) ? 0 : payload.Length;
			byte[] frame = new byte[HEADER_SIZE + len + (len % 2) + ((len > 0) ? 2 : 0)];
			frame[0] = (byte)'X';
			frame[1] = (byte)'G';
			frame[2] = (byte)msgType;
			frame[3] = (byte)(msgType >> 8);
			frame[6] = (byte)len;
			frame[7] = (byte)(len >> 8);
			frame[8] = (byte)seqId;
			frame[9] = (byte)(seqId >> 8);
			if (len > 0)
			{
				Buffer.BlockCopy(payload, 0, frame, HEADER_SIZE, len);
				ushort sum = 0;
				for (int i = 0; i < frame.Length - 2; i += 2)
				{
					sum += (ushort)(frame[i] | (frame[i + 1] << 8));
				}
				sum = (ushort)-sum;
				frame[frame.Length - 2] = (byte)sum;
				frame[frame.Length - 1] = (byte)(sum >> 8);
			}
			return frame;
		}

		/// <summary>
		/// Name payload of the file requests: name length, name, a zero byte, then extra bytes.
		/// </summary>
		protected static byte[] NamePayload(string fileName, int extra)
		{
			byte[] name = Encoding.ASCII.GetBytes(fileName);
			byte[] payload = new byte[name.Length + 2 + extra];
			payload[0] = (byte)name.Length;
			Buffer.BlockCopy(name, 0, payload, 1, name.Length);
			return payload;
		}

		protected void Transmit(ushort msgType, ushort seqId, byte[] payload)
		{
			byte[] frame = BuildFrame(msgType, seqId, payload);
			m_fillTransport.Write(frame, frame.Length);
		}

		/// <summary>
		/// Takes every whole frame out of the received bytes; bytes before an "XG" start are
		/// dropped.
		/// </summary>
		protected void ProcessReceivedBytes()
		{
			while (m_rxBuffer.Count >= HEADER_SIZE)
			{
				if (m_rxBuffer[0] != 'X' || m_rxBuffer[1] != 'G')
				{
					m_rxBuffer.RemoveAt(0);
					continue;
				}
				int len = m_rxBuffer[6] | (m_rxBuffer[7] << 8);
				int total = HEADER_SIZE + len + (len % 2) + ((len > 0) ? 2 : 0);
				if (m_rxBuffer.Count < total)
				{
					break;
				}
				ushort msgType = (ushort)(m_rxBuffer[2] | (m_rxBuffer[3] << 8));
				ushort seqId = (ushort)(m_rxBuffer[8] | (m_rxBuffer[9] << 8));
				byte[] payload = m_rxBuffer.GetRange(HEADER_SIZE, len).ToArray();
				m_rxBuffer.RemoveRange(0, total);
				HandleMessage(msgType, seqId, payload);
			}
		}

		protected void HandleMessage(ushort msgType, ushort seqId, byte[] payload)
		{
			switch (msgType)
			{
				case RSP_ACQUIRE:
					m_statusClient.ProtocolReady();
					break;
				case ERR_ACQUIRE:
					m_statusClient.ProtocolNotReady(EngineInitFailure.GeneralFailure, "Radio refused the acquire request");
					break;
				case ASCII_OUTPUT:
					// Payload: entry count, then per entry a length byte and the text.
					int offset = 1;
					for (int i = 0; (payload.Length > 0) && (i < payload[0]) && (offset < payload.Length); i++)
					{
						int length = Math.Min(payload[offset], payload.Length - offset - 1);
						byte[] entryText = new byte[length];
						Array.Copy(payload, offset + 1, entryText, 0, length);
						offset += length + 1;
						m_statusClient.ReceivedData(entryText, length);
					}
					break;
				case RSP_SENDFILE:
					SendNextChunk(seqId);
					break;
				case RSP_GETFILE:
					ReceiveFileData(seqId, payload);
					break;
				case ERR_SENDFILE:
				case ERR_GETFILE:
					// No text reaches the engine, so the request ends in its timeout.
					CloseFiles();
					break;
			}
		}

		protected void SendNextChunk(ushort seqId)
		{
			string done = null;
			lock (m_fileLock)
			{
				if (m_sendFile == null)
				{
					return;
				}
				if (m_lastChunkSent)
				{
					done = "FILE SENT: " + m_fileName;
					CloseFiles();
				}
				else
				{
					long left = m_sendFile.Length - m_sendFile.Position;
					byte[] chunk = new byte[Math.Min(left, FILE_CHUNK_SIZE)];
					m_sendFile.Read(chunk, 0, chunk.Length);
					// The last chunk carries sequence id 0.
					m_lastChunkSent = (left <= FILE_CHUNK_SIZE);
					Transmit(MSG_SENDFILE, m_lastChunkSent ? (ushort)0 : (ushort)(seqId + 1), chunk);
				}
			}
			ReportText(done);
		}

		/// <summary>
		/// The first reply holds status, name length, name, one byte and the 4-byte file size;
		/// every later reply holds file data. Each is answered with a request for the next
		/// sequence id until the size is received.
		/// </summary>
		protected void ReceiveFileData(ushort seqId, byte[] payload)
		{
			string done = null;
			lock (m_fileLock)
			{
				if (m_getFile == null)
				{
					return;
				}
				if (!m_getHeaderRead)
				{
					int sizeOffset = (payload.Length > 1) ? payload[1] + 3 : payload.Length;
					m_getBytesLeft = (sizeOffset + 4 <= payload.Length) ? BitConverter.ToUInt32(payload, sizeOffset) : 0;
					m_getHeaderRead = true;
				}
				else
				{
					m_getFile.Write(payload, 0, payload.Length);
					m_getBytesLeft -= payload.Length;
					if (m_getBytesLeft <= 0)
					{
						done = "FILE RECEIVED: " + m_fileName;
						CloseFiles();
					}
				}
				if (done == null)
				{
					Transmit(MSG_GETFILE, (ushort)(seqId + 1), NamePayload(m_fileName, 0));
				}
			}
			ReportText(done);
		}

		protected void ReportText(string text)
		{
			if (text != null)
			{
				byte[] bytes = Encoding.ASCII.GetBytes(text);
				m_statusClient.ReceivedData(bytes, bytes.Length);
			}
		}

		protected void CloseFiles()
		{
			lock (m_fileLock)
			{
				if (m_sendFile != null)
				{
					m_sendFile.Dispose();
					m_sendFile = null;
				}
				if (m_getFile != null)
				{
					m_getFile.Dispose();
					m_getFile = null;
				}
			}
		}

		#endregion

		#region IFillProtocol2 Members

		public IProtocolStatus StatusClient
		{
			get { return m_statusClient; }
			set { m_statusClient = value; }
		}

		public ProtocolType Protocol
		{
			get { return ProtocolType.XG; }
		}

		public IFillTransport XPort
		{
			get { return m_fillTransport; }
		}

		public void SetTransport(IFillTransport transportToUse)
		{
			m_fillTransport = transportToUse;
			m_fillTransport.StatusClient = this;
		}

		public long GetAdjustedTimeout(int initialTimeout)
		{
			return m_fillTransport.GetAdjustedTimeout(initialTimeout);
		}

		/// <summary>
		/// Sends an ASCII command (the bytes as the engine built them) to the radio.
		/// </summary>
		public void Send(byte[] dataToSend, int dataLength)
		{
			byte[] payload = new byte[dataLength + 2];
			payload[0] = 1;
			payload[1] = (byte)dataLength;
			Array.Copy(dataToSend, 0, payload, 2, dataLength);
			SendAndReport(MSG_ASCII, 0, payload);
		}

		public void Send_A(byte[] dataToSend, int dataLength)
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(Send), new AsyncInput(new object[] { dataToSend, dataLength }));
		}

		private void Send(AsyncInput ai)
		{
			Send((byte[])ai[0], (int)ai[1]);
		}

		/// <summary>
		/// WRITE sends the local file whose path the payload holds (UTF-8) under its file name;
		/// EXTRACT gets the file of that name from the radio into the path. Anything else is an
		/// ASCII command.
		/// </summary>
		public void ProtocolSend(int commandType, byte[] payload)
		{
			if (commandType != (int)RequestCommandTypes.WRITE && commandType != (int)RequestCommandTypes.EXTRACT)
			{
				byte[] command = payload ?? new byte[0];
				Send(command, command.Length);
				return;
			}

			ProtocolSendResult result = ProtocolSendResult.SUCCESS;
			string info = "Success";
			try
			{
				string path = Encoding.UTF8.GetString(payload);
				lock (m_fileLock)
				{
					CloseFiles();
					m_fileName = Path.GetFileName(path);
					if (commandType == (int)RequestCommandTypes.WRITE)
					{
						m_sendFile = File.OpenRead(path);
						m_lastChunkSent = false;
						byte[] first = NamePayload(m_fileName, 4);
						Buffer.BlockCopy(BitConverter.GetBytes((uint)m_sendFile.Length), 0, first, first.Length - 4, 4);
						Transmit(MSG_SENDFILE, 0, first);
					}
					else
					{
						m_getFile = File.Create(path);
						m_getHeaderRead = false;
						Transmit(MSG_GETFILE, 1, NamePayload(m_fileName, 0));
					}
				}
			}
			catch (Exception e)
			{
				CloseFiles();
				result = ProtocolSendResult.FAILURE;
				info = e.Message;
			}
			m_statusClient.SendComplete(result, info);
		}

		public void ProtocolSend_A(int commandType, byte[] payload)
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(ProtocolSend), new AsyncInput(new object[] { commandType, payload }));
		}

		private void ProtocolSend(AsyncInput ai)
		{
			ProtocolSend((int)ai[0], (byte[])ai[1]);
		}

		/// <summary>
		/// Write exceptions become FAILURE; every send ends in exactly one SendComplete.
		/// </summary>
		protected void SendAndReport(ushort msgType, ushort seqId, byte[] payload)
		{
			ProtocolSendResult result = ProtocolSendResult.SUCCESS;
			string info = "Success";
			try
			{
				Transmit(msgType, seqId, payload);
			}
			catch (Exception e)
			{
				result = ProtocolSendResult.FAILURE;
				info = e.Message;
			}
			m_statusClient.SendComplete(result, info);
		}

		/// <summary>
		/// Opens the transport; the radio is acquired once it is ready.
		/// </summary>
		public void Initialize()
		{
			m_rxBuffer.Clear();
			m_fillTransport.Open_A();
		}

		public void Initialize_A()
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(Initialize), new AsyncInput());
		}

		private void Initialize(AsyncInput ai)
		{
			Initialize();
		}

		/// <summary>
		/// Releases the radio and closes the transport; completion comes through ShutdownComplete.
		/// </summary>
		public void Shutdown()
		{
			CloseFiles();
			try
			{
				Transmit(MSG_RELEASE, 0, null);
			}
			catch (Exception)
			{
				// The link may already be gone; the transport is closed all the same.
			}
			m_fillTransport.Close_A();
		}

		public void Shutdown_A()
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(Shutdown), new AsyncInput());
		}

		private void Shutdown(AsyncInput ai)
		{
			Shutdown();
		}

		#endregion

		#region ITransportStatus Members

		public void TransportReady(string remoteAddr)
		{
			try
			{
				Transmit(MSG_ACQUIRE, 0, null);
			}
			catch (Exception e)
			{
				m_statusClient.ProtocolNotReady(EngineInitFailure.GeneralFailure, e.Message);
			}
		}

		public void TransportReady_A(string remoteAddr)
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(TransportReady), new AsyncInput(new object[] { remoteAddr }));
		}

		private void TransportReady(AsyncInput ai)
		{
			TransportReady((string)ai[0]);
		}

		public void TransportNotReady(EngineInitFailure reason, string infoText)
		{
			CloseFiles();
			m_statusClient.ProtocolNotReady_A(reason, infoText);
		}

		public void TransportNotReady_A(EngineInitFailure reason, string infoText)
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(TransportNotReady), new AsyncInput(new object[] { reason, infoText }));
		}

		private void TransportNotReady(AsyncInput ai)
		{
			TransportNotReady((EngineInitFailure)ai[0], (string)ai[1]);
		}

		public void ReceivedData(byte[] dataIn, int dataLength)
		{
			for (int i = 0; i < dataLength; i++)
			{
				m_rxBuffer.Add(dataIn[i]);
			}
			ProcessReceivedBytes();
		}

		/// <summary>
		/// The bytes are copied, since the transport may reuse its buffer before the call runs.
		/// </summary>
		public void ReceivedData_A(byte[] dataIn, int dataLength)
		{
			byte[] dataCopy = new byte[dataLength];
			Array.Copy(dataIn, dataCopy, dataLength);
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(ReceivedData), new AsyncInput(new object[] { dataCopy, dataLength }));
		}

		private void ReceivedData(AsyncInput ai)
		{
			ReceivedData((byte[])ai[0], (int)ai[1]);
		}

		public void ShutdownComplete()
		{
			if (m_statusClient != null)
			{
				m_statusClient.ShutdownComplete_A();
			}
		}

		public void ShutdownComplete_A()
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(ShutdownComplete), new AsyncInput());
		}

		private void ShutdownComplete(AsyncInput ai)
		{
			ShutdownComplete();
		}

		public void FatalError(string infoText)
		{
			if (m_statusClient != null)
			{
				m_statusClient.FatalError_A(infoText);
			}
			if (m_fillTransport != null)
			{
				m_fillTransport.Close();
			}
		}

		public void FatalError_A(string infoText)
		{
			m_asyncCaller.AddInvocation(new AsyncCaller.AsyncDel(FatalError), new AsyncInput(new object[] { infoText }));
		}

		private void FatalError(AsyncInput ai)
		{
			FatalError((string)ai[0]);
		}

		#endregion

		public void ReportFatality(string msg, string stack)
		{
			if (m_statusClient != null)
			{
				m_statusClient.FatalError_A(msg);
			}
		}

		#region IDisposable Members

		private bool disposed = false;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				disposed = true;
				if (disposing)
				{
					CloseFiles();
					if (m_asyncCaller != null)
					{
						AsyncCallerManager.RemoveAsyncCaller(m_asyncCaller.Name);
						m_asyncCaller = null;
					}
				}
			}
		}

		#endregion
	}
}
