/*
 * Collects the fields of one audit record for a radio programming action and renders them as a
 * labelled text block for the event log. Settable fields start at placeholder values from
 * InitiliseFields, while the timestamps, user and host are computed afresh on each read.
 * PrepareRPMFormat walks colNames in order and turns each label into one output line through a
 * switch. ClearFields restores the placeholders so the object can hold the next record. The
 * constructor also reads an Id-to-name table of radio types from RadioTypes.xml beside the
 * assembly, which GetRadioNameById searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Net;
using System.Reflection;

namespace Jalvelin.RPM.AuditLogger
{
    public class RPMLogData : IRPMLogData, IRPMLogCommonData
    {
        private string _title;
        private string _radioESN;
        private string _radioType;
        private string _radioConnection;
        private string _action;
        private List<string> _actionParameters;
        private string _activatePersonality;
        private string _result;
        private string _aacLicenseType;
        private string _aacValidation;
        private string _radioConnectionStatus;

        /// <summary>
        /// Id-to-name pairs read from RadioTypes.xml by the constructor; the list stays empty when
        /// that file is absent.
        /// </summary>
        private List<RadioNames> lstOfRadioNames;
        /// <summary>
        /// Twelve-hour pattern with an AM/PM designator, applied together with DateTimeFormat, so
        /// 14:05:09 prints its time part as 02:05:09 PM and the slashes print as '/'.
        /// </summary>
        private string format = "MM/dd/yyyy hh:mm:ss tt";
        /// <summary>
        /// The order here is the order of lines in PrepareRPMFormat's output. Each entry must match
        /// a case label there character for character, because an entry with no matching case falls
        /// to default and prints nothing.
        /// </summary>
        private string[] colNames = new string[] { "Title", "Timestamp (GMT)", "Timestamp (local)", "Initiated By", "Initiated From Machine", "AAC License Type", "AAC Validation", "Radio ESN", "Radio Type", "Radio Connection", "Radio Connection Status", "Action", "Action Parameters", "Activate Personality", "Result" };

        public RPMLogData()
        {
            InitiliseFields();

            lstOfRadioNames = new List<RadioNames>();
            // StartUp runs after the list is created because LoadXmlFile adds into
            // lstOfRadioNames; any exception from reading the XML passes out of the constructor.
            StartUp();
        }

        /// <summary>
        /// Clear Fields after logging current values
        /// </summary>
        public void ClearFields()
        {
            // Gives ActionParameters a new list rather than emptying the old one, so a list passed
            // in through the setter is not altered by the reset.
            InitiliseFields();
        }

        private void InitiliseFields()
        {
            _title = string.Empty;
            _radioESN = "Unknown";
            _radioType = "Unknown";
            _radioConnection = "Failed";
            _action = "Unknown";
            _actionParameters = new List<string>();
            _activatePersonality = "N/A";
            _result = "Not Completed";
            _aacLicenseType = "Unknown";
            _aacValidation = "Failed";
            _radioConnectionStatus = "Failed";

            // Seeding the list with one 'N/A' makes an untouched record print N/A;
            // PrepareRPMFormat strips this placeholder once real parameters have been added after
            // it.
            _actionParameters.Add("N/A");
        }

        public string Title { get { return _title; } set { _title = value; } }
        public string RadioESN { get { return _radioESN; } set { _radioESN = value; } }
        public string RadioType { get { return _radioType; } set { _radioType = value; } }
        public string RadioConnection { get { return _radioConnection; } set { _radioConnection = value; } }
        public string Action { get { return _action; } set { _action = value; } }
        /// <summary>
        /// The setter stores the caller's list itself, and PrepareRPMFormat later removes 'N/A'
        /// entries from that same list.
        /// </summary>
        public List<string> ActionParameters { get { return _actionParameters; } set { _actionParameters = value; } }
        public string ActivatePersonality { get { return _activatePersonality; } set { _activatePersonality = value; } }
        public string Result { get { return _result; } set { _result = value; } }
        public string AACLicenseType { get { return _aacLicenseType; } set { _aacLicenseType = value; } }
        public string AACValidation { get { return _aacValidation; } set { _aacValidation = value; } }
        public string RadioConnectionStatus { get { return _radioConnectionStatus; } set { _radioConnectionStatus = value; } }

        /// <summary>
        /// GMT of PC
        /// </summary>
        public DateTime GmtTimeStamp { get { return DateTime.UtcNow; } }
        /// <summary>
        /// Datetime Format
        /// </summary>
        public DateTimeFormatInfo DateTimeFormat
        {
            get
            {
                // CreateSpecificCulture returns a new writable culture on each read, so setting
                // DateSeparator here leaves shared culture data alone and '/' in the pattern
                // prints as '/' whatever the machine's culture is.
                DateTimeFormatInfo df = CultureInfo.CreateSpecificCulture("en-US").DateTimeFormat;
                df.DateSeparator = "/";
                return df;
            }
        }
        /// <summary>
        /// local time
        /// </summary>
        public DateTime LocalTimeStamp
        {
            get
            {
                // Dropping the cached zone data before reading the clock lets a time-zone change
                // made while the process runs show up in the local stamp.
                TimeZoneInfo.ClearCachedData();
                TimeZoneInfo localZone = TimeZoneInfo.Local;
                return TimeZoneInfo.ConvertTime(DateTime.Now, localZone);
            }
        }
        /// <summary>
        /// present logged on user
        /// </summary>
        public string InitiatedBy { get { return Environment.UserDomainName + "\\" + Environment.UserName; } }
        /// <summary>
        /// System name
        /// </summary>
        public string InitiatedFromMachine { get { return Dns.GetHostName(); } }

        /// <summary>
        /// Aggregate starts from the empty string and keeps whichever string is longer, the later
        /// one on a tie, so an empty array gives 0; for colNames it gives 23, the length of 'Radio
        /// Connection Status'.
        /// </summary>
        private int GetMaxLength(string[] collectionRPMField)
        {
            return collectionRPMField.Aggregate("", (max, cur) => max.Length > cur.Length ? max : cur).Length;
        }

        public string PrepareRPMFormat()
        {
            string printLines = string.Empty;
            int maxLength = GetMaxLength(colNames);

            StringBuilder sbRPMLogFormat = new StringBuilder();
            string epformat = string.Empty;

            for (int i = 0; i < colNames.Length; i++)
            {
                epformat = GetFormatType(i);
                string formatName = colNames[i];
                switch (formatName)
                {
                    case "Title":
                        // Title and the host name are appended as literal text, so braces in
                        // either print as given.
                        string strFormat = "[ " + InitiatedFromMachine + " ] " + Title;
                        sbRPMLogFormat.Append(strFormat);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Timestamp (GMT)":
                        // The tab count after each label varies with the label's length so the
                        // colons land near the same column; the GMT and local stamps share one
                        // pattern and one culture.
                        sbRPMLogFormat.AppendFormat("{0} \t : {1}", formatName, GmtTimeStamp.ToString(format, DateTimeFormat));
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Timestamp (local)":
                        sbRPMLogFormat.AppendFormat("{0} \t : {1}", formatName, LocalTimeStamp.ToString(format, DateTimeFormat));
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Initiated By":
                        sbRPMLogFormat.AppendFormat("{0} \t\t : {1}", formatName, InitiatedBy);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Initiated From Machine":
                        sbRPMLogFormat.AppendFormat("{0} \t : {1}", formatName, InitiatedFromMachine);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "AAC License Type":
                        sbRPMLogFormat.AppendFormat("{0} \t : {1}", formatName, AACLicenseType);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "AAC Validation":
                        sbRPMLogFormat.AppendFormat("{0} \t\t : {1}", formatName, AACValidation);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Radio ESN":
                        sbRPMLogFormat.AppendFormat("{0} \t\t : {1}", formatName, RadioESN);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Radio Type":
                        sbRPMLogFormat.AppendFormat("{0} \t\t : {1}", formatName, RadioType);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Radio Connection":
                        sbRPMLogFormat.AppendFormat("{0} \t : {1}", formatName, RadioConnection);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Radio Connection Status":
                        sbRPMLogFormat.AppendFormat("{0} \t : {1}", formatName, RadioConnectionStatus);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Action":
                        sbRPMLogFormat.AppendFormat("{0} \t\t\t : {1}", formatName, Action);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Action Parameters":
                        // The label is written first with no value; the branches below add the
                        // value on the same line or a numbered list on the following lines.
                        sbRPMLogFormat.AppendFormat("{0} \t : ", formatName);

                        // Entries equal to 'N/A' are removed from the record's own list, not a
                        // copy, so the list stays changed after formatting. The default ['N/A']
                        // becomes empty, and ['N/A', 'Read', 'Write'] becomes ['Read', 'Write'].
                        for (int indexER = 0; indexER <= ActionParameters.Count - 1; indexER++)
                        {
                            if (ActionParameters[indexER] == "N/A")
                            {
                                ActionParameters.RemoveAt(indexER);
                            }
                        }

                        // An empty list prints N/A on the label line and a single value prints
                        // there too; more than one value starts a new line and numbers each from
                        // 1, e.g. '     1)  Read' then '     2)  Write'.
                        if (ActionParameters.Count == 0)
                        {
                            sbRPMLogFormat.AppendFormat("{0}", "N/A");
                            sbRPMLogFormat.AppendLine();
                        }
                        else if (ActionParameters.Count == 1)
                        {
                            sbRPMLogFormat.AppendFormat("{0}", ActionParameters[0]);
                            sbRPMLogFormat.AppendLine();
                        }
                        else if (ActionParameters.Count > 1)
                        {
                            int parameterIndex = 0;
                            sbRPMLogFormat.AppendLine();
                            foreach (string actionParameter in ActionParameters)
                            {
                                // Any 'N/A' still in the list is skipped here, and parameterIndex
                                // counts only printed entries, so the numbering has no gaps.
                                if (actionParameter != "N/A")
                                {
                                    sbRPMLogFormat.AppendFormat("     {0})  {1}", ++parameterIndex, actionParameter);
                                    sbRPMLogFormat.AppendLine();
                                }
                            }
                        }

                        break;
                    case "Activate Personality":
                        sbRPMLogFormat.AppendFormat("{0} \t : {1}", formatName, ActivatePersonality);
                        sbRPMLogFormat.AppendLine();
                        break;
                    case "Result":
                        sbRPMLogFormat.AppendFormat("{0} \t\t\t : {1}", formatName, Result);
                        sbRPMLogFormat.AppendLine();
                        break;
                    default:
                        break;

                }
            }

            return sbRPMLogFormat.ToString();
        }

        /// <summary>
        /// Indexes 0 to 9 take format0 and higher ones format1; both hold the same text, so every
        /// index returns '{0} \t : {1}'.
        /// </summary>
        private string GetFormatType(int index)
        {
            string format0 = "{0} \t : {1}";
            string format1 = "{0} \t : {1}";

            string epformat = string.Empty;
            if (index <= 9)
            {
                epformat = format0;
            }
            else
            {
                epformat = format1;
            }

            return epformat;
        }

        /// <summary>
        /// Linear search that trims the requested id and compares it case-sensitively with the
        /// stored Ids, which were trimmed on load. The first match wins and no match returns an
        /// empty string; a null radioId throws at Trim once the list has entries.
        /// </summary>
        public string GetRadioNameById(string radioId)
        {
            string name = string.Empty;
            foreach (var list in lstOfRadioNames)
            {
                if (list.Id.Equals(radioId.Trim()))
                {
                    name = list.Name;
                    break;
                }
            }
            return name;
        }

        private void LoadXmlFile(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            xmlDoc.XmlResolver = null;

            xmlDoc.Load(fileName);

            // Every element named Radio, at any depth, yields one entry. Each needs both Id and
            // Name attributes, since a missing attribute makes the lookup null and the .Value read
            // throws.
            XmlNodeList nodelist = xmlDoc.GetElementsByTagName("Radio");

            // The RadioNames(string, string) constructor and List.Add are looked up once before
            // the loop; each node then costs one constructor call and one Add, the same as
            // lstOfRadioNames.Add(new RadioNames(id, name)).
            ConstructorInfo constructor = typeof(RadioNames).
                GetConstructor(new Type[] { typeof(string), typeof(string) });

            MethodInfo threadAddMethod = typeof(List<RadioNames>).GetMethod("Add");

            // One argument array is reused for every Add call.
            object[] args = new object[1];

            foreach (XmlNode node in nodelist)
            {
                // Id and Name are trimmed before storing, which is why GetRadioNameById trims only
                // its argument.
                object threadInstance = constructor.Invoke(new object[] { node.GetRadioId().Trim(), node.GetRadioName().Trim() });

                if (threadInstance != null)
                {
                    args[0] = threadInstance;
                    threadAddMethod.Invoke(lstOfRadioNames, args);
                }
            }
        }

        private void StartUp(string xmlFileName = "")
        {
            // The path is always rebuilt from the folder of the running assembly, whatever
            // argument was given; with no RadioTypes.xml there, the radio list stays empty and no
            // error is raised.
            xmlFileName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\RadioTypes.xml";

            if (File.Exists(xmlFileName))
            {
                LoadXmlFile(xmlFileName);
            }
        }
    }

    /// <summary>
    /// Extension methods on XmlNode that read the Id and Name attributes of a Radio element for
    /// LoadXmlFile.
    /// </summary>
    public static class StringHelper
    {
        public static string GetRadioId(this XmlNode node)
        {
            return node.Attributes["Id"].Value;
        }

        public static string GetRadioName(this XmlNode node)
        {
            return node.Attributes["Name"].Value;
        }
    }
}
