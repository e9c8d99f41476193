/*
 * Finds one radio through Bonjour DNS-SD and then talks to it over a single TCP connection: a
 * resolve fills HostName, Port and TxtRecord, an A-record query fills ipaddr, and mFHandler is
 * then called with the client. A session opens when the radio answers a connect with a session
 * start frame, which arrives through a chain of asynchronous receives that rebuild frames in one
 * growing buffer. Frames whose first byte is MSG_CNTRL_SERVER carry session and heartbeat messages
 * and are handled on the receive thread. Frames starting with MSG_CNTRL_APPLICATION go to the
 * thread pool and are dispatched by message type to the handler delegates the caller registers.
 * Request methods act only while sessionStarted is true, so most results come back later through
 * those handlers rather than as return values. Uploads and downloads run on thread-pool delegates
 * that block on ManualResetEvents, which the receive path sets when the radio replies; the
 * transfer state and its events exist once per client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.IO;
using Bonjour;
using System.Collections;


namespace libNetRadioDiscovery
{
	public partial class RadioClient : IDisposable
	{
		/// <summary>
		/// DNS-SD objects for discovery: rcservice starts both the resolve and the A-record query
		/// with rceventManager, and rcresolver and rcquerier keep the running operations so their
		/// callbacks can stop them after an answer.
		/// </summary>
		private DNSSDEventManager rceventManager;
		private DNSSDService rcservice;
		private DNSSDService rcresolver;
		private DNSSDService rcquerier;
		
		/// <summary>
		/// readCounter is shared by every RadioClient instance. The events are each client's own,
		/// so one radio's reply, send or stop does not wake or reset another client's wait.
		/// </summary>
		ManualResetEvent
            stopradioclientsessionDone = new ManualResetEvent(false);
		/// <summary>
		/// Set by HandleApplicationData when a get file response or error arrives; GetFileAsync
		/// waits on it with no timeout before reading currentGetPacket.
		/// </summary>
		ManualResetEvent
            getFileDataRsp = new ManualResetEvent(false);
		/// <summary>
		/// Set by SendCallback when a send completes, whether EndSend succeeded or threw, so a wait
		/// on it ends either way; each waiter resets it for the next send.
		/// </summary>
		ManualResetEvent sendDone = new ManualResetEvent(false);
		static int readCounter = 0;
		/// <summary>
		/// Builds outgoing request frames; callers read the frame back with GetTxMsg and
		/// GetTxMsgLength and pass both to SendTxData.
		/// </summary>
		xgr netxgr;
		
        /// <summary>
        /// One entry from a file list response, filled by processAndSendBackFiles; ToString returns
        /// only the file name.
        /// </summary>
        public class GetFileListItem
		{
		    public string fileName;
		    public uint fileSize;
		    public override string ToString()
		    {
		        return fileName;
		    }
		}

		// Client state object for the asynchronous read operations
		private class ConnStateObject
		{
		    // client socket
		    public Socket workSocket = null;
		    // message length
		    public const int BufferSize = 64019;
		    // Receive buffer
		    public byte[] header = new byte[(13)];
		    /// <summary>
		    /// Ten times BufferSize, so partial frames can pile up while each BeginReceive asks for
		    /// at most BufferSize bytes at offsetToReadInMoreData; ReceiveAsyncCallback drops the
		    /// buffered bytes when fewer than BufferSize bytes of room would be left.
		    /// </summary>
		    public byte[] payload = new byte[10*BufferSize];
		    public bool needsMoreData = false;
		    /// <summary>
		    /// Count of received bytes not yet parsed; they always sit at the start of payload, so
		    /// the count is also where the next receive writes.
		    /// </summary>
		    public int offsetToReadInMoreData = 0;  // This buffer may hold the 
            // start of the next message
		    // Received data string
		    public StringBuilder sb = new StringBuilder();
		}
		
		// Client state object for the SendFile asynchronous send and receive operations
		private class SendFileConnStateObject
		{
		    // client socket
		    public Socket workSocket = null;
		    /// <summary>
		    /// Path of the file being uploaded, stored with the socket for the send callbacks.
		    /// </summary>
		    public string fileToSend;
		    public const int lastByteSend = 0;
		}
		
		/// <summary>
		/// First byte of every frame: MSG_CNTRL_SERVER marks a session or heartbeat frame,
		/// MSG_CNTRL_APPLICATION marks a frame with the 12-byte application header after the 5-byte
		/// control header.
		/// </summary>
		private const byte MSG_CNTRL_SERVER = 0;
		public const byte MSG_CNTRL_APPLICATION = 1;
		/// <summary>
		/// Length of the control header; for server frames the receive path reads bytes 1 and 2 of
		/// it as a little-endian payload size, so the whole frame is this plus that size.
		/// </summary>
		public const byte MAX_CNTRL_SERVER_HEADER_SIZE = 5;
		
		/// <summary>
		/// Session frames carry a little-endian message id in bytes 3 and 4 and a subtype in byte
		/// 5, as HandleSessionData reads them.
		/// </summary>
		private const ushort MSG_ID_SESSION = 0;
		private const byte SESSION_STOP = 0;
		private const byte SESSION_START = 1;
		private const byte SESSION_DENY = 2;
		private const ushort MSG_ID_HEARTBEAT = 1;
		private const byte HEARTBEAT_REQ = 0;
		private const byte HEARTBEAT_RSP = 1;
		
		/// <summary>
		/// Milliseconds StartRadioClientSession waits, once for the connect and once for the
		/// radio's session reply.
		/// </summary>
		private const int RADIO_SESSION_STARTUP_TIMER_MS = 6500;
		/// <summary>
		/// Milliseconds GetRadioInfo waits for the connect and for the session reply when it opens
		/// a temporary connection.
		/// </summary>
		private const int RADIO_INFO_STARTUP_TIMER_MS = 5000;
		
		/// <summary>
		/// State of the download in progress: HandleApplicationData writes the last reply's
		/// sequence ID, header, payload and state into it, and GetFileAsync reads them after each
		/// wait on getFileDataRsp.
		/// </summary>
		private class getFilePacket
		{
		    public byte[] fileToGet;
		    public uint fileSizeToGet;
		    public eGETFILESTATUS getFileState = eGETFILESTATUS.GETFILE_STOPPED;
		    public ushort getFileseqID;
            public uint bytesReceived;
			public eGETFILESTATUS getGetFileState()
			{
				return getFileState;
			}
			public ushort getGetFileSeqId()
			{
				return getFileseqID;
			}
		    public byte[] header;
		    public int payloadLength;
		    public byte[] payload;
		}
		
		/// <summary>
		/// Called with this client once radioQueryAnswered has set ipaddr.
		/// </summary>
		private RadioDiscoveryService.RadioFoundHandler mFHandler;
		
		/// <summary>
		/// Receives the eSESSION outcome of session start, stop, heartbeat requests and a lost
		/// connection.
		/// </summary>
		public delegate void SessionHandler(string radioID,
			eSESSION sessionInfo);

		/// <summary>
		/// Called with MSG_ID_SESSION and the session payload on a session start or deny, with 0 on
		/// a radio info response, and with an error code on a radio info error.
		/// </summary>
		public delegate void GetRadioInfoResponseHandler(string radioID,
			ushort responseType, byte[] responsePayload, RadioClient client);
		
		/// <summary>
		/// On success both numbers are 0; on an error both carry the same code from getErrorCode.
		/// </summary>
		public delegate void AcquireResponseHandler(string radioID,
			ushort responseType, ushort responsePayload);

		public delegate void ReleaseResponseHandler(string radioID,
			ushort responseType, ushort responsePayload);
		
		public delegate void GetFileListResponseHandler(string radioID,
			ushort responseType, GetFileListItem[] fileItems);
			
		/// <summary>
		/// percent runs from 0 to 100; with SENDFILE_STARTED the percent argument carries
		/// sendFileseqID instead.
		/// </summary>
		public delegate void SendFileResponseHandler(string radioID,
			eSENDFILESTATUS responseType, float percent, byte[] responsePayload);
			
		public delegate void GetFileResponseHandler(string radioID,
			eGETFILESTATUS responseType, float percent, byte[] responsePayload);
		
		public delegate void AsciiOutputResponseHandler(string radioID,
			ushort responseType, byte[] responsePayload);
		
		/// <summary>
		/// Signature shared by SendFileAsync and FTPSender so both can run through BeginInvoke and
		/// be ended by EndSendCall.
		/// </summary>
		private delegate void AsyncMethodCaller(Socket client, string fileName);
		
		private delegate void AsyncGetFileCaller(Socket client, string fileName,
			string destFile);
		
		/// <summary>
		/// Lets the receive callback hand a complete application frame to ProcessIncomingMessage on
		/// the thread pool and post its next receive at once.
		/// </summary>
		private delegate void AsyncMessageHandler(byte[] messageData);
		
		public enum eSESSION
		{
			SESSION_OPEN,
			SESSION_CLOSED,
			SESSION_DENY,
			SESSION_HB_REQ,
			SESSION_ERROR,
			SESSION_ERROR_CONN_FAILED,
			SESSION_ERROR_LOST_CONN,
			SESSION_ERROR_NO_CONN
		}
		
		public enum eSENDFILESTATUS
		{
			SENDFILE_STARTED,
			SENDFILE_STOPPED,
			SENDFILE_COMPLETED,
			SENDFILE_PERCENT,
			SENDFILE_ERROR
		}
		
		public enum eGETFILESTATUS
		{
			GETFILE_STARTED,
			GETFILE_STOPPED,
			GETFILE_COMPLETED,
			GETFILE_PERCENT,
			GETFILE_ERROR
		}

		private SessionHandler sessionHandler;
		private GetRadioInfoResponseHandler getRadioInfoHandler;
		private AcquireResponseHandler acquireHandler;
		private ReleaseResponseHandler releaseHandler;
		private GetFileListResponseHandler getFileListHandler;
		private SendFileResponseHandler sendFileHandler;
		private GetFileResponseHandler getFileHandler;
		private AsciiOutputResponseHandler asciiOutputHandler;

        /// <summary>
        /// Sequence ID for the next upload chunk: zeroed at the start of an upload and for its last
        /// chunk, otherwise the ID from the radio's last send file response plus one.
        /// </summary>
        private ushort sendFileseqID = 0;
		/// <summary>
		/// Upload status written by the receive path and read by SendFileAsync after each wait;
		/// SENDFILE_ERROR stops the chunk loop.
		/// </summary>
		private eSENDFILESTATUS sendFileStarted = eSENDFILESTATUS.SENDFILE_STOPPED;
		/// <summary>
		/// Last session subtype the radio sent, or SESSION_STOP set locally before a stop request;
		/// the start paths read it after their wait, and the lost-connection check reads it.
		/// </summary>
		private byte sessionState = 0;
		private getFilePacket currentGetPacket;

		/// <summary>
		/// Set by StartRadioClientCallback; the connect paths wait on it with a timeout.
		/// </summary>
		private ManualResetEvent startradioclientsessionDone 
			= new ManualResetEvent(false);
		/// <summary>
		/// Set by ReceiveRadioAsync once the first receive is posted, so the session reply wait
		/// starts only after reading has begun.
		/// </summary>
		private ManualResetEvent startradioclientreceiveDone 
			= new ManualResetEvent(false);
		/// <summary>
		/// Released by a send file response or error; SendFileAsync waits on it after the first
		/// packet and after each chunk.
		/// </summary>
		private ManualResetEvent startradioclientsendfileDone 
			= new ManualResetEvent(false);
		private ManualResetEvent sendfileDataChuckDone 
			= new ManualResetEvent(false);
		/// <summary>
		/// Set by HandleSessionData on a session start or deny; the connect paths wait on it and
		/// then read sessionState.
		/// </summary>
		private ManualResetEvent sessionStartedEvent 
			= new ManualResetEvent(false);
		private ManualResetEvent receiveDone 
			= new ManualResetEvent(false);

		private string response = string.Empty;
		private Socket radioClientConnection = null;
		/// <summary>
		/// Becomes true only when StartRadioClientSession sees a session start; every request
		/// method checks it first.
		/// </summary>
		private bool sessionStarted;

		public int Refs;
		/// <summary>
		/// InterfaceIndex, Name, Type and Domain name the service instance for the resolve;
		/// HostName, Port and TxtRecord come from radioResolved, and ipaddr from
		/// radioQueryAnswered.
		/// </summary>
		public uint InterfaceIndex;
		public string Name;
		public string HostName;
		public string Type;
		public string Domain;
		public IPAddress ipaddr;
		public int Port;
		public string TxtRecord;
		
		private ushort getSeqId()
		{
		    return sendFileseqID;
		}
		
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Compares Name with other.ToString(), so a RadioClient also equals any object, a string
		/// included, whose ToString matches its Name.
		/// </summary>
		public override bool Equals(object other)
		{
			bool retVal = false;
			if (other != null)
			{
				retVal = (Name == other.ToString());
			}
			return retVal;
		}

		/// <summary>
		/// Name must be set before the client goes into a hashed collection, since a null Name
		/// throws here.
		/// </summary>
		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
		
		/// <summary>
		/// Both the finalizer and Dispose route to Dispose(bool), passing true only from the
		/// explicit call; SuppressFinalize then keeps the finalizer from running a second time.
		/// </summary>
		~RadioClient()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// The ref parameter is only read: the delegate held at the moment of the call is stored,
		/// and later changes to the caller's variable are not seen.
		/// </summary>
		public void SetSessionHandler(ref SessionHandler sHandler)
		{
		    sessionHandler = sHandler;
		}
		
		public void SetGetRadioInfoHandler(ref GetRadioInfoResponseHandler gHandler)
		{
		    getRadioInfoHandler = gHandler;
		}
		
		public void SetGetFileListHandler(ref GetFileListResponseHandler gHandler)
		{
			getFileListHandler = gHandler;
		}
		
		public void SetSendFileHandler(ref SendFileResponseHandler sHandler)
		{
			sendFileHandler = sHandler;
		}
		
		public void SetGetFileHandler(ref GetFileResponseHandler gHandler)
		{
			getFileHandler = gHandler;
		}
		
		public void SetAsciiOutputHandler(ref AsciiOutputResponseHandler aHandler)
		{
			asciiOutputHandler = aHandler;
		}
		
		public void SetAcquireHandler(ref AcquireResponseHandler aHandler)
		{
			acquireHandler = aHandler;
		}

		public void SetReleaseHandler(ref ReleaseResponseHandler rHandler)
		{
			releaseHandler = rHandler;
		}
		
		/// <summary>
		/// First discovery step: radioResolved takes the resolve result, starts an A-record query,
		/// and radioQueryAnswered finishes with ipaddr.
		/// </summary>
		public void startResolve()
		{
		    rcresolver = rcservice.Resolve(DNSSDFlags.None, InterfaceIndex, Name, Type,
                Domain, rceventManager);
		}

		/// <summary>
		/// Stops the resolver after the first answer, then appends each TXT entry with a non-empty
		/// key as "key=value;\n" to TxtRecord; a null value gives "key=;\n". Entries add to what
		/// TxtRecord already holds, so a second resolve appends again.
		/// </summary>
		private	void radioResolved(DNSSDService sref, DNSSDFlags flags, uint ifIndex,
			String fullName, String hostName, ushort port, TXTRecord txtRecord)
		{
		    rcresolver.Stop();
			HostName = hostName;
			Port = port;
			if (txtRecord != null)
			{
				for (uint i = 0 ; i < txtRecord.GetCount() ; i++)
				{
					string key = txtRecord.GetKeyAtIndex(i);
					byte[] val = (byte[]) txtRecord.GetValueAtIndex(i);
					if (key.Length > 0)
					{
						string temp = "";
						if (val != null)
						{
							temp = Encoding.ASCII.GetString(val, 0, val.Length);
						}
						TxtRecord = TxtRecord + key + "=" + temp + ";\n";
					}
				}
			}
			
			try
			{
			    // A-record query for the resolved host on the same interface; if starting it
			    // throws, the error is only printed, so ipaddr stays unset and mFHandler is not
			    // called.
			    rcquerier = rcservice.QueryRecord(DNSSDFlags.None, InterfaceIndex,
                    HostName, DNSSDRRType.kDNSSDType_A, DNSSDRRClass.kDNSSDClass_IN, rceventManager);
			}
			catch
			{
			    Console.WriteLine("Something went wrong starting query for discovered radio.");
			}
		}
		
		/// <summary>
		/// The A record is four address bytes; read as UInt32 in host byte order and passed to
		/// IPAddress(long), they keep their wire order on a little-endian machine, so bytes
		/// {10,0,0,5} give 10.0.0.5.
		/// </summary>
		private void radioQueryAnswered(DNSSDService service, DNSSDFlags flags, uint ifIndex,
			String fullName, DNSSDRRType rrtype, DNSSDRRClass rrclass, object rdata, uint ttl)
		{
		    rcquerier.Stop();
		    IPAddress v4Address = new IPAddress((long)BitConverter.ToUInt32((byte[])rdata, 0));
			ipaddr = v4Address;
			if (mFHandler != null)
			    mFHandler(this);
		}
		
		private	void radioOperationFailed(DNSSDService sref, DNSSDError error)
		{
		}
		
		public bool isSessionStarted()
		{
			return(sessionStarted);
		}
		
		/// <summary>
		/// Needs ipaddr, Port and sessionHandler set; the handler is called with no null check. The
		/// method blocks the caller: up to 6500 ms for the connect, then until the first receive is
		/// posted, then up to 6500 ms for the session reply, and reports the outcome through
		/// sessionHandler.
		/// </summary>
		public void StartRadioClientSession()
		{
			if (false == sessionStarted)
			{
			    startradioclientsessionDone.Reset();
				try
				{
					// Establish the remote endpoint for the socket.
					IPEndPoint remoteEP = new IPEndPoint(ipaddr, Port);

					radioClientConnection = new Socket(
						AddressFamily.InterNetwork, SocketType.Stream,ProtocolType.Tcp);
					// enable debug socket option
					radioClientConnection.SetSocketOption(
			            SocketOptionLevel.Tcp, SocketOptionName.Debug, true);

					radioClientConnection.BeginConnect( remoteEP, 
						new AsyncCallback(StartRadioClientCallback), radioClientConnection);
						
						// StartRadioClientCallback sets this event only on success or a non-socket
						// exception, so a refused connect runs into this timeout and is reported
						// as SESSION_ERROR_CONN_FAILED.
						bool done = startradioclientsessionDone.WaitOne(
					RADIO_SESSION_STARTUP_TIMER_MS);
						startradioclientsessionDone.Reset();
					if (done)
					{
						if (true == radioClientConnection.Connected)
						{
							// Receiving must start before the session wait, since the session
							// start or deny frame only reaches sessionStartedEvent through the
							// receive chain.
							ReceiveRadioAsync(radioClientConnection);
						   	startradioclientreceiveDone.WaitOne();
						   	startradioclientreceiveDone.Reset();

					        // wait for session event
							done = sessionStartedEvent.WaitOne(
								RADIO_SESSION_STARTUP_TIMER_MS);
							sessionStartedEvent.Reset();
						   	if (done == true)
						   	{
						        // A reply that is neither start nor deny ends the wait without any
						        // handler call, and sessionStarted stays false.
						        if (sessionState == SESSION_START)
						        {
						            sessionStarted = true;
						            sessionHandler(Name, eSESSION.SESSION_OPEN);
						        }
						        else if (sessionState == SESSION_DENY)
						        {
						            sessionStarted = false;
						            sessionHandler(Name, eSESSION.SESSION_DENY);
						        }
						    }
							else
							{
								sessionHandler(Name, eSESSION.SESSION_ERROR_CONN_FAILED);
							}
						}
						else
						{
							sessionHandler(Name, eSESSION.SESSION_ERROR_CONN_FAILED);
						}
					}
					else
					{
						sessionHandler(Name, eSESSION.SESSION_ERROR_CONN_FAILED);
					}
				}
				catch (Exception)
				{
					sessionHandler(Name, eSESSION.SESSION_ERROR);
				}
			}
		}

        /// <summary>
        /// Sends the stop frame, waits with no timeout for SendCallback, then disconnects with
        /// reuse and waits with no timeout for StopRadioClientCallback, which sets its event on
        /// every path.
        /// </summary>
        private void sendStopSession()
        {
			// Session frame with MSG_ID_SESSION and SESSION_STOP in the id and subtype positions
			// that HandleSessionData reads.
			byte[] byteStopSessionRequest = new byte[6] 
				{0, 1, 0, 0, 0, 0};
			// Marks the session stopped, so the radio closing the connection is no lost connection.
			sessionState = SESSION_STOP;
			try
			{
	        	Send(radioClientConnection, ref byteStopSessionRequest);
	            sendDone.WaitOne();
				sendDone.Reset();
			}
			catch (Exception)
			{
				// If the send throws, the socket is closed and the disconnect step is skipped.
				if (radioClientConnection.Connected == true)
					radioClientConnection.Close();	// throws exception when sending the end session message.
				
				sendDone.Reset();
				return;
			}
	        
	        // disconnect in a non-blocking way
	        radioClientConnection.BeginDisconnect(true, 
				new AsyncCallback(StopRadioClientCallback), radioClientConnection);
	        // wait for connection to close
	        stopradioclientsessionDone.WaitOne();
	        stopradioclientsessionDone.Reset();	
        }
        
		/// <summary>
		/// Works only on an open session; SESSION_CLOSED is reported after the stop frame and
		/// disconnect finish, and sessionStarted is cleared even when stopping threw.
		/// </summary>
		public void StopRadioClientSession()
		{
			if (true == sessionStarted)
			{
				// Clearing the send event first keeps a signal from an earlier send from
				// ending the wait in sendStopSession too early.
				sendDone.Reset();
				try
				{
	        		sendStopSession();
					sessionHandler(Name, eSESSION.SESSION_CLOSED);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
					if (radioClientConnection.Connected == true)
					    radioClientConnection.Close();	// throws exception when sending the end session message.
				}
				sessionStarted = false;
			}
		}
		
		/// <summary>
		/// Ends the connect started by the two connect paths; a SocketException is only logged and
		/// leaves the event unset so the waiting caller times out.
		/// </summary>
		private void StartRadioClientCallback(IAsyncResult ar)
		{
			try
			{
				Socket client = (Socket)ar.AsyncState;
				client.EndConnect(ar);
				startradioclientsessionDone.Set();
			}
			catch (SocketException ex)
			{
			    Log.Message(string.Format("StartRadioClientCallback caught a SocketException - {0}, errCode = {1}",
			        ex.Message, ex.ErrorCode), Log.EventType.WARNING, 107, true);
			}
			catch (Exception ex)
			{
			    Log.Message(string.Format("StartRadioClientCallback caught an Exception - {0}",
			        ex.Message), Log.EventType.WARNING, 106, true);
			    Log.Message(string.Format("StartRadioClientCallback catch Stack Trace:{0}{1}",
			        Environment.NewLine, Environment.StackTrace), Log.EventType.WARNING, 106, true);
			    Console.WriteLine(ex.ToString());
			    
			    startradioclientsessionDone.Set();
			}
		}

		/// <summary>
		/// Every path sets stopradioclientsessionDone, because sendStopSession waits on it with no
		/// timeout.
		/// </summary>
		private void StopRadioClientCallback(IAsyncResult ar)
		{
			Socket client = null;
			try
			{
				client = (Socket)ar.AsyncState;
				client.EndDisconnect(ar);
		       	stopradioclientsessionDone.Set();
			}
			catch (SocketException e)
			{
			    Log.Message(string.Format("StopRadioClientCallback caught a SocketException - {0}, errCode = {1}",
			        e.Message, e.ErrorCode), Log.EventType.WARNING, 104, true);
			    stopradioclientsessionDone.Set();
			}
			catch (Exception ex)
			{
			    Log.Message(string.Format("StopRadioClientCallback caught an Exception - {0}",
			        ex.Message), Log.EventType.WARNING, 105, true);
			    Log.Message(string.Format("StopRadioClientCallback catch Stack Trace:{0}{1}",
			        Environment.NewLine, Environment.StackTrace), Log.EventType.WARNING, 105, true);
			    
			    Console.WriteLine(ex.ToString());
                if (client.Connected == true)
					    client.Close();	// continue on even though disconnect has failed.
				stopradioclientsessionDone.Set();
			}
		}
		
		/// <summary>
		/// With a session open, it sends a radio info request, waits up to 500 ms for the send and
		/// returns true; the answer arrives later as a 0xFFFE or 0xFEFE frame. Without a session,
		/// it connects, waits up to 5000 ms for the session reply, whose payload HandleSessionData
		/// already passes to getRadioInfoHandler, and then stops the session.
		/// </summary>
		public bool GetRadioInfo()
		{
			if (true == sessionStarted)
			{
				try
				{
					netxgr.test_xgr_getradioinfo(1);
					SendTxData(radioClientConnection, netxgr.GetTxMsg(), (int)netxgr.GetTxMsgLength());
					sendDone.WaitOne(500);
					
					return(true);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
				}
			}
			else
			{
				// Connect to Radio first.
				sessionStartedEvent.Reset();
				startradioclientsessionDone.Reset();
				try
				{
					// Establish the remote endpoint for the socket.
					IPEndPoint remoteEP = new IPEndPoint(ipaddr, Port);

					radioClientConnection = new Socket(
						AddressFamily.InterNetwork, SocketType.Stream,ProtocolType.Tcp);
					// enable debug socket option
					radioClientConnection.SetSocketOption(
			            SocketOptionLevel.Tcp, SocketOptionName.Debug, true);

					radioClientConnection.BeginConnect( remoteEP, 
						new AsyncCallback(StartRadioClientCallback), radioClientConnection);
					bool done = startradioclientsessionDone.WaitOne(
					RADIO_INFO_STARTUP_TIMER_MS);
					startradioclientsessionDone.Reset();
					if (true==done)
					{
						if (true == radioClientConnection.Connected)
						{
							ReceiveRadioAsync(radioClientConnection);
						   	startradioclientreceiveDone.WaitOne();
						   	startradioclientreceiveDone.Reset();

					        // wait for session event
							done = sessionStartedEvent.WaitOne(RADIO_INFO_STARTUP_TIMER_MS);
							sessionStartedEvent.Reset();
							// With sessionStarted false, the radio closing this temporary
							// connection is not reported as SESSION_ERROR_LOST_CONN by the receive
							// path.
							sessionStarted = false;	// rig to send stop session request
						   	if (true == done)
						   	{
								// A deny also returns true; its payload has already gone to
								// getRadioInfoHandler, and no stop frame is sent for it.
								if (sessionState == SESSION_START)
								{
									// we received a session begin
									// therefore send a stop
									try
									{
										sendStopSession();
									}
									catch
									{
										sendDone.Reset();
										stopradioclientsessionDone.Reset();
										if (radioClientConnection.Connected == true)
										    radioClientConnection.Close();
									}
								}
							}
							else
							{
								sessionHandler(Name, eSESSION.SESSION_ERROR_CONN_FAILED);
								return (false);
							}
							return(true);
						}
						else
						{
							sessionHandler(Name, eSESSION.SESSION_ERROR_CONN_FAILED);
							return(false);
						}
					}
					else
					{
						sessionHandler(Name, eSESSION.SESSION_ERROR_CONN_FAILED);
						return(false);
					}
				}
				catch (Exception e)
				{
					sessionHandler(Name, eSESSION.SESSION_ERROR);
					Console.WriteLine(e.ToString());
				}
			}
			return(false);
		}
		
		/// <summary>
		/// True means only that the send was started; SendTxData drops a SocketException from
		/// BeginSend, and the radio's answer comes back as 0xFF00 or 0xFE00 through acquireHandler.
		/// </summary>
		public bool Acquire()
		{
			if (true == sessionStarted)
			{
				try
				{
					netxgr.test_xgr_acquire(1);
					
					SendTxData(radioClientConnection, netxgr.GetTxMsg(), (int)netxgr.GetTxMsgLength());
					
					return (true);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
				}
			}
			return(false);
		}

		/// <summary>
		/// The answer comes back as 0xFF0F or 0xFE0F through releaseHandler.
		/// </summary>
		public bool Release()
		{
			if (true == sessionStarted)
			{
				try
				{
					netxgr.tx_xgr_msg(240, 0);
					SendTxData(radioClientConnection, netxgr.GetTxMsg(), (int)netxgr.GetTxMsgLength());
					
					return (true);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
				}
			}
			return(false);
		}
		
		/// <summary>
		/// The command's own answer arrives as 0xFF0E or 0xFE0E; output lines from the radio arrive
		/// as 0xA001 frames that processAndSendBackOutput splits for asciiOutputHandler.
		/// </summary>
		public bool SendAsciiCommand(ref string command)
		{
			if (true == sessionStarted)
			{
				try
				{
					netxgr.test_xgr_ascii(ref command);
					SendTxData(radioClientConnection, netxgr.GetTxMsg(), (int)netxgr.GetTxMsgLength());
					
					return (true);
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
				}
			}
			return(false);
		}
		
		/// <summary>
		/// The list arrives as a 0xFF0D frame parsed by processAndSendBackFiles, or as 0xFE0D
		/// carrying an error code.
		/// </summary>
		public bool GetFileList()
		{
			if (true == sessionStarted)
			{
			    try
			    {
			        netxgr.test_xgr_getfilelist();
			        SendTxData(radioClientConnection, netxgr.GetTxMsg(), (int)netxgr.GetTxMsgLength());
			        
			        return(true);
			    }
			    catch (Exception e)
			    {
			        Console.WriteLine(e.ToString());
			    }
			}
			return (false);
		}

		/// <summary>
		/// Runs SendFileAsync on the thread pool and returns once it is queued; SendFileEndCallback
		/// reports completion or failure when the worker ends.
		/// </summary>
		public bool SendFile(string fullPathToFileToSend)
		{
		    if (true == sessionStarted)
		    {
                try
                {
		            AsyncMethodCaller caller = new AsyncMethodCaller(SendFileAsync);
                    caller.BeginInvoke(radioClientConnection, fullPathToFileToSend,
                        new AsyncCallback(SendFileEndCallback), "The call executed on thread {0}, with return value \"{1}\".");
                    
                    return(true);
                }
                catch(Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
			return(false);
		}
		
		/// <summary>
		/// Reports SENDFILE_STARTED at once, with sendFileseqID in the percent slot, then uploads
		/// over FTP on the thread pool; SendInstallAllCommand runs when the upload ends.
		/// </summary>
		public bool InstallFile(string fullPathToFileToSend)
		{
		    if (true == sessionStarted)
		    {
                try
                {
                    Console.WriteLine("Starting send of file {0}\n", fullPathToFileToSend);
                    if (sendFileHandler != null)
                    {
                        sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_STARTED, sendFileseqID, null);
                    }
                    AsyncMethodCaller caller = new AsyncMethodCaller(FTPSender);
                    caller.BeginInvoke(radioClientConnection, fullPathToFileToSend,
                        new AsyncCallback(SendInstallAllCommand), "The call executed on thread {0}, with return value \"{1}\".");
                    
                    return(true);
                }
                catch(Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
			return(false);
		}
		
        /// <summary>
        /// Stores the file under its last backslash-separated name at the radio's FTP root, in
        /// 2048-byte blocks, and reports progress after each block. For a 5000-byte file the blocks
        /// end at 2048, 4096 and 5000 bytes, giving 40.96, 81.92 and 100 percent. Exceptions are
        /// rethrown so EndSendCall sees them.
        /// </summary>
        private void FTPSender(Socket client, string fileName)
        {
            // open up a FTP connection
            // send the firmware
            // close FTP connection
	        if (sendFileHandler != null)
	        {
	            sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_PERCENT, 0.0F, null);
	        }
            Console.WriteLine("ipaddr.ToString() {0}", ipaddr.ToString());
            string[] fParse = fileName.Split('\\');
            string sFullfile = fParse[fParse.Length-1];
	        FtpWebRequest rcRequest = (FtpWebRequest)FtpWebRequest.Create("ftp://" +
                ipaddr.ToString() + "/" + sFullfile);
	        rcRequest.Method = "STOR";
	        rcRequest.UseBinary = true;
	        rcRequest.UsePassive = true;
	        rcRequest.KeepAlive = true;
	        rcRequest.Credentials = new NetworkCredential("FTP_USER", "FTP_PASSWORD");
	        // A failure to open the request stream or the local file happens before the try and
	        // still reaches EndInvoke as an exception.
	        Stream rcStream = rcRequest.GetRequestStream();
	        FileStream fileStream = new FileStream(fileName, FileMode.Open);
	        byte[] bytes = new byte[2048];
	        int readBytes = fileStream.Read(bytes, 0, 2048);
	        int amountRead = 0;    // hack to calculate percentages
            try
            {
	            while (readBytes != 0)
	            {
	                rcStream.Write(bytes, 0, readBytes);
					if (sendFileHandler != null)
					{
		                amountRead += readBytes;    // hack to calculate percentages
		                float percent = (((float)amountRead / fileStream.Length) * 100);
        				sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_PERCENT, (float)percent, null);
					}
                    readBytes = fileStream.Read(bytes, 0, 2048);
	            }
            }
            catch(Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
            finally
            {
	            fileStream.Close();
	            rcStream.Close();
            }
        }

		/// <summary>
		/// Completion and the "install all" command go out only when FTPSender ended without an
		/// exception; a failed upload is reported as SENDFILE_ERROR and nothing is installed.
		/// </summary>
		public void SendInstallAllCommand(IAsyncResult ar)
		{
			if (!EndSendCall(ar))
			{
				return;
			}
	        if (sendFileHandler != null)
			{
				sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_COMPLETED, 100, null);
			}
			string cmd = "install all";
			// Goes through SendAsciiCommand, so it is sent only while sessionStarted is true and
			// its answer arrives through the ascii handlers.
			SendAsciiCommand(ref cmd);
		}
		
	    private void SendFileEndCallback(IAsyncResult ar)
	    {
	        // An upload that ended on the radio's error reply has reported SENDFILE_ERROR already.
	        if (EndSendCall(ar) && sendFileHandler != null && sendFileStarted != eSENDFILESTATUS.SENDFILE_ERROR)
			{
				sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_COMPLETED, 100, null);
			}
	    }

		/// <summary>
		/// Ends an upload started with BeginInvoke; an upload that threw is reported as
		/// SENDFILE_ERROR and false is returned.
		/// </summary>
		private bool EndSendCall(IAsyncResult ar)
		{
			// Casting to AsyncMethodCaller works for both SendFileAsync and FTPSender, since both
			// were started through that delegate type; EndInvoke rethrows whatever the worker
			// threw.
			AsyncResult result = (AsyncResult)ar;
			AsyncMethodCaller caller = (AsyncMethodCaller)result.AsyncDelegate;
			try
			{
				caller.EndInvoke(ar);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				if (sendFileHandler != null)
				{
					sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_ERROR, 0, new byte[0]);
				}
				return false;
			}
			return true;
		}
	    
		/// <summary>
		/// The destination is the folder string and file name joined as they are, so the folder
		/// must end with a separator, as in "C:\\out\\" plus "log.txt". getFileDataRsp is reset
		/// first so a stale reply cannot release the worker's first wait.
		/// </summary>
		public bool GetFile(string filetoGet, string fullpathtooutputdestfolder)
		{
		    if (true == sessionStarted)
		    {
		        try
		        {
                    getFileDataRsp.Reset();
		            Console.WriteLine("GetFile {0} \n", fullpathtooutputdestfolder+filetoGet);
		            AsyncGetFileCaller caller = new AsyncGetFileCaller(GetFileAsync);
		            caller.BeginInvoke(radioClientConnection, filetoGet,
		                fullpathtooutputdestfolder+filetoGet, new AsyncCallback(GetFileEndCallback),
                        "The call executed on thread {0}, with return value \"{1}\".");
                   
                    return(true);
		        }
				catch(Exception e)
				{
				    Console.WriteLine(e.ToString());
				}
		    }
			return(false);
		}

		/// <summary>
		/// Sends the first request with sequence 1 and waits, with no timeout, for the radio's
		/// reply, whose payload gives the file size. It then asks for sequence last+1 after each
		/// reply and writes each data payload until the size is used up or an error reply arrives.
		/// For a 100000-byte file, replies of 64000 and 36000 bytes take the count to 36000 and
		/// then 0, which ends the loop.
		/// </summary>
		private void GetFileAsync(Socket client, string filetoGet, string destFile)
		{
		    byte[] getFileInitialMessage = netxgr.create_getfile_initial_packet(ref filetoGet, 1);
		    
		    SendTxData(client, getFileInitialMessage, getFileInitialMessage.Length);
	        sendDone.WaitOne();
	        sendDone.Reset();
	        
	        getFileDataRsp.WaitOne();   // sit here and wait for message.
		    getFileDataRsp.Reset();
		    // An error reply to the first request goes straight to getFileHandler with its
		    // payload, and GetFileEndCallback then leaves out GETFILE_COMPLETED.
		    if (currentGetPacket.getFileState != eGETFILESTATUS.GETFILE_ERROR)
		    {
                // process and extract first message
                int fileBytesToGet = processFirstMessageResponse(ref currentGetPacket);
                currentGetPacket.bytesReceived = 0;
                // FileMode.Create replaces any existing file at the destination.
                BinaryWriter writeFile = new BinaryWriter(File.Open(destFile, FileMode.Create));
                do
                {
                    // setup next incoming message
                    ushort currentSeqID = (ushort) (currentGetPacket.getGetFileSeqId()+1);
                    byte[] getFileNextMessage = netxgr.create_getfile_initial_packet(
                        ref filetoGet, currentSeqID);
                    SendTxData(client, getFileNextMessage, getFileNextMessage.Length);
                    
                    // wait for message to come in
                    getFileDataRsp.WaitOne();   // sit here and wait for message.
                    getFileDataRsp.Reset();
                    if (currentGetPacket.getFileState == eGETFILESTATUS.GETFILE_ERROR)
                    {
                        // problem time to bail
                        if (getFileHandler != null)
                            getFileHandler(Name, currentGetPacket.getFileState, 0.0F,
                                currentGetPacket.payload);
                    }
                    else
                    {
                        fileBytesToGet -= processGetFileResponse(ref currentGetPacket, ref writeFile);
                    }
                } while ((currentGetPacket.getFileState != eGETFILESTATUS.GETFILE_ERROR) &&
                    (fileBytesToGet > 0));
                    
                // we should be done either way now close the file
                writeFile.Close();
            }
            else
            {
                if (getFileHandler != null)
                {
                    getFileHandler(Name, currentGetPacket.getFileState, 0.0F,
                        currentGetPacket.payload);
                }   
            }
		}
		
	    /// <summary>
	    /// A worker exception is reported as GETFILE_ERROR with an empty payload; otherwise
	    /// GETFILE_COMPLETED follows unless the last reply was an error.
	    /// </summary>
	    private void GetFileEndCallback(IAsyncResult ar)
	    {
	        AsyncResult result = (AsyncResult)ar;
	        AsyncGetFileCaller caller = (AsyncGetFileCaller)result.AsyncDelegate;
	        try
	        {
	            caller.EndInvoke(ar);
	        }
	        catch (Exception e)
	        {
	            Console.WriteLine(e.ToString());
	            if (getFileHandler != null)
	            {
	                getFileHandler(Name, eGETFILESTATUS.GETFILE_ERROR, 0.0F, new byte[0]);
	            }
	            return;
	        }
	        // A download that ended on the radio's error reply has reported GETFILE_ERROR already.
	        if (getFileHandler != null && currentGetPacket.getFileState != eGETFILESTATUS.GETFILE_ERROR)
			{
				getFileHandler(Name, eGETFILESTATUS.GETFILE_COMPLETED, 100.0F, null);
			}
	    }

		/// <summary>
		/// Starts the receive chain with a fresh buffer state at offset 0, then signals the connect
		/// path that it may wait for the session reply.
		/// </summary>
		private void ReceiveRadioAsync(Socket client)
		{
			try
			{
				ConnStateObject state = new ConnStateObject();
				state.workSocket = client;
				client.BeginReceive(state.payload, 0, 
				ConnStateObject.BufferSize, 0,
				new AsyncCallback(ReceiveAsyncCallback), state);
				startradioclientreceiveDone.Set();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Parses frames from the front of state.payload, since parsed bytes are always moved down
		/// to index 0, and stops at an incomplete or unknown frame. Session frames are handled here
		/// before the next frame is read; application frames go to the thread pool. A session stop,
		/// a zero-byte read, a lost connection or an exception ends the chain, because no new
		/// receive is posted then.
		/// </summary>
		private void ReceiveAsyncCallback(IAsyncResult ar)
		{
			try
			{
				// Retrieve the state object and the client socket 
				// from the asynchronous state object.
				ConnStateObject state = (ConnStateObject)ar.AsyncState;
				
				// If we are still connected
				Socket client = state.workSocket;
				if(client.Connected == true) {
				    
				  // Read data from the remote device.
					int bytesRead = client.EndReceive(ar);
					readCounter++;
			  		ushort current_byte_index = 0;
					bool endSession = false;
		            if (bytesRead > 0)
		            {
					    state.offsetToReadInMoreData += bytesRead;
					    bool loopIsProcessed = true;
					    while(state.offsetToReadInMoreData > 0 && loopIsProcessed == true) {
					        if (state.payload[current_byte_index] == MSG_CNTRL_APPLICATION)
					        {
					            // Extract the header and payload
						        ushort payloadLength = 0;
						        byte[] headerData = null;
						        
						        // The 12-byte header is copied from bytes 5 to 16 before the
						        // length check, so with fewer than 17 bytes buffered it may hold
						        // old bytes; the first condition below keeps them from being used.
						        headerData = GetXGRHeader(
                                    ref state.payload, 
                                    (ushort) (current_byte_index + MAX_CNTRL_SERVER_HEADER_SIZE), 
                                    12);
						        // Header bytes 6 and 7 hold the little-endian payload length.
						        payloadLength = GetXGRPayloadLength(ref headerData);
						        // If the full header + payload, with its pad byte and checksum, is in
						        // state.payload then process it.  If it is not, do nothing, and
						        // requests that even more data be read in.
						        
						        if ((state.offsetToReadInMoreData >= MAX_CNTRL_SERVER_HEADER_SIZE + 12) &&
						            ((MAX_CNTRL_SERVER_HEADER_SIZE + 12 + payloadLength + payloadLength%2 + ((payloadLength > 0) ? 2 : 0)) <= state.offsetToReadInMoreData)) {
						            // For a payload of 3 bytes, the check above needs 5+12+3+1+2 =
						            // 23 bytes buffered; messageSize becomes 20, then 22 with the
						            // checksum, and 23 after the pad step, so 23 bytes are
						            // consumed.
						            int messageSize = MAX_CNTRL_SERVER_HEADER_SIZE + 12 + payloadLength;
						            if (payloadLength > 0) {
						                // grab the 2 byte checksum at the end
						                messageSize += 2;
						            }
	                                // The copy is taken before the pad step adds its byte;
	                                // ProcessIncomingMessage reads only the header and payload
	                                // from it.
	                                byte[] nextMessage = GetXGRMessage(ref state.payload, 0, messageSize);
	                                
							        if (payloadLength%2 == 1)	// 2-byte align
							        {
							            messageSize++;
		                            }
		                            
		                            // The size check above already waits for the pad byte; this
		                            // only keeps the unconsumed count from going negative.
		                            if (messageSize > state.offsetToReadInMoreData)
		                            {
		                                messageSize = state.offsetToReadInMoreData;
		                            }
		                            
		                            if (state.offsetToReadInMoreData - messageSize > 0)
		                            {
		                                // Copy remaining data to beginning of buffer
		                                FixRemainingPayloadData(
		                                    ref state.payload, messageSize,
		                                    state.offsetToReadInMoreData - messageSize);
		                            }
					                
					                state.offsetToReadInMoreData -= messageSize;
					                
		                            new AsyncMessageHandler(ProcessIncomingMessage).BeginInvoke(nextMessage,
		                                new AsyncCallback(ProcessMessageCallback),
		                                "The call executed on thread {0}, with return value \"{1}\".");
								} else {
								    loopIsProcessed = false;
								}
					            
					        }
					        else if (state.payload[current_byte_index] == MSG_CNTRL_SERVER)
					        {
					            // Server commands
					            // header = 5 bytes
					            int headerSize = MAX_CNTRL_SERVER_HEADER_SIZE;
					            // Bytes 1 and 2 of a server frame give its payload size
					            // little-endian; a heartbeat with size 1 is 5+1 = 6 bytes long.
					            ushort payloadSize = (ushort) ((state.payload[2] << 8) | (state.payload[1]));
					            headerSize += payloadSize;
					            if ((state.offsetToReadInMoreData >= MAX_CNTRL_SERVER_HEADER_SIZE) &&
					                (headerSize <= state.offsetToReadInMoreData)) {
					                byte[] sessionMessage = GetXGRMessage(ref state.payload, 0, headerSize);
					                // Handled synchronously so sessionState and
					                // sessionStartedEvent are up to date before the next frame; a
					                // true result ends the chain after this batch.
					                endSession = ProcessSessionMessage(sessionMessage);
					                if (state.offsetToReadInMoreData - headerSize > 0)
					                {
					                    // Copy remaining data to beginning of buffer
					                    FixRemainingPayloadData(
					                        ref state.payload, headerSize,
					                        state.offsetToReadInMoreData - headerSize);
					                }
					                state.offsetToReadInMoreData -= headerSize;
					            } else {
					                loopIsProcessed = false;
					            }
					        } else {
					            // we don't know what this is, so stop processing
					            loopIsProcessed = false;
					        }
					    }
					}
					else
					{
					    // Zero bytes: the radio closed the connection. Unless the session was
					    // being stopped, that is reported as a lost connection.
					    endSession = true;
					    if (sessionStarted && (sessionState != SESSION_STOP) && (sessionHandler != null))
					        sessionHandler(Name, eSESSION.SESSION_ERROR_LOST_CONN);
					}
					// After a session stop, a closed connection, or once the socket is no longer
					// connected, no further receive is posted and the receive chain ends for this
					// socket.
					if ((endSession == false) && (client.Connected == true)) {
					    // more data in state.payload offset to read
						int offsetToReadInMoreData = 0;
						// The next receive writes up to BufferSize bytes at the offset, so the
						// offset may be at most 640190 - 64019 = 576171; beyond that the buffered
						// bytes are dropped and reading restarts at 0.
						if (state.offsetToReadInMoreData < 0 ||
						    state.offsetToReadInMoreData > state.payload.Length - ConnStateObject.BufferSize) {
						    offsetToReadInMoreData = 0;
						    state.offsetToReadInMoreData = 0;
						} else {
						    offsetToReadInMoreData = state.offsetToReadInMoreData;
						}

					    // Get the rest of the data.
					    client.BeginReceive(state.payload,
					        offsetToReadInMoreData,
					        ConnStateObject.BufferSize, 0,
					        new AsyncCallback(ReceiveAsyncCallback), state);
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}
		
		
		/// <summary>
		/// Frames shorter than 6 bytes are ignored. A heartbeat request is answered with
		/// HEARTBEAT_RSP before SESSION_HB_REQ is reported. True is returned only for a session
		/// stop, which tells the receive chain to end.
		/// </summary>
		private bool HandleSessionData(byte[] incomingSessionData)
		{
			bool retVal = false;
			byte[] sessionPayload = null;
			int sessionPayloadSize = 0;
			if (incomingSessionData.Length < 6)
			{
				return (retVal);
			}
			ushort type = (ushort) ((incomingSessionData[4] << 8)
                + incomingSessionData[3]);
			if (type == MSG_ID_HEARTBEAT)
			{
				if (incomingSessionData[5] == HEARTBEAT_REQ)
				{
					// we are getting a heartbeat req, 
					// send back to the radio, so must also log it
					SendSessionHeartBeat(radioClientConnection, HEARTBEAT_RSP);
				        
					if (sessionHandler != null)
                    {
                        sessionHandler(Name, eSESSION.SESSION_HB_REQ);
                    }
				}
			}
			else if (type == MSG_ID_SESSION)
			{
				if (incomingSessionData[5] == SESSION_START)
				{							
					// The session payload starts at byte 8, so a 20-byte frame gives a 12-byte
					// payload and an 8-byte frame gives an empty one.
					sessionPayloadSize = Math.Max(incomingSessionData.Length-8, 0);	// whiteboard size
					sessionPayload = (sessionPayloadSize > 0) ?
						GetSessionPayload(ref incomingSessionData, 8, sessionPayloadSize) : new byte[0];
					sessionState = SESSION_START;
					// The event is set before the handler call, so a start method waiting on it
					// can go on while the handler is still running.
					sessionStartedEvent.Set();
					if (getRadioInfoHandler != null)
					{
						getRadioInfoHandler(Name, MSG_ID_SESSION, sessionPayload, this);
					}
				}
				else if (incomingSessionData[5] == SESSION_DENY)
				{
					
					sessionPayloadSize = Math.Max(incomingSessionData.Length-8, 0);	// response message
					sessionPayload = (sessionPayloadSize > 0) ?
						GetSessionPayload(ref incomingSessionData, 8, sessionPayloadSize) : new byte[0];
					sessionState = SESSION_DENY;
					sessionStartedEvent.Set();
					if (getRadioInfoHandler != null)
					{
                        Log.Message(string.Format("SESSION_DENY: Sending sessionData to RPM2{0}{0}sessionData:{0}{2}{0}{0}Stack Trace:{0}{1}",
                            Environment.NewLine, Environment.StackTrace, Encoding.ASCII.GetString(sessionPayload)), Log.EventType.WARNING, 101, true);
						getRadioInfoHandler(Name, MSG_ID_SESSION, sessionPayload, this);
					}
				}
				else if (incomingSessionData[5] == SESSION_STOP)
				{
					retVal = true;	// tell the receive loop to stop
					sessionState = SESSION_STOP;
					
					// don't send any events here if we already sent a client stop
				}
			}
			return (retVal);
		}

		/// <summary>
		/// The message type is header bytes 2 and 3 and the sequence ID is header bytes 8 and 9,
		/// both little-endian; error codes come from getErrorCode on the payload.
		/// </summary>
		private void HandleApplicationData(
            byte[] incomingHdrData, byte[] incomingPayloadData, ushort payloadSize)
		{
		    if (incomingHdrData != null)
   		    {
				ushort msgType = (ushort)((incomingHdrData[3] << 8) |
					incomingHdrData[2]);
				response = incomingPayloadData.ToString();
				switch (msgType) 
				{
					case 0xFF00:	// acquire response
						if (acquireHandler != null)
						{
							acquireHandler(Name, 0, 0);
						}
						break;
					case 0xFE00:	// acquire error
						if (acquireHandler != null)
						{
							acquireHandler(Name, getErrorCode(ref incomingPayloadData),
								getErrorCode(ref incomingPayloadData));
						}
						break;
					case 0xFF0F:	// release response
						if (releaseHandler != null)
						{
							releaseHandler(Name, 0, 0);
						}
						break;
					case 0xFE0F:	// release error
						if (releaseHandler != null)
						{
							releaseHandler(Name, getErrorCode(ref incomingPayloadData),
								getErrorCode(ref incomingPayloadData));
						}
						break;
					case 0xFFFE:	// radio info response
						if (getRadioInfoHandler != null)
						{
							getRadioInfoHandler(Name, 0, incomingPayloadData, this);
						}
						break;
					case 0xFEFE:	// radio info error
						if (getRadioInfoHandler != null)
						{
						    // switch bytes
						    if (incomingPayloadData.Length >= 2)
						    {
						        byte tmp = incomingPayloadData[0];
						        incomingPayloadData[0] = incomingPayloadData[1];
						        incomingPayloadData[1] = tmp;
						    }
			                if (getRadioInfoHandler != null)
			                    getRadioInfoHandler(Name, getErrorCode(ref incomingPayloadData),
				                    incomingPayloadData, this);
						}
						break;
					case 0xFF0E:	// ascii response
						if (asciiOutputHandler != null)
						{
							asciiOutputHandler(Name, 0, null);
						}
						break;
					case 0xFE0E:	// ascii error
						if (asciiOutputHandler != null)
						{
							asciiOutputHandler(Name, getErrorCode(ref incomingPayloadData),
								incomingPayloadData);
						}
						break;
					case 0xA001:	// ascii output request
							processAndSendBackOutput(ref incomingPayloadData, payloadSize);
						break;
					case 0xFF0C:	// send file response
					    // Also arrives after each upload chunk, so every reply sets the next
					    // chunk's sequence ID, returns the state to STARTED and releases
					    // SendFileAsync's wait.
					    sendFileseqID = (ushort)((incomingHdrData[9] << 8) |
					        incomingHdrData[8]);
                        sendFileseqID++;
						sendFileStarted = eSENDFILESTATUS.SENDFILE_STARTED;
						startradioclientsendfileDone.Set();
						break;
					case 0xFE0C:	// send file error
						// switch bytes
						if (incomingPayloadData.Length >= 2)
						{
						    byte tmp = incomingPayloadData[0];
						    incomingPayloadData[0] = incomingPayloadData[1];
						    incomingPayloadData[1] = tmp;
						}
						
						// The state is set before the event so SendFileAsync sees the error as
						// soon as its wait ends and leaves the chunk loop.
						sendFileStarted = eSENDFILESTATUS.SENDFILE_ERROR;
						startradioclientsendfileDone.Set();
						if (sendFileHandler != null)
						{
							sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_ERROR, 0,
								incomingPayloadData);
						}
						break;
					case 0xFF0D:	// file list response
						processAndSendBackFiles(ref incomingPayloadData, payloadSize);
						break;
					case 0xFE0D:	// file list error
						if (getFileListHandler != null)
						{
							getFileListHandler(Name, getErrorCode(ref incomingPayloadData), null);
						}
				        break;
                    case 0xFF0B:	// get file response
                        // Header and payload are copied out before the event is set, so
                        // GetFileAsync reads complete data; a reply with payload length 0 leaves
                        // the earlier payload array in place.
                        currentGetPacket.getFileseqID =
                            (ushort) ((incomingHdrData[9] << 8) | incomingHdrData[8]);
                        currentGetPacket.getFileState = eGETFILESTATUS.GETFILE_STARTED;
                        currentGetPacket.payloadLength = payloadSize;
                        Console.WriteLine("XGREM_MSGTYPE_GETFILE_RSP currentGetPacket.getFileseqID : {0}",
                            currentGetPacket.getFileseqID);
                            
                        currentGetPacket.header = GetXGRHeader(ref incomingHdrData, 0, 12);
                        if (currentGetPacket.payloadLength > 0)
                        {
                            currentGetPacket.payload = GetXGRPayload(ref incomingPayloadData, 0,
                                currentGetPacket.payloadLength);
                        }
                        getFileDataRsp.Set();
                        break;
                    case 0xFE0B:	// get file error
                        currentGetPacket.getFileseqID =
                            (ushort) ((incomingHdrData[9] << 8) | incomingHdrData[8]);
                        currentGetPacket.getFileState = eGETFILESTATUS.GETFILE_ERROR;
                        currentGetPacket.payloadLength = payloadSize;
                        Console.WriteLine("XGREM_MSGTYPE_GETFILE_ERR currentGetPacket.getFileseqID : {0}",
                            currentGetPacket.getFileseqID);
                            
                        currentGetPacket.header = GetXGRHeader(ref incomingHdrData, 0, 12);
                        if (currentGetPacket.payloadLength > 0)
                        {
                            currentGetPacket.payload = GetXGRPayload(ref incomingPayloadData, 0,
                                currentGetPacket.payloadLength);
                        }
                        getFileDataRsp.Set();
                        break;
				}
		    }
		}

        /// <summary>
        /// The first reply's payload is a status byte, a name-length byte, the name, one skipped
        /// byte, then a four-byte size read in host byte order; with an 8-byte name the size sits
        /// at offset 2+8+1 = 11. A short header or payload returns 0.
        /// </summary>
        private int processFirstMessageResponse(ref getFilePacket currentGetData)
        {
            int amountOfBytesToRead = 0;
            int offset = 0;
            if (currentGetData.header == null || currentGetData.header.Length < 12 ||
                currentGetData.payload == null || currentGetData.payload.Length < 2)
            {
                return(0);
            }
            currentGetData.getFileseqID =
                (ushort) ((currentGetData.header[9] << 8) | currentGetData.header[8]);
            
            byte status = currentGetData.payload[offset];
            offset++;
            int fileStringLen = currentGetData.payload[offset];
            offset++;
            if (offset + fileStringLen + 1 + 4 > currentGetData.payload.Length)
            {
                return(0);
            }
            byte[] descriptor = GetFileNameData(currentGetData.payload, offset, fileStringLen);
            currentGetData.fileToGet = descriptor;
            offset += fileStringLen;
            
            offset++;   // skip a byte
            uint sizeOfFile = BitConverter.ToUInt32(currentGetData.payload, offset);
            currentGetData.fileSizeToGet = sizeOfFile;
            amountOfBytesToRead = (int)sizeOfFile;
            offset+=4;
            
            if (getFileHandler != null)
            {
                getFileHandler(Name, eGETFILESTATUS.GETFILE_PERCENT, 0.0F, null);
            }
            return(amountOfBytesToRead); // return the number of bytes to get
        }

        private int processGetFileResponse(ref getFilePacket currentGetData, ref BinaryWriter writeFile)
        {
            // The byte count and the write happen for every reply; only the progress needs the
            // handler. Progress example: 32000 of 128000 bytes gives 25.
            currentGetData.bytesReceived += (uint)currentGetData.payloadLength;
            // Writes at most the payload array's length, even if payloadLength is larger; the
            // caller subtracts the returned payloadLength from the bytes still to get.
            if (currentGetData.payloadLength > 0 && currentGetData.payload != null)
            {
                writeFile.Write(currentGetData.payload, 0,
                    Math.Min(currentGetData.payloadLength, currentGetData.payload.Length));
            }
            if (getFileHandler != null)
            {
                float percentComplete = 0.0F;
                if (currentGetData.fileSizeToGet > 0)
                {
                    percentComplete = ((float)currentGetData.bytesReceived / 
                        currentGetData.fileSizeToGet) * 100.0F;
                }
                getFileHandler(Name, eGETFILESTATUS.GETFILE_PERCENT, (float)percentComplete, null);
            }
            return(currentGetData.payloadLength);
        }
        
		/// <summary>
		/// An empty payload, or a one-byte payload of 0, is reported as a null list with code 0.
		/// Otherwise byte 0 is the entry count, and each entry is a length byte L, a name of L-5
		/// bytes, one skipped byte and a four-byte size. With L = 12 the name is 7 bytes and the
		/// entry takes 13 bytes. A truncated entry shrinks the array to the entries parsed so far.
		/// </summary>
		private void processAndSendBackFiles(ref byte[] incomingPayloadData,
			ushort payloadSize)
		{
			if ((incomingPayloadData == null) || (incomingPayloadData.Length == 0) ||
				((payloadSize == 1) && (incomingPayloadData[0] == 0)))
			{
				if (getFileListHandler != null)
				{
					getFileListHandler(Name, 0, null);
				}
			}
			else
			{
				int payloadOffset = 0;
				int size = incomingPayloadData[0];
				GetFileListItem[] parsedData = new GetFileListItem[size];
				payloadOffset++;
				// for each file
				for (int i=0 ; i<size ; i++)
				{
					if (payloadOffset >= incomingPayloadData.Length)
					{
						Array.Resize(ref parsedData, i);
						break;
					}
					int length = incomingPayloadData[payloadOffset] - 4 - 1;
					if ((length < 0) ||
						(payloadOffset + 1 + length + 1 + 4 > incomingPayloadData.Length))
					{
						Array.Resize(ref parsedData, i);
						break;
					}
					payloadOffset++;
					byte[] descriptor = GetFileNameData(
						incomingPayloadData, payloadOffset, length);
					payloadOffset += length;
					payloadOffset++;	// skip a byte
					uint filesize = BitConverter.ToUInt32(
						incomingPayloadData, payloadOffset);
					payloadOffset+=4;
					parsedData[i] = new GetFileListItem();
					parsedData[i].fileName = Encoding.ASCII.GetString(
						descriptor, 0, descriptor.Length);
					parsedData[i].fileSize = filesize;
				}
				
				if (getFileListHandler != null)
				{
					getFileListHandler(Name, 0, parsedData);
				}
			}
		}
		
		/// <summary>
		/// Byte 0 is a line count, and each line is a length byte followed by that many bytes;
		/// asciiOutputHandler is called once per line. A payload {2,3,x,y,z,1,w} gives two calls,
		/// with three bytes and then one. Parsing stops at a line that runs past the end.
		/// </summary>
		private void processAndSendBackOutput(ref byte[] incomingPayloadData,
			ushort payloadSize)
		{
			if ((payloadSize > 0) && (incomingPayloadData != null))
			{
				int payloadOffset = 0;
				int size = incomingPayloadData[0];
				payloadOffset++;
				for (int i=0 ; i<size ; i++)
				{
					if (payloadOffset >= incomingPayloadData.Length)
					{
						break;
					}
					int length = incomingPayloadData[payloadOffset];
					if (payloadOffset + 1 + length > incomingPayloadData.Length)
					{
						break;
					}
					payloadOffset++;
					byte[] data = GetFileNameData(
						incomingPayloadData, payloadOffset, length);
					payloadOffset += length;
					
					if (asciiOutputHandler != null)
					{
						asciiOutputHandler(Name, 0, data);
					}
				}
			}
		}

   		/// <summary>
   		/// Reads the first two bytes little-endian, so {0x05,0x01} gives 0x0105; one byte is
   		/// returned as it is, and null or empty gives 0.
   		/// </summary>
   		private ushort getErrorCode(ref byte[] data)
		{
			if (data == null || data.Length == 0)
			{
				return(0);
			}
			if (data.Length < 2)
			{
				return(data[0]);
			}
			ushort retVal = (ushort)((data[1] << 8) | data[0]);
			return(retVal);
		}

		private void Send(Socket client, String data)
		{
			// Convert the string data to byte data using ASCII encoding.
			byte[] byteData = Encoding.ASCII.GetBytes(data);

			// Begin sending the data to the remote device.
			client.BeginSend(byteData, 0, byteData.Length, 0,
			new AsyncCallback(SendCallback), client);
		}

        /// <summary>
        /// Sends only the first tx_msg_len bytes of the buffer; a SocketException from BeginSend
        /// does not reach the caller, and SendCallback does not run for that call.
        /// </summary>
        private void SendTxData(Socket client, byte[] byteData, int tx_msg_len)
		{
		    try
		    {
			    // Begin sending the data to the remote device.
			    client.BeginSend(byteData, 0, tx_msg_len, 0,
				    new AsyncCallback(SendCallback), client);

			}
            catch (SocketException)
            {
			}

		}
	    
		private void Send(Socket client, ref byte[] byteData)
		{
			// Begin sending the data to the remote device.
			client.BeginSend(byteData, 0, byteData.Length, 0,
			new AsyncCallback(SendCallback), client);
		}

		/// <summary>
		/// sendDone is set on both paths so the threads waiting on it do not hang after a failed
		/// send.
		/// </summary>
		private void SendCallback(IAsyncResult ar)
		{
			try
			{
				// Retrieve the socket from the state object.
				Socket client = (Socket)ar.AsyncState;

				// Complete sending the data to the remote device.
				client.EndSend(ar);
				// signal send complete
				sendDone.Set();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
                sendDone.Set();
			}
		}
		
		/// <summary>
		/// Sends an initial packet with the bare file name and size, then waits with no timeout for
		/// the radio's answer. After a STARTED answer it sends chunks of at most 64000 bytes, each
		/// waiting for the radio's reply, and the last chunk goes with sequence ID 0. A 150000-byte
		/// file goes as 64000, 64000 and 22000 bytes, reporting 42.67, 85.33 and 100 percent.
		/// Exceptions are rethrown so EndSendCall reports SENDFILE_ERROR.
		/// </summary>
		private void SendFileAsync(Socket client, string fileName)
		{
			try
			{
				SendFileConnStateObject state = new SendFileConnStateObject();
				state.workSocket = client;
				state.fileToSend = fileName;

			    FileInfo fi = new FileInfo(fileName);
			    uint size = (uint)(fi.Length);
			    int matches = fileName.Split('\\').Length;
			    string Fname = fileName.Split('\\')[matches-1];
			    // Cleared before the first packet goes out so only the radio's answer to it can
			    // end the wait below.
			    startradioclientsendfileDone.Reset();
			    sendFileseqID = 0;   // for now until change in spec
			    byte[] firstMessage = netxgr.create_sendfile_initial_packet(ref Fname, size);
			    Console.WriteLine("firstMessage :  {0}\n", firstMessage.Length);
			    client.BeginSend(firstMessage, 0, firstMessage.Length, 0,
			        new AsyncCallback(SendFileAsyncCallback), state);
			    
			    startradioclientsendfileDone.WaitOne();
			    startradioclientsendfileDone.Reset();
			    if (sendFileStarted == eSENDFILESTATUS.SENDFILE_STARTED)
			    {
			        if (File.Exists(fileName))
			        {
				        if (sendFileHandler != null)
				        {
				            sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_STARTED,
				                sendFileseqID, null);
				        }
			            FileStream fileStream = File.OpenRead(fileName);
			            Console.WriteLine("Radio {0} is sending file : {1}\n", Name,
			                fileName);
			            BinaryReader binaryReader = new BinaryReader(fileStream);
                        binaryReader.BaseStream.Position = 0;
                        uint fileBytesRemaining = size;
                        while (fileBytesRemaining > 0 &&
                            sendFileStarted != eSENDFILESTATUS.SENDFILE_ERROR)
                        {
		                    // dissect into chunks of at most 64000 bytes
		                    uint amountToSend = 0;
		                    if (fileBytesRemaining > 64000)
		                    {
					            amountToSend = 64000;
					        }
					        else
					        {
					            // we are doing the last data chunk
				                sendFileseqID = 0;
					            amountToSend = fileBytesRemaining;
					        }
		                    byte[] fileData = binaryReader.ReadBytes((int)amountToSend);
			                fileBytesRemaining -= amountToSend;
			                byte[] nextMessage = netxgr.create_sendfile_data_packet(
			                    fileData, sendFileseqID);
			                // Reset before the send so a reply that comes back quickly is not lost
			                // to a later reset.
			                startradioclientsendfileDone.Reset();
				            client.BeginSend(nextMessage, 0, nextMessage.Length, 0,
				                new AsyncCallback(SendFileDataAsyncCallback), state);
				            startradioclientsendfileDone.WaitOne();
				            if (sendFileStarted == eSENDFILESTATUS.SENDFILE_PERCENT ||
				                sendFileStarted == eSENDFILESTATUS.SENDFILE_STARTED)
				            {
						        if (sendFileHandler != null)
						        {
							        float percent = (float)((1.0-((float)fileBytesRemaining/
							            size))*100.0);
							        sendFileHandler(Name, eSENDFILESTATUS.SENDFILE_PERCENT,
							            (float)percent, null);
						        }
						    }
						    else
						    {
						        // Here the receive path has left an error status, which is passed
						        // on with the percent reached so far.
						        if (sendFileHandler != null)
						        {
							        float percent = (float)((1.0-((float)fileBytesRemaining/
							            size))*100.0);
							        sendFileHandler(Name, sendFileStarted , (float)percent, null);
							    }
						    }
				        }
				        binaryReader.Close();
			        }
		        }
		    }
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				throw;
			}
		}

		/// <summary>
		/// Only ends the send; the upload moves forward on the radio's reply through
		/// startradioclientsendfileDone, not on this callback.
		/// </summary>
		private void SendFileAsyncCallback(IAsyncResult ar)
		{
			try
			{
				SendFileConnStateObject state = (SendFileConnStateObject)ar.AsyncState;
				// Complete sending the data to the remote device.
				state.workSocket.EndSend(ar);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}
		
		private void SendFileDataAsyncCallback(IAsyncResult ar)
		{
			try
			{
				SendFileConnStateObject state = (SendFileConnStateObject)ar.AsyncState;
				// Complete sending the data to the remote device.
				state.workSocket.EndSend(ar);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}
		
		/// <summary>
		/// Sends a six-byte session frame with MSG_ID_HEARTBEAT and the given subtype; nothing
		/// waits for it to complete.
		/// </summary>
		private static void SendSessionHeartBeat(Socket client,
			byte byteData)
		{
			// Build the heartbeat message.
			byte[] hearBeatByteSend = new byte[6] {0, 1, 0, 1, 0, byteData};
			// Begin sending the data to the remote device.
			client.BeginSend(hearBeatByteSend, 0, hearBeatByteSend.Length, 0,
			new AsyncCallback(SendHeartBeatCallback), client);
		}

		private static void SendHeartBeatCallback(IAsyncResult ar)
		{
			try
			{
				// Retrieve the socket from the state object.
				Socket client = (Socket)ar.AsyncState;
				// Complete sending the data to the remote device.
				client.EndSend(ar);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Returns a new array copied from bytes; Buffer.BlockCopy throws if offset plus length
		/// runs past the source.
		/// </summary>
		private static byte[] GetSessionData(   byte[] bytes,
                                                int offset,
                                                int payloadLength)
		{
		    byte[] payload = new byte[payloadLength];
            Buffer.BlockCopy(bytes, offset, payload, 0, payloadLength);
				//destination, destinationOffset, copy Length
			
			return(payload);
		}
		
		private static byte[] GetFileNameData(byte[] bytes, int offset, int payloadLength)
		{
		    byte[] payload = new byte[payloadLength];
            Buffer.BlockCopy(bytes, offset, payload, 0, payloadLength);
				//destination, destinationOffset, copy Length
			
			return(payload);
		}

		/// <summary>
		/// Parses an application message and dispatches it
		/// </summary>
		private void ProcessIncomingMessage(byte[] inboundMessage)
		{
		    if (inboundMessage.Length != 0)
		    {
		        ushort currentByteIndex = 0;
		        int maxSizeOfInboundMessage = inboundMessage.Length;
		        ushort payloadLength = 0;
		        byte[] headerData = null;
		        
		        if (inboundMessage[currentByteIndex] == MSG_CNTRL_APPLICATION)
		        {
		            currentByteIndex += MAX_CNTRL_SERVER_HEADER_SIZE;
			        // The application header starts after the 5-byte control header, and the
			        // payload starts 12 bytes later at index 17.
			        headerData = GetXGRHeader(ref inboundMessage, currentByteIndex, 12);
			        payloadLength = GetXGRPayloadLength(ref headerData);
			        currentByteIndex += 12;
			        byte[] payloadData = GetXGRPayload(
                        ref inboundMessage, currentByteIndex, payloadLength);
			        HandleApplicationData(headerData, payloadData, payloadLength);
			        currentByteIndex += payloadLength;
			        if (payloadLength%2 == 1)	// 2-byte align
			        {
			            currentByteIndex++;
			        }
			        if (payloadLength > 0) {
			            // grab the 2-byte checksum
			            currentByteIndex += 2;
			        }
			    }
		    }
		}
		
		/// <summary>
		/// Returns what HandleSessionData returns, which is true only for a session stop; frames
		/// not starting with MSG_CNTRL_SERVER give false.
		/// </summary>
		private bool ProcessSessionMessage(byte[] inboundMessage)
		{
		    bool retVal = false;
		    if (inboundMessage.Length != 0)
		    {
		        if (inboundMessage[0] == MSG_CNTRL_SERVER)
		        {
		            retVal = HandleSessionData(inboundMessage);
		        }
		    }
		    return(retVal);
		}
		
        /// <summary>
        /// Ends the BeginInvoke made by the receive path for ProcessIncomingMessage.
        /// </summary>
        private void ProcessMessageCallback(IAsyncResult ar)
        {
            AsyncResult result = (AsyncResult)ar;
            AsyncMessageHandler caller =
                (AsyncMessageHandler) result.AsyncDelegate;
            caller.EndInvoke(ar);
        }

        private void ProcessSessionMessageCallback(IAsyncResult ar)
        {
            AsyncResult result = (AsyncResult)ar;
            AsyncMessageHandler caller =
                (AsyncMessageHandler) result.AsyncDelegate;
            caller.EndInvoke(ar);
        }
		
		private static ushort payloadLengthMask(ushort bytesToConvert, ushort mask)
		{
			return((ushort)(bytesToConvert & mask));
		}
		
		/// <summary>
		/// Reads header bytes 6 and 7 little-endian: 0x10 and 0x01 give 0x0110, which is 272.
		/// </summary>
		private ushort GetXGRPayloadLength(ref byte[] headerData)
		{
			ushort highByte = (ushort)(payloadLengthMask(headerData[7], 0xff) << 8);
			ushort lowByte = payloadLengthMask(headerData[6], 0xff);
			return((ushort)(highByte | lowByte));
		}
		
		private ushort GetSessionPayloadLength(ref byte[] sessionData)
		{
			ushort highByte = (ushort)(payloadLengthMask(sessionData[5], 0xff) << 8);
			ushort lowByte = payloadLengthMask(sessionData[4], 0xff);
			return((ushort)(highByte | lowByte));
		}

		private static byte[] GetXGRPayload(ref byte[] bytes, int offset, int payLoadLength)
		{
		    byte[] payload = new byte[payLoadLength];
            Buffer.BlockCopy(bytes, offset, payload, 0, payLoadLength);
			//destination, destinationOffset, copy Length
			return(payload);
		}
		
		private static byte[] GetSessionPayload(ref byte[] bytes, int offset, int payLoadLength)
		{
		    byte[] payload = new byte[payLoadLength];
            Buffer.BlockCopy(bytes, offset, payload, 0, payLoadLength);
			//destination, destinationOffset, copy Length
			return(payload);
		}
		
	    private static byte[] GetXGRMessage(ref byte[] bytes, int offset, int messageLength)
	    {
	        byte[] message = new byte[messageLength];
		    Buffer.BlockCopy(bytes, offset, message, 0, messageLength);
		        //destination, destinationOffset, copy Length
		    return(message);
		}
		
		/// <summary>
		/// Moves the unparsed tail to index 0 inside the same array, so the receive path can always
		/// parse the next frame from the start.
		/// </summary>
		private static void FixRemainingPayloadData(ref byte[] bytes,
		    int offset, int dataCopyength)
		{
		    Buffer.BlockCopy(bytes, offset, bytes, 0, dataCopyength);
		    // destination is the same as the source
		}
		
		private static byte[] GetXGRHeader(ref byte[] data, int offset, int headerLength)
		{
			byte[] hdr = new byte[headerLength];
			Buffer.BlockCopy(data, offset, hdr, 0, headerLength);
			//destination, destinationOffset, copy Length

		    return(hdr);   
		}

		private static byte[] RemoveXGRHeader(byte[] bytes, int offset, int payloadLength)
		{
		    byte[] payload = new byte[payloadLength];
		    Buffer.BlockCopy(bytes, offset, payload, 0, payloadLength);
		        //destination, destinationOffset, copy Length
		    return(payload);
		}
		
		/// <summary>
		/// Copies the bytes into a char array, so each byte pair becomes one UTF-16 char in host
		/// byte order.
		/// </summary>
		private static String GetString(byte[] bytes) 
		{
			byte[] data = new byte[64019];      // Buffer for reading data
			char[] chars = new char[bytes.Length/2];
		    Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

			return new String(chars);
		}
		
		/// <summary>
		/// Hex text without separators: {0x0A,0xFF} gives "0AFF".
		/// </summary>
		private static string ByteArrayToString(byte[] ba)
		{
		    return BitConverter.ToString(ba).Replace("-","");
		}
	}
}
