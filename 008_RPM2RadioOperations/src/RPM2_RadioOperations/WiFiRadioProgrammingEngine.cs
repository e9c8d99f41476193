/*
 * Wraps a WiFi radio discovery service. The constructor binds one delegate per radio-client
 * callback and starts discovery. Each found radio is recorded in the shared discoveredRadiosList
 * and given those delegates, and a lost radio is handled after a 7-second timer. The callbacks
 * turn session, acquire, release and get-file responses into a per-radio status in cmdstatus and
 * pass Successful or Failed to the toprogress callback. Session failures and lost radios also end
 * the radio's current task on its WIFIConnection through WIFIStatusEndUpdate.
 */
using libNetRadioDiscovery;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.IO;

namespace RPM2_RadioOperations
{
	/// <summary>
	/// Makes calls to the WiFi radio discovery library based on events that are occurring in the Radio Operations Engine;
	/// Updates Dictionaries that Radio States Engine uses
	/// </summary>

	public partial class WiFiRadioProgrammingEngine : IBaseEngine
	{

		/// <summary>
		/// Static events, so subscribers attach to the type and hear from every engine instance
		/// rather than from one.
		/// </summary>
		public static event EventHandler RadioFoundEvent;
		public static event EventHandler RadioLostEvent;
		public event EventHandler ConnectionRecived;
		public event RadioConnectionDelegate ConnectionChanged;

		public event EventHandler MissionPlanListChanged;
		public event RadioDataChangedDelegate UserProfileDiscovered;
		public event RadioDataChangedDelegate UpdateUserProfileStatus;
		public event RadioCancelWriteUPDelegate UserProfileOverrideCancel;
		public event WIFIRadioStateChangedDelegate RadioStatusUpdated;

		/// <summary>
		/// Static, so each construction of an engine replaces the shared service with one built
		/// from that instance's found and lost handlers.
		/// </summary>
		private static RadioDiscoveryService rdService = null;
		/// <summary>
		/// These delegates are created once in the constructor and handed by ref to the library, so
		/// every radio client is given the same delegate instances.
		/// </summary>
		private RadioDiscoveryService.RadioFoundHandler foundHandler;
		private RadioDiscoveryService.RadioLostHandler lostHandler;
		private RadioClient.SessionHandler sessionHandler;
		private RadioClient.GetRadioInfoResponseHandler getRadioInfoHandler;
		private RadioClient.GetFileListResponseHandler getFileListHandler;
		private RadioClient.SendFileResponseHandler sendFileHandler;
		private RadioClient.GetFileResponseHandler getFileHandler;
		private RadioClient.AsciiOutputResponseHandler asciiOutputHandler;
		private RadioClient.AcquireResponseHandler acquireHandler;
		private RadioClient.ReleaseResponseHandler releaseHandler;
		private int CurrentReadCount = 0;
		private Dictionary<string, ActionType> currentAction = new Dictionary<string, ActionType>();
		private string commandResults = "";
		private List<RadioClient.GetFileListItem> getfileListBox = new List<RadioClient.GetFileListItem>();
		private Dictionary<string, String> errorList = new Dictionary<string, string>();
		private List<string> getinfolist = new List<string>();
		private List<string> availableRadioList = new List<string>();
		private int maxtry = 2;
		private Dictionary<string, bool> getinfostat = new Dictionary<string, bool>();
		/// <summary>
		/// Maps a radio name to true after a successful acquire response and to false after a
		/// successful release; a missing key is added on the first such response instead of being
		/// assumed present.
		/// </summary>
		private Dictionary<string, bool> scquirestatus = new Dictionary<string, bool>();
		private Dictionary<string, wifithreading> prgrammingstarted = new Dictionary<string, wifithreading>();
		/// <summary>
		/// Outcome of each radio's last command. The callbacks only overwrite an existing key, so a
		/// response updates status and notifies toprogress only for a radio that already has an
		/// entry here. OnTimedEvent removes the entry when the radio is lost.
		/// </summary>
		private Dictionary<string, RadioTaskProgress.ProgressStatusEnum> cmdstatus = new Dictionary<string, RadioTaskProgress.ProgressStatusEnum>();
		public bool readSuccessSound = false;
		public List<string> LoadCodePathList = new List<string>();
		private Connection xgconnection;
		
