using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace libNetRadioDiscovery
{
    public class Log
    {
		public enum EventType {WARNING, ERROR, INFORMATION};
		#region Static Variables
		private static bool writeToCSV = false;
		private static bool writeToFile = false;
		private static bool writeToEventLog = false;
        private static bool writeOnlyErrorsToEventLog = false;
		private static string appName = "Jalvelin RPM2";
		private static string dateFormat = "yyyy-MM-dd";
		private static string dateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
		#endregion

        #region Public Static Properties
		public static bool WriteToCSV
		{
			get {return writeToCSV;}
			set {writeToCSV = value;}
		}
		public static bool WriteToFile
		{
			get {return writeToFile;}
			set {writeToFile = value;}
		}
		public static bool WriteToEventLog
		{
			get { return writeToEventLog; }
			set { writeToEventLog = value; }
		}
        public static bool WriteOnlyErrorsToEventLog
        {
            get { return writeOnlyErrorsToEventLog; }
            set { writeOnlyErrorsToEventLog = value; }
        }
        public static string AppName
		{
			get {return appName;}
			set {appName = value;}
		}
		public static string DateFormat
		{
			get { return dateFormat; }
			set { dateFormat = value; }
		}
		public static string DateTimeFormat
		{
			get { return dateTimeFormat; }
			set { dateTimeFormat = value; }
		}
		#endregion

		#region Message and Helper Methods
		public static void Message(string mess, EventType type, int id, bool continueLogging = true)
		{
			//Get the current Date Time
			DateTime now = DateTime.Now;
			//Format the date and time according to user configuration
			string df = GetDate(now);
			string dtf = GetDateTime(now);
			//Get the full path to the log file
			string path = GetLogPath(df);
		}
		public static void Message(string mess, EventType type, int id, string radioId, bool continueLogging = true,
			[CallerMemberName] string methodName = "")
		{
			//Get the current Date Time
			DateTime now = DateTime.Now;
			//Format the date and time according to user configuration
			string df = GetDate(now);
			string dtf = GetDateTime(now);
			//Get the full path to the log file
			string path = GetLogPath(df);
		}

        /// <summary>
        /// async void means callers cannot await or observe completion, and exceptions that escape
        /// after an await would not reach the caller; the catch below keeps them inside.
        /// </summary>
        private static async void AppendMessageToCsvFile(string mess, EventType type, string dtf, string path, int msgId,
			string radioId = "", string methodName = "", bool retry = true)
        {
            try
            {
				// The folder is created here because File.CreateText and File.AppendText do not
				// create missing directories; without this, the first write on a new machine
				// throws DirectoryNotFoundException.
				if(!Directory.Exists(string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppName)))
				{
					Directory.CreateDirectory(string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppName));
				}
				// Commas are swapped for semicolons so the message stays one CSV column; e.g.
				// "a,b" is stored as "a;b". The other fields are written unescaped, so radioId and
				// methodName must not contain commas.
				string outputMessage = mess.Replace(",", ";");
				// Only Environment.NewLine is replaced ("\r\n" on Windows); a lone "\n" in the
				// message still breaks the row across lines.
				outputMessage = outputMessage.Replace(Environment.NewLine, "{nL}");
                //If the file doesnt exist then create the heading
				if(!File.Exists(path))
                {
					using (StreamWriter sw = File.CreateText (path)) {
						await sw.WriteLineAsync (string.Format ("{0},{1},{2},{3},{4},{5}", 
							"Date Time (Format: yyyy-mm-dd hh:mm:ss.000)", "Type of Message", 
							"Message ID", "Radio ID", "Method Name", "Message ({nL} represents NewLine"));
						await sw.WriteLineAsync (string.Format ("{0},{1},{2},{3},{4},{5}", 
							dtf, type.ToString (), msgId.ToString (), radioId, methodName, outputMessage));
					}
                }
                //Append current message to the log
                else
                {
					using (StreamWriter sw = File.AppendText(path))
                    {
						await sw.WriteLineAsync(string.Format("{0},{1},{2},{3},{4},{5}", dtf, type.ToString(), 
							msgId.ToString(), radioId, methodName, outputMessage));
                    }
                }
            }
			catch(Exception e)
            {
				if (WriteToEventLog) {
					AddMessageToEventLog (string.Format ("Error writing to log file, {0}", e.Message), EventType.ERROR, dtf, path, 0);
					AddMessageToEventLog ("Writing log file have been disabled.", EventType.INFORMATION, dtf, path, 0);
				}
                
				if(retry)
				{
					// The retry passes retry=false, so at most two attempts are made and a
					// persistent failure cannot recurse without end.
					AppendMessageToCsvFile(mess, type, dtf, path, msgId, radioId, methodName, false);
				}
            }
        }
		private static async void AppendMessageToFile(string mess, EventType type, string dtf, string path, int id,
			string radioId = "", string methodName = "", bool retry = true)
        {
			try
			{
				if(!Directory.Exists(string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppName)))
				{
					Directory.CreateDirectory(string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppName));
				}
				//Some formatting issues mean that we need to format the indenting according to the lenght of some of the variables
				string tabStr;
				string tabStrMethName;
				// Type names of up to 7 characters (ERROR, WARNING) get two tabs and INFORMATION
				// (11) gets one, so the EventID column lines up at the next tab stop.
				tabStr = type.ToString().Length > 7 ? "\t" : "\t\t";
				// Longer method names take fewer tabs so the message column starts at the same tab
				// stop; e.g. a 10-character name falls in the 8–11 band and gets five tabs.
				if(methodName.Length >= 24)
				{
					tabStrMethName = "\t";
				}
				else if(methodName.Length >= 20)
				{
					tabStrMethName = "\t\t";
				}
				else if(methodName.Length >= 16)
				{
					tabStrMethName = "\t\t\t";
				}
				else if(methodName.Length >= 12)
				{
					tabStrMethName = "\t\t\t\t";
				}
				else if(methodName.Length >= 8)
				{
					tabStrMethName = "\t\t\t\t\t";
				}
				else
				{
					tabStrMethName = "\t\t\t\t\t\t";
				}
				//if the file doesnt exist then create a new log file and write this message to it
				if(!File.Exists(path))
				{
					using (StreamWriter sw = File.CreateText (path)) {
						await sw.WriteLineAsync (string.Format ("{0}\t{1}{2}[EventID {3}]\t{4}\t{5}{6}{7}", dtf, 
							type.ToString (), tabStr, id.ToString (), radioId, methodName, tabStrMethName, mess));
					}
				}
				//if the file does exist then append the message to the end of it
				else
				{
					using (StreamWriter sw = File.AppendText(path))
					{
						await sw.WriteLineAsync(string.Format("{0}\t{1}{2}[EventID {3}]\t{4}\t{5}{6}{7}", dtf, type.ToString(), 
							tabStr, id.ToString(), radioId, methodName, tabStrMethName, mess));
					}
				}
			}
			catch(Exception e)
			{
				if (WriteToEventLog) {
					AddMessageToEventLog (string.Format ("Error writing to log file, {0}", e.Message), EventType.ERROR, dtf, path, 0);
					AddMessageToEventLog ("Writing log file have been disabled.", EventType.INFORMATION, dtf, path, 0);
				}

                if(retry)
                {
					AppendMessageToFile(mess, type, dtf, path, id, radioId, methodName, false);
                }
			}
		}
		private static void AddMessageToEventLog(string mess, EventType type, string dtf, string path, int id,
			string methodName = "")
        {
			try
			{
	            if(type != EventType.ERROR)
	            {
					// With WriteOnlyErrorsToEventLog set, warnings and information are dropped
					// before any event log access is tried.
					if(WriteOnlyErrorsToEventLog)return;
	            }

				//If the EventLog source has not already been registered then we need to register it
				//Note: This will currently only work if the user runs the software as Administrator once, so that the 
				//Application Log will be registered properly
				EventLog eventLog = new EventLog();

				// SourceExists and CreateEventSource need administrative rights the first time;
				// otherwise a SecurityException is thrown and caught below.
				if(!(EventLog.SourceExists(AppName)))
				{
					EventLog.CreateEventSource(AppName, "Jalvelin RPM2 EventLog");
				}

				eventLog.Source = AppName;
				eventLog.EnableRaisingEvents = true;
				//According to the event type set the equivalent Entry Type
				EventLogEntryType logEntryType = EventLogEntryType.Error;
				// logEntryType starts as Error, so any enum value not listed in the cases is
				// written as an error.
				switch (type)
				{
					case EventType.ERROR:
						logEntryType = EventLogEntryType.Error;
						break;
					case EventType.INFORMATION:
						logEntryType = EventLogEntryType.Information;
						break;
					case EventType.WARNING:
						logEntryType = EventLogEntryType.Warning;
						break;
					default:
						break;
				}
				//Write the Event Log entry
				eventLog.WriteEntry(string.Format("{0}: {1}", methodName, mess), logEntryType, id); 
			}
			catch(System.Security.SecurityException e)
            {
                if(WriteToFile)
                {
					// WriteToEventLog is cleared only when WriteToFile is set; if file logging is
					// off, later calls will try the event log again.
					WriteToEventLog = false;
					// These fallback writes go through AppendMessageToFile, whose own failure path
					// calls back here only while WriteToEventLog is true; clearing it above ends
					// that loop.
					AppendMessageToFile(string.Format("Security Exeption: {0}", e.Message), EventType.ERROR, dtf, path, id);
					AppendMessageToFile("Run this software as Administrator once to solve the problem.", EventType.INFORMATION, dtf, path, id);
					AppendMessageToFile("Event log entries have been disabled.", EventType.INFORMATION, dtf, path, id);
				}
			}
			catch(Exception e)
			{
				if(WriteToFile)
				{
					WriteToEventLog = false;
					AppendMessageToFile(e.Message, EventType.ERROR, dtf, path, id);
					AppendMessageToFile("Event log entries have been disabled.", EventType.INFORMATION, dtf, path, id);
				}
			}
		}	
		private static string GetCsvPath(string df)
		{
			// Files are named by DateFormat, so the default "yyyy-MM-dd" gives one file per day,
			// e.g. 2024-03-07.csv under the AppName folder.
			return string.Format(@"{0}\{1}\{2}.csv", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppName, df);
		}
		private static string GetLogPath(string df)
		{
			return string.Format(@"{0}\{1}\{2}.txt", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppName, df);
		}
		private static string GetDateTime(DateTime datetime)
		{
			return datetime.ToString (DateTimeFormat);
		}
		private static string GetDate(DateTime datetime)
		{
			return datetime.ToString(DateFormat);
		}
		public static string GetCurrentMethod()
		{
            StackTrace stackTrace = new StackTrace();
            // Frame 1 is the caller of this method; frame 0 would be GetCurrentMethod itself.
            return stackTrace.GetFrame(1).GetMethod().Name;
		}
		public static void ClearLogFile ()
		{
			DateTime now = DateTime.Now;
			string df = GetDate(now);
			string dtf = GetDateTime(now);
			string path = GetLogPath(df);
			try
			{
				// Only an existing file is truncated; the day's file is never created here.
				if(File.Exists(path))
				{
					using (StreamWriter sw = File.CreateText(path))
					{
						// File.CreateText truncates the file, and this leaves a single empty line
						// rather than a zero-length file.
						sw.WriteLine("");
					}
				}
			}
			catch(Exception e)
			{
				if (WriteToEventLog) {
					AddMessageToEventLog (string.Format ("Error writing to log file, {0}", e.Message), EventType.ERROR, dtf, path, 0);
					AddMessageToEventLog ("Writing log file have been disabled.", EventType.INFORMATION, dtf, path, 0);
					// WriteToFile is turned off only when the event log is enabled, alongside the
					// notice recorded there.
					WriteToFile = false;
				}
			}
		}
		#endregion
    }
}
