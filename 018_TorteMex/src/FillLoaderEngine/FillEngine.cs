using System;
using System.Threading;
using System.Text;
using System.Resources;
using System.Reflection;

using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
	/// <summary>
	/// Generic implementation of the Fill Engine interface
	/// </summary>
	public class FillEngine : IFillEngine, IDisposable, IProtocolStatus
	{

		// The symbolic name for the engine
		protected string m_name;


		// The handle to the per-process AsyncCaller instance
		protected AsyncCaller				asyncCaller;

		// The installed status display interface
		protected IStatusDisplay			statusDisplay;

		// Additional status interface for this engine
		protected IEngineStatus				statusClient;

		// Currently requested request
		protected Request					currentRequest;
	
		// The installed protocol object
		protected IFillProtocol				fillProtocol;

		public event ResponseReceivedDelegate ResponseReceived;

		protected ProtocolSendResult		sendResult = ProtocolSendResult.SUCCESS;
		protected string					sendResultString = string.Empty;

		protected string					receivedDataString;

		protected StringBuilder				accumulatedInputBuilder;

		protected EngineInitFailure			failureReason;

		protected int						timeoutStartTime;
		protected long						timeoutPeriod;

		protected bool						useExtraLongResetTimeout;

		protected ResourceManager			resources;
		public ResourceManager ResourceMgr
		{
			get { return resources; }
			set { resources = value; }
		}


		protected const string	DEFAULT_NAME			= "Fill_Engine";

		public string LastReceivedDataString()
		{
			return receivedDataString;
		}
		
		/// <summary>
		/// Progress runs from 0 to 100: 0 when a request starts, 50 once it is sent, and 100 when a
		/// response or timeout is accepted.
		/// </summary>
		protected const long	maxAtomicSteps			= 100L;
		protected const long	valAtomicStart			= 0L;
		protected const long	valAtomicSent			= 50L;
		protected const long	valAtomicDone			= 100L;

		protected long			numStatusDisplaySteps;
		protected string		statusDisplayText;

		protected const int		initializeTimeout			= 20000;
		protected const int		ridiculouslyLongResetTimeout = 100000;
		protected const int		lifetimeProgressInterval	= 3000; // Quite frequently
		protected const string	timeoutResponseTest			= "";

		protected Timer				timer;
		protected Timer				timeLeftTimer;
		protected FillEngineStateMachine		stateMachine;

		protected int						currentRequestRetryCount;

		/// <summary>
		/// Constructor for the class
		/// </summary>
		/// <param name="protocol">IFillProtocol implementation to use to communicate with the XPort
		/// or other device as a transport for fill</param>
		public FillEngine(IFillProtocol protocol)
		{
			m_name	= DEFAULT_NAME;

			// All engines in the process share the AsyncCaller named "FillEngine"; the _A methods
			// queue their work onto it.
			asyncCaller = AsyncCallerManager.GetAsyncCaller("FillEngine", new AsyncCaller.FatalityDel(ReportFatality));
			// Matched by the decrement in Dispose(bool); every constructed engine must be disposed
			// for the shared caller to be released.
			++m_asyncCallerRefCount;
			
			fillProtocol	= protocol;
			// The protocol reports back to this engine through IProtocolStatus.
			fillProtocol.StatusClient = this;

			accumulatedInputBuilder = new StringBuilder();

			stateMachine = new FillEngineStateMachine(this);
			stateMachine.FatalityCallback = new AsyncCaller.FatalityDel(ReportFatality);

			resources = new ResourceManager("FillLoaderEngine.StringTable", Assembly.GetExecutingAssembly());
		}




		// Callback helper methods

		public bool IsResponseRXd()
		{
			bool	res		= false;

			foreach (RequestResponse resp in currentRequest.Responses)
			{
				res = resp.ResponseMatch(receivedDataString);
				if (res) 
				{ 
					currentRequest.RXdResponse = resp; 

					// Overwrite with the received string,
					// so the response is better reported to the user
					currentRequest.RXdResponse.ResponseText = receivedDataString;

					numStatusDisplaySteps		= maxAtomicSteps;
					statusDisplayText			= resp.LogText;

					// An Information match does not end the search. A later non-Information match
					// replaces RXdResponse, the log text and the display text.
					if (resp.Type != ResponseType.Information)
					{
						break;
					}
				}
			}

			return res;
		}


		public bool IsTimeoutValidResponse()
		{
			bool	res		= false;

			// While the allowed retries are not used up, a timeout is not accepted as a response,
			// so the caller can retry. With Retries = 2 this returns false at counts 0 and 1, and
			// true at count 2.
			if (currentRequest.Retries > currentRequestRetryCount)
			{
				res = false;
			}
			else
			{
				// See if we have a match for timeout
				bool	found = false;

				// The display is set to full whether or not a configured timeout response is
				// found.
				numStatusDisplaySteps		= maxAtomicSteps;

				foreach (RequestResponse resp in currentRequest.Responses)
				{
					found = resp.ResponseMatch(timeoutResponseTest);
					if (found) { currentRequest.RXdResponse	= resp; break; }
				}

				// We didn't find a match, construct a generic one
				if (!found)
				{
					RequestResponse	r;
					// No configured response matched the timeout test text, so a generic Timeout
					// response with id -1 is recorded instead.
					r = new RequestResponse(-1, timeoutResponseTest, ResponseType.Timeout, "");
					currentRequest.RXdResponse = r;
				}

				res = true;
			}

			return res;
		}

		public void RetryCurrentRequest()
		{
			// Only the count advances; currentRequest stays the same and no request object is
			// handed to the state machine.
			currentRequestRetryCount++;
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.DoNewRequest, null);
		}

		public bool WasSendSuccessful()
		{
			bool	res = false;

			if (sendResult == ProtocolSendResult.SUCCESS)
			{
				res = true;
			}

			// A failed send records a SendFailed response with id -1, so ReportResponse always has
			// a response to report.
			if (!res)
			{
				RequestResponse	r;
				r = new RequestResponse(-1, timeoutResponseTest, ResponseType.SendFailed, "");
				currentRequest.RXdResponse = r;
			}

			return res;
		}

		/// <summary>
		/// This method delegates directly to the request object.
		/// </summary>
		/// <returns></returns>
		public bool CommsLossOKForCurrentRequest()
		{
			return currentRequest.CommsLossIsOKForThisRequest;
		}

		
		/// <summary>
		/// Takes care of doing an asynchronous initialize on the protocol.
		/// </summary>
		public void InitializeProtocol()
		{
			fillProtocol.Initialize_A();
		}


		/// <summary>
		/// Kills the timer. Then restarts with the initialize timeout
		/// </summary>
		public void StartTimerForInitialize()
		{
			KillTimer();

			timer = new Timer(new TimerCallback(LocalTimeout), null, initializeTimeout, Timeout.Infinite);

			timeoutStartTime = Environment.TickCount;
			timeoutPeriod = initializeTimeout;
		}

		/// <summary>
		/// Kills the timer for send. Then restarts with new values from current request
		/// </summary>
		public void StartTimerForSend()
		{
			KillTimer();

			timer = new Timer(new TimerCallback(LocalTimeout), null, currentRequest.SendTimeout, Timeout.Infinite);

			timeoutStartTime = Environment.TickCount;
			timeoutPeriod = currentRequest.SendTimeout;
		}

		/// <summary>
		/// Kills the timer for receive. Then restarts with new values from current request
		/// </summary>
		public void StartTimerForReceive()
		{
			long	rcvToRestart = initializeTimeout;

			KillTimer();

			if (currentRequest.ScaleTimeout)
			{
				rcvToRestart = fillProtocol.GetAdjustedTimeout(currentRequest.ReceiveTimeout);
			}
			else
			{
				rcvToRestart = currentRequest.ReceiveTimeout;
			}

			// When DHCP has been enabled and the request allows a comms loss, the wait is replaced
			// by 100000 ms, overriding any scaled or configured receive timeout.
			if (useExtraLongResetTimeout && currentRequest.CommsLossIsOKForThisRequest)
			{
				rcvToRestart = ridiculouslyLongResetTimeout;
			}

			// One-shot timer: a period of Timeout.Infinite means it fires at most once.
			// timeoutStartTime and timeoutPeriod are saved for the progress calculation in
			// LifeTimerTimeout.
			timer = new Timer(new TimerCallback(LocalTimeout), null, rcvToRestart, Timeout.Infinite);

			timeoutStartTime = Environment.TickCount;
			timeoutPeriod = rcvToRestart;
		}

		public void StartLifeTimer()
		{
			KillLifeTimer();

			// Fires every 3000 ms until KillLifeTimer is called, refreshing the estimated progress
			// while a reply is awaited.
			timeLeftTimer = new Timer(new TimerCallback(LifeTimerTimeout), null, lifetimeProgressInterval, lifetimeProgressInterval);
		}

		public void ReportNotReadyStatus()
		{
			statusClient.EngineNotReady_A(failureReason, "");
		}

		public void ReportReadyStatus()
		{
			statusClient.EngineReady_A();
		}


		/// <summary>
		/// Cancels the timer for send or receive.
		/// </summary>
		public void KillTimer()
		{
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
		}

		public void KillLifeTimer()
		{
			if (timeLeftTimer != null)
			{
				timeLeftTimer.Dispose();
				timeLeftTimer = null;
			}
		}

		public void ShutdownEngine()
		{
			fillProtocol.Shutdown_A();
		}

		public void ReportNewRequest()
		{
			numStatusDisplaySteps = valAtomicStart;
			statusDisplayText = currentRequest.DisplayName;

			statusDisplay.AtomicProgress(statusDisplayText, numStatusDisplaySteps, maxAtomicSteps);
		}

		public void SendCurrent()
		{
			byte[]		toSend;
			int			count;
			
			if (currentRequest.CommandType == TransportMessageType.ASCII)
			{
				// Get the message to send, convert to ASCII for send
				count = ConvertToASCII(currentRequest.Command, out toSend);

				// Note that the Async part is all done inside the protocol object, so
				// we can call the synchronous method
				fillProtocol.Send(toSend, count);
				return;
			}

			byte[] encoded = null;
			// Non-ASCII commands are held as Base64 text and decoded to raw bytes here; invalid
			// Base64 throws FormatException. A null or empty command sends a null payload.
			if (!string.IsNullOrEmpty(currentRequest.Command))
			{
				char[] chars = currentRequest.Command.ToCharArray();
				int length = chars.Length;
				encoded = Convert.FromBase64CharArray(chars, 0, length);
			}

			IFillProtocol2 protocolV2 = fillProtocol as IFillProtocol2;
			if (protocolV2 != null)
				protocolV2.ProtocolSend(currentRequest.CommandType, encoded);
		}

		public void ReportCommsLost()
		{
			// May run before any request has been queued, in which case a null response is
			// reported.
			if (currentRequest != null)
			{
				RequestResponse	r;
				r = new RequestResponse(-1, timeoutResponseTest, ResponseType.CommsLost, "");
				currentRequest.RXdResponse = r;
			}

			// This path uses RequestResult_A alone and does not go through ReportResponse, so no
			// user notification or ResponseReceived event is raised.
			statusClient.RequestResult_A(currentRequest != null ? currentRequest.RXdResponse : null, "");
		}

		public void ReportAdvance()
		{
			// Fabricate the display value, the intent being to fill the
			// indicator past the "sent" stage as time goes by.
			statusDisplay.AtomicProgress(statusDisplayText, numStatusDisplaySteps, maxAtomicSteps);
		}

		public void ReportSendComplete()
		{
			statusClient.RequestSentComplete_A((sendResult == ProtocolSendResult.SUCCESS), sendResultString);
		}

		public void ClearProtocol()
		{
			// Empties the accumulated input so the next response is matched only against data
			// received after this point.
			accumulatedInputBuilder.Length = 0;
		}

		public void ReportResponse()
		{
			// Finish off the status indicator based on response
			if (currentRequest.RXdResponse != null)
			{
				string resText;
				bool	currentRequestIsFinished	= false;
				bool	haveResponseSpecificInfo	= false;

				if (!string.IsNullOrEmpty(currentRequest.RXdResponse.LogText))
				{
					haveResponseSpecificInfo = true;
				}
				switch (currentRequest.RXdResponse.Type)
				{
					case	ResponseType.Success:
					{
						resText = resources.GetString("EnmResponseType_Success");

						// Change the communication parameter if that's what this
						// request did.Way of doing it has to be opened up for concept
						// of generic "device configuration changed" event.
						if (currentRequest.CommParamChange)
						{
							// Comm parameter changes are applied on Success and on Warning, but on
							// no other response type.
							fillProtocol.XPort.ChangeCommParam(currentRequest.CommParamID, currentRequest.CommParamVal);
							if (currentRequest.CommParamID == TransportParams.DHCPEnable)
							{
								// Remembers the DHCP setting for later receive timeouts.
								// CommParamVal must hold a bool here or the cast throws.
								useExtraLongResetTimeout = (bool)currentRequest.CommParamVal;
							}
						}

						// Success and Abort count as finished and add no user notification. Every
						// other type is reported to the user below.
						currentRequestIsFinished = true;

						break;
					}

					case	ResponseType.Warning:
					{
						resText = resources.GetString("EnmResponseType_Warning");

						// Change the communication parameter if that's what this
						// request did.Way of doing it has to be opened up for concept
						// of generic "device configuration changed" event.
						if (currentRequest.CommParamChange)
						{
							fillProtocol.XPort.ChangeCommParam(currentRequest.CommParamID, currentRequest.CommParamVal);
							if (currentRequest.CommParamID == TransportParams.DHCPEnable)
							{
								useExtraLongResetTimeout = (bool)currentRequest.CommParamVal;
							}
						}

						break;
					}

					case	ResponseType.Error:
					{
						resText = resources.GetString("EnmResponseType_Error");
						break;
					}

					case	ResponseType.Timeout:
					{
						resText = resources.GetString("EnmResponseType_Timeout");
						break;
					}

					case	ResponseType.SendFailed:
					{
						resText = resources.GetString("EnmResponseType_SendFailed");
						break;
					}

					case	ResponseType.CommsLost:
					{
						resText = resources.GetString("EnmResponseType_CommsLost");
						break;
					}

					case	ResponseType.Abort:
					{
						resText = resources.GetString("EnmResponseType_Abort");
						currentRequestIsFinished = true;
						break;
					}

					case	ResponseType.Disabled:
					{
						resText = resources.GetString("EnmResponseType_Disabled");
						break;
					}

					default:
					{
						resText = string.Format(resources.GetString("EnmResponseType_Unknown"), currentRequest.RXdResponse.Type);
						break;
					}
				}

				string logText = string.Format(resources.GetString("LogResultFormat"), resText);
				if (!currentRequestIsFinished)
				{
					// Response-specific log text is appended only for types other than
					// Information.
					if (haveResponseSpecificInfo && currentRequest.RXdResponse.Type != ResponseType.Information)
					{
						string format = resources.GetString("NotificationFormatAddedInfo");
						statusClient.AddUserNotification(string.Format(format, currentRequest.DisplayName, logText, currentRequest.RXdResponse.LogText));
					}
					else
					{
						string format = resources.GetString("NotificationFormat");
						statusClient.AddUserNotification(string.Format(format, currentRequest.DisplayName, logText));
					}
				}

				// Fire the response event for the current response
				if (ResponseReceived != null)
				{
					// Listeners get a new Request built from the current one, not the live
					// currentRequest field.
					ResponseReceived(new Request(currentRequest));
				}
			}

			// Called even when no response was recorded, in which case a null response is passed
			// on.
			statusClient.RequestResult_A(currentRequest.RXdResponse, "");
		}
		
		
		
		/// <summary>
		/// Method to take care of informing the status client that the
		/// engine is no longer actively listening to responses.
		/// </summary>
		public void ReportInactive()
		{
			statusClient.EngineInactive_A();
		}

		/// <summary>
		/// Method to take care of informing the user that the highly visible
		/// "this is inactive" display is no longer applicable.
		/// </summary>
		public void ReportActive()
		{
			statusClient.EngineActive_A();
		}



		// IFillEngine implementation methods
		public IEngineStatus StatusClient
		{
			get { return statusClient; }
			set { statusClient = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name	= value; }
		}
		
		/// <summary>
		/// Synchronous method intended as an object invariant for the Async variant.
		/// Queues up a request to be sent, the engine responds appropriately depending
		/// on whether it is currently ready or not.
		/// </summary>
		/// <param name="reqToDo">Initialized request object with all information about the current
		/// request as specified above.</param>
		public void PerformRequest(Request reqToDo)
		{
			// A new request always starts with a fresh retry count.
			currentRequestRetryCount = 0;
			currentRequest = reqToDo;
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.DoNewRequest, reqToDo);
		}

		
		/// <summary>
		/// Asynchronous method for fill requests. Queues up a request to
		/// be sent, the engine responds appropriately depending on whether
		/// it is currently ready or not.
		/// </summary>
		/// <param name="reqToDo">Initialized request object with all information about the current
		/// request as specified above.</param>
		public void PerformRequest_A(Request reqToDo)
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(PerformRequest);
			asyncCaller.AddInvocation(ad, new AsyncInput(new object[]{reqToDo}));
		}



		private void PerformRequest(AsyncInput ai)
		{
			PerformRequest((Request)ai[0]);
		}



		/// <summary>
		/// Synchronous Initialize method.
		/// </summary>
		/// <param name="statusSink">Instance of system-wide status display initializd
		/// to use by this engine.</param>
		public void Initialize(IStatusDisplay statusSink)
		{
			statusDisplay = statusSink;
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.InitEngine, null);
		}


		/// <summary>
		/// Asynchronous Initialize method.
		/// </summary>
		/// <param name="statusSink"></param>
		public void Initialize_A(IStatusDisplay statusSink)
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(Initialize);
			asyncCaller.AddInvocation(ad, new AsyncInput(new object[]{statusSink}));
		}

		// Asynchronous dolly method
		private void Initialize(AsyncInput ai)
		{
			// The display is set here and again by Initialize.
			statusDisplay = (IStatusDisplay)ai[0];
			Initialize((IStatusDisplay)ai[0]);
		}


		/// <summary>
		/// Dolly method for welcoming the XPort
		/// </summary>
		public void GoActive()
		{
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.GoActive, null);
		}
		public void GoActive_A()
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(GoActive);
			asyncCaller.AddInvocation(ad, new AsyncInput());
		}
		private void GoActive(AsyncInput ai)
		{
			GoActive();
		}


		/// <summary>
		/// Dolly method for telling the XPort to invalidate itself.
		/// </summary>
		public void GoInactive()
		{
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.GoInactive, null);
		}
		public void GoInactive_A()
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(GoInactive);
			asyncCaller.AddInvocation(ad, new AsyncInput());
		}
		private void GoInactive(AsyncInput ai)
		{
			GoInactive();
		}


		/// <summary>
		/// Synchronous process for shutting down everything
		/// </summary>
		public void Shutdown()
		{
			// Recorded before the terminate input so a later not-ready report gives WasShutdown as
			// the reason.
			failureReason = EngineInitFailure.WasShutdown;
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.TerminateEngine, null);
		}


		/// <summary>
		/// Asynchronous request to shut down the FillEngine
		/// </summary>
		public void Shutdown_A()
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(Shutdown);
			asyncCaller.AddInvocation(ad, new AsyncInput());
		}


		// Asynchronous dolly method
		private void Shutdown(AsyncInput ai)
		{
			Shutdown();
		}



		/// <summary>
		/// The protocol is ready to recieive commands now.
		/// </summary>
		public void ProtocolReady()
		{
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.IsReady, null);
		}



		/// <summary>
		/// Asynchronous method alerting the engine that the protocol object is
		/// ready to communicate.
		/// </summary>
		public void ProtocolReady_A()
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(ProtocolReady);
			asyncCaller.AddInvocation(ad, new AsyncInput());

		}

		// Asynchronous Dolly method
		private void ProtocolReady(AsyncInput ai)
		{
			ProtocolReady();
		}



		/// <summary>
		/// The protocol is unavailable for unspecified reasons.
		/// </summary>
		/// <param name="reason">Reason why protocol is not ready.</param>
		/// <param name="infoText">Additional information to log or display</param>
		public void ProtocolNotReady(EngineInitFailure reason, string infoText)
		{
			// Stored so ReportNotReadyStatus can pass the reason on later; infoText is not used
			// here.
			failureReason = reason;
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.IsNotReady, reason);
		}



		/// <summary>
		/// Asynchronous method that the protocol object uses to inform the engine
		/// that it is not ready for fill reasons.
		/// </summary>
		/// <param name="reason">Reason why protocol is not ready.</param>
		/// <param name="infoText">Additional information to log or display</param>

		public void ProtocolNotReady_A(EngineInitFailure reason, string infoText)
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(ProtocolNotReady);
			asyncCaller.AddInvocation(ad, new AsyncInput(new object[]{reason, infoText}));
		}

		// Asynchronous dolly method
		private void ProtocolNotReady(AsyncInput ai)
		{
			ProtocolNotReady((EngineInitFailure)ai[0], (string)ai[1]);
		}



		/// <summary>
		/// Data has been received from the rxing party.
		/// </summary>
		/// <param name="bufferData">Buffer rxd.</param>
		/// <param name="dataLength">Length of data rxd. Why this is not inside the array in OO-space is beyond me.</param>
		public void ReceivedData(byte[] bufferData, int dataLength)
		{
			receivedDataString = null;
			ConvertASCIIToString(bufferData, dataLength, out receivedDataString);

			bufferData = null;

			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.CheckRcvResp, null);
		}



		/// <summary>
		/// Asynchronous variant of the above.
		/// </summary>
		/// <param name="bufferData">Buffer receoved.</param>
		/// <param name="dataLength">Length of data received.</param>
		public void ReceivedData_A(byte[] bufferData, int dataLength)
		{
			// This one isn't synchronous, copy the data since we don't really own it
			byte[]	copyBuf;
			// The caller's buffer is copied before queuing because it may be reused before the
			// queued call runs. dataLength must not exceed bufferData.Length, or Array.Copy
			// throws.
			copyBuf = new byte[dataLength];
			Array.Copy(bufferData, copyBuf, dataLength);

			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(ReceivedData);
			asyncCaller.AddInvocation(ad, new AsyncInput(new object[]{copyBuf, dataLength}));
		}

		// Asynchronous dolly method
		private void ReceivedData(AsyncInput ai)
		{
			ReceivedData((byte[])ai[0], (int)ai[1]);
		}



		/// <summary>
		/// The response sent has completed either successfully or unsuccessfully
		/// </summary>
		/// <param name="result">Wether protocol send succeeded</param>
		/// <param name="infoText">Additional information to log or display</param>
		public void SendComplete(ProtocolSendResult result, string infoText)
		{
			sendResult = result;
			sendResultString = infoText;
			// Moves the display to the "sent" midpoint before the state machine checks the send
			// result.
			numStatusDisplaySteps = valAtomicSent;
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.CheckSent, null);
		}



		/// <summary>
		/// Async variant
		/// </summary>
		/// <param name="result">State of protocol send</param>
		/// <param name="infoText">Additional information to log or display</param>
		public void SendComplete_A(ProtocolSendResult result, string infoText)
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(SendComplete);
			asyncCaller.AddInvocation(ad, new AsyncInput(new object[]{result, infoText}));
		}

		// Async dolly method
		private void SendComplete(AsyncInput ai)
		{
			SendComplete((ProtocolSendResult)ai[0], (string)ai[1]);
		}



		/// <summary>
		/// The protocol asynchronously informs us it has shutdown
		/// </summary>
		public void ShutdownComplete()
		{
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.TerminateComplete, null);
		}



		/// <summary>
		/// Asynchronous version of the above for when it comes in through
		/// the protocol's event method.
		/// </summary>
		public void ShutdownComplete_A()
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(ShutdownComplete);
			asyncCaller.AddInvocation(ad, new AsyncInput());
		}

		// Asynchronous dolly method
		private void ShutdownComplete(AsyncInput ai)
		{
			ShutdownComplete();
		}



		/// <summary>
		/// Fatal error. Inform the status client, and start the dying process.
		/// </summary>
		/// <param name="strInfo">Reason for shutting down.</param>
		public void FatalError(string strInfo)
		{
			failureReason = EngineInitFailure.GeneralFailure;
			if (statusClient != null)
			{
				statusClient.FatalError_A(strInfo);
			}

			if (fillProtocol != null)
			{
				// Uses the protocol's synchronous Shutdown rather than Shutdown_A.
				fillProtocol.Shutdown();
			}
		}			


		/// <summary>
		/// Async variant of above method
		/// </summary>
		/// <param name="strInfo">Reason for shutting down.</param>
		public void FatalError_A(string strInfo)
		{
			AsyncCaller.AsyncDel ad = new AsyncCaller.AsyncDel(FatalError);
			asyncCaller.AddInvocation(ad, new AsyncInput(new object[]{strInfo}));
		}

		// Async dolly method
		private void FatalError(AsyncInput ai)
		{
			FatalError((string)ai[0]);
		}




		// Protected methods

		/// <summary>
		/// Convert the fill text into a byte array to sent
		/// </summary>
		/// <param name="rawCommand">Raw fill text</param>
		/// <param name="asciiBytes">ASCII transmitted in byte array for send</param>
		/// <returns>Number of bytes converted</returns>
		protected int ConvertToASCII(string rawCommand, out byte[] asciiBytes)
		{
			int						charCount;
			Encoding				asciiEncoding = Encoding.ASCII;


			// Tack on newline if the current command requires it
			if (currentRequest.UseNewline)
			{
				// The count below includes the added CR LF, so "AB" with UseNewline gives 4 bytes.
				rawCommand += "\r\n";
			}

			asciiBytes		= asciiEncoding.GetBytes(rawCommand.ToCharArray());
			// Encoding.ASCII produces one byte per char, with '?' for anything outside ASCII, so
			// the char count equals the byte count.
			charCount		= rawCommand.Length;

			return charCount;
		}



		/// <summary>
		/// Convert the bytes received from the fill target into text for
		/// response processing
		/// </summary>
		/// <param name="asciiBytes">Data received</param>
		/// <param name="numBytes">Number of data bytes</param>
		/// <param name="command">Text string version for review</param>
		/// <returns></returns>
		protected int	ConvertASCIIToString(byte[] asciiBytes, int numBytes, out string command)
		{
			StringBuilder tempRunBuilder		= new StringBuilder();
			string		  tempRun;


			for (int i = 0; i < numBytes; ++i)
			{
				// Cast byte to char to avoid overhead of converting from Unicode and
				// layers of objects
				char cch = (char)asciiBytes[i];
				tempRunBuilder.Append(cch);
			}

			tempRun				=  tempRunBuilder.ToString();

			// Input builds up across calls until ClearProtocol empties it, so receivedDataString
			// holds everything received since then, not just this chunk. Response matching
			// therefore sees replies that arrive in several pieces.
			accumulatedInputBuilder.Append(tempRun);
			command = accumulatedInputBuilder.ToString();
			
			return command.Length;
		}


		/// <summary>
		/// Timer handler to inform us that we did not hear back from the
		/// fill target in a defined periods of time.
		/// </summary>
		/// <param name="state"></param>
		protected void LocalTimeout(object state)
		{
			// NOTE:
			// This method can be called even after the timer handle has been
			// terminated, because dispose invocation which succeeds at our layer
			// can still fail deep down the callstack in the async machine.
			failureReason = EngineInitFailure.TimedOut;
			// Marking the send as failed makes WasSendSuccessful report a failure if the timeout
			// fires while a send is still pending.
			sendResult = ProtocolSendResult.FAILURE;
			// Can still arrive after KillTimer, as the note above says, so the state machine has
			// to tolerate a stray TimeoutOccurred.
			stateMachine.AsyncStateInput(FillEngineStateMachine.fsmInput.TimeoutOccurred, null);
		}

		/// <summary>
		/// Method to report lifetime progress
		/// </summary>
		/// <param name="state"></param>
		protected void LifeTimerTimeout(object state)
		{
			long	timeElapsed;

			timeElapsed = Environment.TickCount - timeoutStartTime;
			// Maps elapsed time onto the upper half of the progress scale: 50 at the start of the
			// wait, 100 when the period has run out. For example, 3000 ms into a 10000 ms wait
			// gives 50 + 50 * 3000 / 10000 = 65. The int subtraction runs before widening, so it
			// still gives the right difference when Environment.TickCount wraps.
			numStatusDisplaySteps		= valAtomicSent + valAtomicSent * timeElapsed / timeoutPeriod;

			ReportAdvance();
		}

		/// <summary>
		/// Fatality callback passed to async handler, which will assert a feep
		/// so we make it to this callback, usually after some sort of error trap.
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="stack"></param>
		public void ReportFatality(string msg, string stack)
		{
			if (statusClient != null)
			{
				statusClient.FatalError_A(msg);
			}
		}





		// Destructor conforming to .Net Dispose pattern.
		private bool								disposed;
		/// <summary>
		/// Dtor
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Protected core of the Dtor
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// This flag accomplishes a couple of purposes. One is to make it
				// so dispose() can be called more than once, enabling the nifty "use"
				// block.
				disposed = true;
				
				if (disposing)
				{
					// Don't nuke the handler until all the FillEngines are gone
					--m_asyncCallerRefCount;
					if (m_asyncCallerRefCount <= 0)
					{
						if (asyncCaller != null)
						{
							AsyncCallerManager.RemoveAsyncCaller(asyncCaller.Name);
							asyncCaller = null;
						}
						
						if (stateMachine != null)
						{
							stateMachine.Dispose();
							stateMachine = null;
						}
					
					}

					// Timers are disposed on every engine, unlike the shared caller and state
					// machine above.
					if (timeLeftTimer != null)
					{
						timeLeftTimer.Dispose();
						timeLeftTimer = null;
					}

					if (timer != null)
					{
						timer.Dispose();
						timer = null;
					}

					if (fillProtocol != null)
					{
						fillProtocol.Dispose();
						fillProtocol = null;
					}

					currentRequest		= null;
					statusClient		= null;
					statusDisplay		= null;
				}
			}
		}

		private static int				m_asyncCallerRefCount	= 0;

	}
}