		/// <summary>
		/// Class responsible for programming the radios connecting to a WiFi network
		/// </summary>
		public WiFiRadioProgrammingEngine()
		{
			// Each callback is bound once here and reused for every radio that FoundRadioHandler
			// attaches later.
			foundHandler = new RadioDiscoveryService.RadioFoundHandler(FoundRadioHandler);
			lostHandler = new RadioDiscoveryService.RadioLostHandler(LostRadioHandler);
			sessionHandler = new RadioClient.SessionHandler(SessionHandlerCallback);
			acquireHandler = new RadioClient.AcquireResponseHandler(AcquireHandler);
			releaseHandler = new RadioClient.ReleaseResponseHandler(ReleaseHandler);
			getRadioInfoHandler = new RadioClient.GetRadioInfoResponseHandler(GetRadioInfoCallback);
			asciiOutputHandler = new RadioClient.AsciiOutputResponseHandler(AsciiHandler);
			sendFileHandler = new RadioClient.SendFileResponseHandler(SendFileHandler);
			getFileListHandler = new RadioClient.GetFileListResponseHandler(GetFileListHandler);
			getFileHandler = new RadioClient.GetFileResponseHandler(GetFileHandler);
			try
			{
				// Discovery starts with the found and lost handlers; if this throws, the
				// assignment is skipped and rdService keeps whatever value it held before, and the
				// error is only logged.
				rdService = new RadioDiscoveryService(ref foundHandler, ref lostHandler);
				
			}
			catch (Exception e)
			{
				String message = "Error in WiFiRadioProgrammingEngine.WiFiRadioProgrammingEngine()\n" + e.Message + "\n" +
									"Inner Exception :\n" + e.InnerException + "\n" +
									"Stack Trace : \n" + e.StackTrace;
				Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
			}
		}

		/// <summary>
		/// This method gets called when the underlying WiFi library detects a WiFi packet on the network coming from a radio.
		/// </summary>
		/// <param name="radioFound"></param>
		public void FoundRadioHandler(RadioClient radioFound)
		{
			try
			{
				// A radio seen again under a name already listed keeps its first RadioClient in
				// the list, but the handlers below are still set on the new client object and
				// addRadioClient is called for it.
				if (!WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioFound.Name))
				{
					WiFiRadioOperation.discoveredRadiosList.Add(radioFound.Name, radioFound);
				}
				string message = radioFound.Name + ": RADIO FOUND!";
				Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
				// Routes every response type from this client back to this engine's callbacks,
				// whichever radio raised it; the callbacks tell radios apart by the radioID
				// argument.
				radioFound.SetSessionHandler(ref sessionHandler);
				radioFound.SetAcquireHandler(ref acquireHandler);
				radioFound.SetReleaseHandler(ref releaseHandler);
				radioFound.SetGetRadioInfoHandler(ref getRadioInfoHandler);
				radioFound.SetAsciiOutputHandler(ref asciiOutputHandler);
				radioFound.SetSendFileHandler(ref sendFileHandler);
				radioFound.SetGetFileListHandler(ref getFileListHandler);
				radioFound.SetGetFileHandler(ref getFileHandler);
				addRadioClient(radioFound);
			}
			catch
			{
				// The catch takes any exception, from a setter or from addRadioClient, and logs
				// only the radio name, so the exception details are not kept.
				string message = radioFound.Name + ": Radio client error";
				Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
			}
		}

		/// <summary>
		/// This method gets called when the underlying WiFi library reports that a radio was lost.
		/// It creates a timer object and waits a few seconds, then the WiFiRadioProgrammingEngine.OnTimedEvent method
		/// handles the lost radio.
		/// </summary>
		/// <param name="radioNameLost"></param>
		public void LostRadioHandler(ref string radioNameLost)
		{
			// The timer is local. After this method returns, only the Elapsed lambda refers to it,
			// and OnTimedEvent stops and disposes it, so the loss is handled once.
			System.Timers.Timer aTimer = new System.Timers.Timer();
			try
			{
				// The loss is acted on 7000 ms later, not at the moment the library reports it.
				aTimer.Interval = 7000; //7sec
				// The ref parameter is copied into a local because a C# lambda cannot capture a
				// ref parameter.
				String _radioNameLost = radioNameLost;
				aTimer.Start();
				aTimer.Elapsed += (sender, e) => OnTimedEvent(_radioNameLost, aTimer);
			}
			catch (Exception e)
			{

				String message = radioNameLost + ": Error in WiFiRadioProgrammingEngine.LostRadioHandler() : \n" + e.Message + "\n" +
							"Inner Exception :\n" + e.InnerException + "\n" +
							"Stack Trace : \n" + e.StackTrace;
				Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
			}
		}

		/// <summary>
		/// Stops the timer, fails a pending task of the lost radio and removes its radio client
		/// </summary>
		/// <param name="radioNameLost"></param>
		/// <param name="aTimer"></param>
		public void OnTimedEvent(String radioNameLost, System.Timers.Timer aTimer)
		{
			// Stopping first keeps the AutoReset timer from calling this handler again every 7
			// seconds.
			aTimer.Stop();
			aTimer.Dispose();
			string message = radioNameLost + ": RADIO LOST!";
			Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
			// Only a radio that still has a WIFI connection with a task in progress has a task
			// that can be failed.
			if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radioNameLost) && ConnectionManager.GetConnectionManager()[radioNameLost, RadioConnType.WIFI].Currentprogress != null)
			{
				if (ConnectionManager.GetConnectionManager()[radioNameLost, RadioConnType.WIFI].Currentprogress.CurrentAction == ActionType.GetFile)
				{
					// During a GetFile, this timer thread pauses 500 ms before the status is
					// checked again below.
					Thread.Sleep(500);
				}
				
				// The connection is looked up again because it may be gone after the pause. Only a
				// task still Unprocessed is failed, so a task that already finished keeps its
				// result.
				if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radioNameLost) && ConnectionManager.GetConnectionManager()[radioNameLost, RadioConnType.WIFI].Currentprogress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Unprocessed)
				{
					var WiFiConnection = (WIFIConnection)ConnectionManager.GetConnectionManager()[radioNameLost, RadioConnType.WIFI];
					// Stops the connection's unresponsive timer before the task is ended as Failed
					// with the text "Radio connection Lost".
					WiFiConnection.UnresponsiveTimer.Stop();
					WIFIStatusEndUpdate(WiFiConnection.Currentprogress, ConnectionManager.GetConnectionManager()[radioNameLost, RadioConnType.WIFI].Report, RadioTaskProgress.ProgressStatusEnum.Failed, "Radio connection Lost", radioNameLost, true, true);
				}
			}
			// Removing the entry means later callbacks under this name no longer update status or
			// notify toprogress until a new entry is created.
			if (cmdstatus.ContainsKey(radioNameLost))
			{
				cmdstatus.Remove(radioNameLost);
			}
			// Runs for every lost radio, whether or not it had a task.
			lostRadioClient(radioNameLost);
		}

		/// <summary>
		/// Maps each get-file status to cmdstatus. STARTED and PERCENT keep it Unprocessed without
		/// notifying; COMPLETED sets Successful; STOPPED, ERROR and any unlisted value set Failed.
		/// COMPLETED, STOPPED and the error cases also notify toprogress. Result text is appended
		/// only for a radio in discoveredRadiosList, but the status update does not depend on that
		/// list.
		/// </summary>
		public void GetFileHandler(string radioID, RadioClient.eGETFILESTATUS responseType, float percent, byte[] responsePayload)
		{
			switch (responseType)
			{
				case RadioClient.eGETFILESTATUS.GETFILE_COMPLETED:
					{
						string message = radioID + ": GETFILE_COMPLETED";
						Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
						if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
						{
							SetResultsTextAppend("Get File Completed");
						}
						else
						{
							string message2 = "Radio not found in discoveredRadiosList inGetFileHandler()";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message2);
						}
						if (cmdstatus.ContainsKey(radioID))
						{
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
							}
						}
						break;
					}
				case RadioClient.eGETFILESTATUS.GETFILE_PERCENT:
					{
						string message = radioID + ": GETFILE_PERCENT";
						Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
						if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
						{
							// percent is a float, so a 42.5 percent report appends text such as
							// "Get File : 42.5%".
							SetResultsTextAppend("Get File : " + percent.ToString() + "%");
						}
						else
						{
							string message2 = "Radio not found in discoveredRadiosList inGetFileHandler()";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message2);
						}
						if (cmdstatus.ContainsKey(radioID))
						{
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Unprocessed;
						}
						break;
					}
				case RadioClient.eGETFILESTATUS.GETFILE_STARTED:
					{
						string message = radioID + ": GETFILE_STARTED";
						Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
						if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
						{
							SetResultsTextAppend("Get File Started");
						}
						else
						{
							string message2 = "Radio not found in discoveredRadiosList inGetFileHandler()";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message2);
						}
						if (cmdstatus.ContainsKey(radioID))
						{
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Unprocessed;
						}
						break;
					}
				case RadioClient.eGETFILESTATUS.GETFILE_STOPPED:
					{
						string message = radioID + ": GETFILE_STOPPED";
						Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
						if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
						{
							SetResultsTextAppend("Get File Stopped");
						}
						else
						{
							string message2 = "Radio not found in discoveredRadiosList inGetFileHandler()";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message2);
						}

						if (cmdstatus.ContainsKey(radioID))
						{
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
						}
						break;
					}
				case RadioClient.eGETFILESTATUS.GETFILE_ERROR:
				// The default label shares the error branch, so any unlisted status code is
				// handled as a failure, and the payload is converted by ByteArrayToString into the
				// failure text.
				default:
					{
						string message = radioID + ": GETFILE_ERROR";
						Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
						if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
						{
							SetResultsTextAppend("Get File FAILURE: " + ByteArrayToString(responsePayload));
						}
						else
						{
							string message2 = "Radio not found in discoveredRadiosList inGetFileHandler()";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message2);
						}

						if (cmdstatus.ContainsKey(radioID))
						{
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
						}
						break;
					}
			}

		}

		public void SessionHandlerCallback(string radioID, RadioClient.eSESSION start)
		{
			// Built before the switch because it is the failure text for deny, error,
			// connection-failed, no-connection and unknown events; lost-connection uses the
			// "FailRadioProg" translation instead.
			string sessionBusy = radioID + ": " + Translate.Translate("SessionBusyMsg");
			// Stays null when the radio has no WIFI connection, and the failure branches then skip
			// ending its task.
			WIFIConnection wifiConnection = null;
			if (ConnectionManager.GetConnectionManager()[RadioConnType.WIFI].Contains(radioID))
			{
				wifiConnection = (WIFIConnection)ConnectionManager.GetConnectionManager()[radioID, RadioConnType.WIFI];
			}
			switch (start)
			{
				// OPEN, HB_REQ and CLOSED are all counted as success. Nothing happens for a radio
				// without a cmdstatus entry.
				case RadioClient.eSESSION.SESSION_OPEN:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_OPEN";
							Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
							}
						}
						break;
					}
				case RadioClient.eSESSION.SESSION_HB_REQ:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_HB_REQ";
							Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
							}
						}
						break;
					}
				case RadioClient.eSESSION.SESSION_CLOSED:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_CLOSED";
							Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
							}
						}
						break;
					}
				// Each failure branch sets Failed, notifies toprogress, calls
				// UpdateWIFIRadioStatus with true, then ends the current task if the connection
				// has both a progress and a report. All of this is skipped when the radio has no
				// cmdstatus entry.
				case RadioClient.eSESSION.SESSION_DENY:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_DENY";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
							UpdateWIFIRadioStatus(radioID, true);
							if (wifiConnection != null && wifiConnection.Currentprogress != null)
							{
								if (wifiConnection.Report != null)
								{
									// The task is ended under the connection's RadioSerialNumber
									// rather than the radioID given to this callback.
									WIFIStatusEndUpdate(wifiConnection.Currentprogress, wifiConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, sessionBusy, wifiConnection.RadioSerialNumber, true, true);
								}
							}
						}
						break;
					}
				case RadioClient.eSESSION.SESSION_ERROR:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_ERROR";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
							UpdateWIFIRadioStatus(radioID, true);
							if (wifiConnection != null && wifiConnection.Currentprogress != null)
							{
								if (wifiConnection.Report != null)
								{
									WIFIStatusEndUpdate(wifiConnection.Currentprogress, wifiConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, sessionBusy, wifiConnection.RadioSerialNumber, true, true);
								}
							}
						}
						// Unlike the status update above, this removal does not depend on
						// cmdstatus. Only SESSION_ERROR and SESSION_ERROR_CONN_FAILED clear the
						// radio from getinfolist.
						if (getinfolist.Contains(radioID))
						{
							getinfolist.Remove(radioID);						
						}
						break;
					}
				case RadioClient.eSESSION.SESSION_ERROR_CONN_FAILED:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_ERROR_CONN_FAILED";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
							UpdateWIFIRadioStatus(radioID, true);
							if (wifiConnection != null && wifiConnection.Currentprogress != null)
							{
								if (wifiConnection.Report != null)
								{
									WIFIStatusEndUpdate(wifiConnection.Currentprogress, wifiConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, sessionBusy, wifiConnection.RadioSerialNumber, true, true);
								}
							}
						}
						if (getinfolist.Contains(radioID))
						{
							getinfolist.Remove(radioID);
						}
						break;
					}
				// Lost connection is the only failure branch that does not call
				// UpdateWIFIRadioStatus, and it reports a failed programming run rather than a
				// busy session.
				case RadioClient.eSESSION.SESSION_ERROR_LOST_CONN:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_ERROR_LOST_CONN";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
							if (wifiConnection != null && wifiConnection.Currentprogress != null)
							{
								if (wifiConnection.Report != null)
								{
									WIFIStatusEndUpdate(wifiConnection.Currentprogress, wifiConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, Translate.Translate("FailRadioProg").ToString(), wifiConnection.RadioSerialNumber, true, true);
								}
							}
						}
						break;
					}
				case RadioClient.eSESSION.SESSION_ERROR_NO_CONN:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": SESSION_ERROR_NO_CONN";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
							UpdateWIFIRadioStatus(radioID, true);
							if (wifiConnection != null && wifiConnection.Currentprogress != null)
							{
								if (wifiConnection.Report != null)
								{
									WIFIStatusEndUpdate(wifiConnection.Currentprogress, wifiConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, sessionBusy, wifiConnection.RadioSerialNumber, true, true);
								}
							}
						}
						break;
					}
				default:
					{
						if (cmdstatus.ContainsKey(radioID))
						{
							string message = radioID + ": UNKNOWN SESSION ERROR";
							Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
							cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
							if (toprogress != null)
							{
								toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
							}
							UpdateWIFIRadioStatus(radioID, true);
							if (wifiConnection != null && wifiConnection.Currentprogress != null)
							{
								if (wifiConnection.Report != null)
								{
									WIFIStatusEndUpdate(wifiConnection.Currentprogress, wifiConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed, sessionBusy, wifiConnection.RadioSerialNumber, true, true);
								}
							}
						}
						break;
					}
			}
		}

		/// <summary>
		/// A responseType of 0 means success, and any other value means failure. Success also needs
		/// the radio in discoveredRadiosList, otherwise a 0 response is still recorded as Failed.
		/// For example, 0 from a listed radio sets scquirestatus to true and cmdstatus to
		/// Successful, then notifies toprogress.
		/// </summary>
		public void AcquireHandler(string radioID, ushort responseType, ushort responsePayload)
		{

			if (responseType == 0)
			{
				if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
				{
					// Adds the key on the first acquire and overwrites it afterwards, so repeated
					// acquires leave a single entry.
					if (!scquirestatus.ContainsKey(radioID))
					{
						scquirestatus.Add(radioID, true);
					}
					else
                    {
						scquirestatus[radioID] = true;
                    }
					if (cmdstatus.ContainsKey(radioID))
					{
						cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;

						if (toprogress != null)
						{
							toprogress(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
						}
					}
					string message = radioID + ": RADIO ACQUIRE SUCCESSFUL";
					Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
				}
				else
				{
					if (cmdstatus.ContainsKey(radioID))
					{
						cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
						if (toprogress != null)
						{
							toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
						}
					}
					string message = "Radio not found in discoveredRadiosList inAcquireHandler()";
					Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
				}
			}
			else
			{
				// A non-zero response marks the command Failed but leaves scquirestatus unchanged,
				// so an earlier acquire is still recorded.
				if (cmdstatus.ContainsKey(radioID))
				{
					cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
					if (toprogress != null)
					{
						toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
					}
				}
				string message = radioID + ": RADIO ACQUIRE FAILED, PAYLOAD : {0}" + responsePayload;
				Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
			}
		}

		/// <summary>
		/// Mirrors AcquireHandler: a 0 response from a listed radio sets scquirestatus to false and
		/// the command to Successful, and anything else sets Failed.
		/// </summary>
		public void ReleaseHandler(string radioID, ushort responseType, ushort responsePayload)
		{

			if (responseType == 0)
			{
				if (WiFiRadioOperation.discoveredRadiosList.ContainsKey(radioID))
				{
					if (!scquirestatus.ContainsKey(radioID))
					{
						scquirestatus.Add(radioID, false);
					}
					else
					{
						scquirestatus[radioID] = false;
					}
					if (cmdstatus.ContainsKey(radioID))
					{
						cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Successful;
						if (toprogress != null)
						{
							toprogress(RadioTaskProgress.ProgressStatusEnum.Successful, radioID);
						}
					}
					string message = radioID + ": RADIO RELEASE SUCCESSFUL";
					Logger.Log(RPMLogType.Info, "WiFiRadioProgrammingEngine", message);
				}
				else
				{
					if (cmdstatus.ContainsKey(radioID))
					{
						cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
						if (toprogress != null)
						{
							toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
						}
					}
					string message = "Radio not found in discoveredRadiosList inReleaseHandler()";
					Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
				}
			}
			else
			{
				// On a non-zero response the log is written before the status update, and
				// scquirestatus keeps its previous value.
				string message = radioID + ": RADIO RELEASE FAILED, PAYLOAD : {0}" + responsePayload;
				Logger.Log(RPMLogType.Error, "WiFiRadioProgrammingEngine", message);
				if (cmdstatus.ContainsKey(radioID))
				{
					cmdstatus[radioID] = RadioTaskProgress.ProgressStatusEnum.Failed;
					if (toprogress != null)
					{
						toprogress(RadioTaskProgress.ProgressStatusEnum.Failed, radioID);
					}
				}
			}
		}

		/// <summary>
		/// Returns the text after the first '=' in the entry at the first index returned for
		/// inputValue, or defaultValue when the lookup returns null.
		/// </summary>
		private String getValueFromVersionGetInfoResponse(string inputValue, List<string> getInfoResponse, string defaultValue)
		{
			String returnValue = defaultValue;
			List<int> idx = CommonFunctionalities.GetIdxListFromStrListForVal(getInfoResponse, inputValue);
			if (idx != null)
			{
				// For an entry "SW_VERSION=1.2.3" this yields "1.2.3". With no '=' in the entry,
				// IndexOf gives -1 and Substring(0) returns the whole entry.
				returnValue = getInfoResponse[idx[0]].Substring(getInfoResponse[idx[0]].IndexOf('=') + 1);
			}
			return returnValue;
		}
	
	}
}
