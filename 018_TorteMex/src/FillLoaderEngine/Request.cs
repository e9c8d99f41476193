using System;
using System.Collections.Generic;
using System.Xml;

namespace TorteMex.FillLoaderEngine
{
	/// <summary>
	/// This class contains a command to be sent to the XG100P board, and the expected response(s) back.
	/// Performs conversions to and from XML format.
	/// </summary>
	public class Request
	{
		#region Timeout Constants

		/// <summary>
		/// This is the "standard" timeout for a command send.
		/// </summary>
		public const int StandardCommandTimeout = 3000;

		/// <summary>
		/// This is the timeout for a ResetAndZeroize command.
		/// </summary>
		public const int ResetAndZeroizeTimeout = 30000;

		#endregion Timeout Constants

		/// <summary>
		/// The ID of this request, for linking to failed preconditions, and
		/// to provide "next command" linking. Negative numbers are invalid
		/// </summary>
		private int id;

		/// <summary>
		/// The amount of time to wait to send an entire request. This is
		/// overridden by the actual board configuration.
		/// </summary>
		private int sendTimeout = StandardCommandTimeout;
		/// <summary>
		/// The total amount of time to wait for the *entire* receive to complete
		/// (request command is sent, board responds, and all responses are received).
		/// Each received response line must start within this timeframe
		/// </summary>
		private int receiveTimeout = StandardCommandTimeout;
		/// <summary>
		/// How many times we should retry this command if it fails
		/// </summary>
		private uint numRetries;
		/// <summary>
		/// The actual command to send to the XG100P
		/// </summary>
		private string commandText = "";
		/// <summary>
		/// The name of the engine to use for this request. Enumeration is in the Engine classes.
		/// </summary>
		private string engineOverride;
		/// <summary>
		/// This is the list of preconditions to be met before this request can be sent.
		/// </summary>
		private List<RequestPrecondition> preconditionList;
		/// <summary>
		/// This is a list of responses that we expect in receiving this request
		/// </summary>
		private List<RequestResponse> responsesExpectedList;
		/// <summary>
		/// This is the displayname used for user feedback
		/// </summary>
		private string displayName = "Programming Request";
		/// <summary>
		/// This is the received response, including all received
		/// lines that were expected for this request. Temporary for use by
		/// the Engine only.
		/// </summary>
		private RequestResponse receivedResponse;
		/// <summary>
		/// This flag denotes whether or not this request requires communications for successful execution
		/// </summary>
		private bool isCommsLossIsOKForThisRequest;

		/// <summary>
		/// This flag denotes the "scalable timeout" parameter for this command. This is used by
		/// high-powered amplifiers to tell the system to increase the timeout for this specific request
		/// </summary>
		private bool scaleTimeout = true;

		/// <summary>
		/// This flag denotes whether to use a newline at the end of the command or not.
		/// </summary>
		private bool useNewline = true;

		/// <summary>
		/// This flag denotes whether the software should send using XModem or not.
		/// This is used for indicating that we are changing a baud rate so it knows to do math
		/// to swap to the new baud rate for the response.
		/// </summary>
		private bool useXModem;

		/// <summary>
		/// This flag denotes if we're changing a communications parameter
		/// </summary>
		private bool willCommParamChange;

		/// <summary>
		/// This denotes which comm param will be changed upon successful send of this command
		/// </summary>
		private TransportParams commParamIDToChange;

		/// <summary>
		/// This denotes the comm param value we will change it to on successful send of this command
		/// </summary>
		private object commParamVal;

		#region Constants for XML

		protected const string xmlNodeRequest = "Request";
		protected const string xmlNodePreconditions = "Preconditions";
		protected const string xmlNodeSendTimeout = "SendTimeout";
		protected const string xmlNodeReceiveTimeout = "ReceiveTimeout";
		protected const string xmlNodeRetries = "Retries";
		protected const string xmlNodeCommand = "Command";
		protected const string xmlNodeEngineOverride = "EngineOverride";
		protected const string xmlNodeResonses = "Responses";
		protected const string xmlNodeReceivedResponse = "ReceivedResponse";

		protected const string xmlATTRID = "ID";
		protected const string xmlATTRDisplayName = "DisplayName";
		protected const string xmlATTRCommsLossAllowed = "CommsLossAllowed";
		protected const string xmlATTRScaleTimeout = "ScaleTimeout";
		protected const string xmlATTRUseNewline = "UseNewline";
		protected const string xmlATTRUseXModem = "UseXModem";


		#endregion XML Constants

		/// <summary>
		/// This flag indicates the type of command this is being sent
		/// </summary>
		private int commandType;
		/// <summary>
		/// The XML node name to trigger for command type
		/// </summary>
		protected const string xmlNodeCommandType = "CommandType";

		/// <summary>
		/// CommandType values by the names the firmware scripts use.
		/// </summary>
		public static class RequestCommandType
		{
			public const int String = TransportMessageType.ASCII, InputFile = TransportMessageType.WRITE;
		}

		#region Constructors

		/// <summary>
		/// This is the default constructory
		/// </summary>
		public Request()
		{
			// Both lists are always created so AddPrecondition, AddResponse and ToXml can use them
			// without null checks, even on a request with no preconditions or responses.
			preconditionList = new List<RequestPrecondition>();
			responsesExpectedList = new List<RequestResponse>();
		}

		/// <summary>
		/// This creates a new request and sets all the command variables in it.
		/// </summary>
		/// <param name="reqID">The ID of this request</param>
		/// <param name="givenSendTimeout">The sendTimeout</param>
		/// <param name="givenReceiveTimeout">The receive timeout</param>
		/// <param name="command">The request command to send</param>
		public Request(int reqID, int givenSendTimeout, int givenReceiveTimeout, string command)
		{
			// No value is checked here: a negative ID, a zero timeout or a null command are stored
			// as given.
			id = reqID;
			sendTimeout = givenSendTimeout;
			receiveTimeout = givenReceiveTimeout;
			commandText = command;
			preconditionList = new List<RequestPrecondition>();
			responsesExpectedList = new List<RequestResponse>();
		}

		/// <summary>
		/// This is a copy constructor for a Request
		/// </summary>
		/// <param name="other"></param>
		public Request(Request other)
		{
			id = other.id;
			sendTimeout = other.sendTimeout;
			receiveTimeout = other.receiveTimeout;
			commandText = other.commandText;
			engineOverride = other.engineOverride;
			numRetries = other.numRetries;
			// The lists are new, but the precondition and response objects in them are shared with
			// the source request, so changing one through either request changes both.
			preconditionList = new List<RequestPrecondition>(other.preconditionList);
			// The received response and the comm parameter change fields (flag, ID and value) are
			// not copied here, so a copy starts with NextRequestID at EndID and CommParamChange
			// false.
			responsesExpectedList = new List<RequestResponse>(other.responsesExpectedList);
			displayName = other.displayName;
			isCommsLossIsOKForThisRequest = other.isCommsLossIsOKForThisRequest;
			useNewline = other.useNewline;
			scaleTimeout = other.scaleTimeout;
			useXModem = other.useXModem;
			commandType = other.commandType;
		}

		/// <summary>
		/// This constructor creates a Request based on an XML node.
		/// </summary>
		/// <param name="requestNode">The request node from the XML sequence document</param>
		public Request(XmlNode requestNode)
		{
			preconditionList = new List<RequestPrecondition>();
			responsesExpectedList = new List<RequestResponse>();
			// FromXML adds to these lists instead of replacing them, so they must be empty before
			// it is called here.
			FromXML(requestNode);
		}

		#endregion Constructors

		/// <summary>
		/// This function adds a precondition to our list of preconditions
		/// </summary>
		/// <param name="precondition">the precondition we want to check</param>
		public void AddPrecondition(RequestPrecondition precondition)
		{
			if (precondition == null)
			{
				throw new ArgumentNullException("The precondition can not be null.");
			}
			preconditionList.Add(precondition);
		}

		/// <summary>
		/// This function adds a response to our list of expected responses
		/// </summary>
		/// <param name="response">the response we want to expect</param>
		public void AddResponse(RequestResponse response)
		{
			if (response == null)
			{
				throw new ArgumentNullException("The response can not be null.");
			}
			responsesExpectedList.Add(response);
		}

		/// <summary>
		/// The ID of this request.
		/// </summary>
		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// This is a list of preconditions that must be met in order to send this request.
		/// </summary>
		public IEnumerator<RequestPrecondition> Preconditions
		{
			get
			{
				// The enumerator walks the live list; adding a precondition while it is in use
				// makes the next MoveNext throw.
				return preconditionList.GetEnumerator();
			}
		}


		/// <summary>
		/// This returns and sets the timeout when sending a request. First timeout in setting up request.
		/// </summary>
		public int SendTimeout
		{
			get
			{
				return sendTimeout;
			}
			set
			{
				sendTimeout = value;
			}
		}

		/// <summary>
		/// This returns and sets the timeout for receiving a request
		/// </summary>
		public int ReceiveTimeout
		{
			get
			{
				return receiveTimeout;
			}
			set
			{
				receiveTimeout = value;
			}
		}

		/// <summary>
		/// This returns and sets the command for this request. Command can be a size 0 string.
		/// </summary>
		public string Command
		{
			get
			{
				return commandText;
			}
			set
			{
				commandText = value;
			}
		}

		/// <summary>
		/// This gets a list of the responses from the request. Returns an empty list if there are none.
		/// </summary>
		public List<RequestResponse> Responses
		{
			get
			{
				if (responsesExpectedList == null)
				{
					// The empty list returned here is not the stored one, so adding to it does not
					// reach the request; use AddResponse instead.
					return new List<RequestResponse>();
				}

				if (responsesExpectedList.Count == 0)
				{
					return new List<RequestResponse>();
				}

				// Only a non-empty list is returned by reference, so callers can change it in
				// place just in that case.
				return responsesExpectedList;
			}
			set
			{
				// A null list can be stored here; the getter handles that, but AddResponse and
				// ToXml would then throw.
				responsesExpectedList = value;
			}
		}

		/// <summary>
		/// Gets the end ID for the sequence
		/// </summary>
		public static int EndID
		{
			get
			{
				// -1 marks the end of the sequence, which is why request IDs must not be negative.
				return -1;
			}
		}

		/// <summary>
		/// Gets the request ID returned from the last part of the response.
		/// </summary>
		public int NextRequestID
		{
			get
			{
				// With no received response yet, the sequence ends here instead of following a
				// link.
				int nextID = EndID; //< default if anything goes wrong
				if (receivedResponse != null)
				{
					nextID = receivedResponse.RequestID;
				}
				return nextID;
			}
		}

		/// <summary>
		/// Gets the display name for UI display
		/// </summary>
		public string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = value;
			}
		}

		/// <summary>
		/// This gets and sets the received response, to be used to determine if a command response has changed comm params
		/// </summary>
		public RequestResponse RXdResponse
		{
			get
			{
				return receivedResponse;
			}
			set
			{
				receivedResponse = value;
			}
		}

		/// <summary>
		/// This property returns the flag that tells us if Comms are allowed to be lost on this request
		/// </summary>
		public bool CommsLossIsOKForThisRequest
		{
			get
			{
				return isCommsLossIsOKForThisRequest;
			}
			set
			{
				isCommsLossIsOKForThisRequest = value;
			}
		}

		/// <summary>
		/// This property returns how many times this request is retried if it fails
		/// </summary>
		public uint Retries
		{
			get
			{
				return numRetries;
			}
			set
			{
				numRetries = value;
			}
		}

		/// <summary>
		/// Returns whether or not this command will change a Comm Parameter
		/// </summary>
		public bool CommParamChange
		{
			get
			{
				return willCommParamChange;
			}
			set
			{
				willCommParamChange = value;
			}
		}

		/// <summary>
		/// Get/set which TransportParam will be changed on success of this command
		/// </summary>
		public TransportParams CommParamID
		{
			get
			{
				return commParamIDToChange;
			}
			set
			{
				commParamIDToChange = value;
			}
		}

		/// <summary>
		/// Get/set the TransportParam value for the TransportParam ID that will be changed
		/// </summary>
		public object CommParamVal
		{
			get
			{
				return commParamVal;
			}
			set
			{
				commParamVal = value;
			}
		}

		/// <summary>
		/// This flag is used to tell the XG100P board how to respond to the command. If this is false,
		/// it will echo and prompt. If true, it requires an exact length XModem response.
		/// </summary>
		public bool UseXModem
		{
			get
			{
				return useXModem;
			}
			set
			{
				useXModem = value;
			}
		}

		/// <summary>
		/// The user can override a given Request and specify a specific engine to use to send this command.
		/// Empty string means use default engine.
		/// </summary>
		public string EngineOverride
		{
			get
			{
				return engineOverride;
			}
			set
			{
				engineOverride = value;
			}
		}

		/// <summary>
		/// Sets the scale timeout flag for this command
		/// </summary>
		public bool ScaleTimeout
		{
			get
			{
				return scaleTimeout;
			}
			set
			{
				scaleTimeout = value;
			}
		}

		/// <summary>
		/// This flag controls whether or not the sequencer will automatically append a newline to the end of the command,
		/// forcing a return loopback.
		/// </summary>
		public bool UseNewline
		{
			get
			{
				return useNewline;
			}
			set
			{
				useNewline = value;
			}
		}

		/// <summary>
		/// This flag describes which of the various types of "programming" commands this request
		/// is to allow for filtering
		/// </summary>
		public int CommandType
		{
			get
			{
				return commandType;
			}
			set
			{
				commandType = value;
			}
		}

		#region XML Conversion

		/// <summary>
		/// This function converts from a request node to a request
		/// </summary>
		/// <param name="requestNode">the lowest level "request" node from the XML document</param>
		public void FromXML(XmlNode requestNode)
		{
			if (requestNode == null)
			{
				throw new ArgumentNullException();
			}

			XmlAttributeCollection attributes = requestNode.Attributes;

			// ID and DisplayName are required: if either attribute is missing, the indexer returns
			// null and reading Value throws; a non-numeric ID makes int.Parse throw.
			id = int.Parse(attributes[xmlATTRID].Value);

			displayName = attributes[xmlATTRDisplayName].Value;

			// Get predconditions. They are a list here....
			XmlNode preconditionRootNode = requestNode.SelectSingleNode(xmlNodePreconditions);
			// The Preconditions element is required even when it has no children; if it is
			// missing, SelectNodes is called on null and throws.
			foreach (XmlNode preconditionNode in preconditionRootNode.SelectNodes("Precondition"))
			{
				RequestPrecondition precondition = new RequestPrecondition(preconditionNode);
				// Nothing is cleared first, so calling FromXML a second time on the same request
				// adds the preconditions and responses again.
				AddPrecondition(precondition);
			}

			// The send timeout is a single
			XmlNode sendTimeoutNode = requestNode.SelectSingleNode(xmlNodeSendTimeout);
			if (sendTimeoutNode != null)
			{
				// If the text is not a valid integer, TryParse sets the timeout to 0 instead of
				// keeping the default of 3000.
				int.TryParse(sendTimeoutNode.InnerText, out sendTimeout);
			}

			// Receive (response) timeout node is single, has attributes
			XmlNode receiveTimeoutNode = requestNode.SelectSingleNode(xmlNodeReceiveTimeout);
			if (receiveTimeoutNode != null)
			{
				int.TryParse(receiveTimeoutNode.InnerText, out receiveTimeout);
				XmlAttributeCollection receiveTimeoutAttribs = receiveTimeoutNode.Attributes;
                // Once ReceiveTimeout is present, CommsLossAllowed is required and must be "True"
                // or "False" in any letter case; a missing attribute or any other text throws.
                isCommsLossIsOKForThisRequest = bool.Parse(receiveTimeoutAttribs[xmlATTRCommsLossAllowed].Value);

                // In case we don't have it (since it's optional)
                XmlAttribute timeoutScaleAttrib = receiveTimeoutNode.Attributes[xmlATTRScaleTimeout];
                if (timeoutScaleAttrib != null)
                {
                    // Any value other than "true" in any letter case, including an empty one,
                    // turns scaling off.
                    scaleTimeout = timeoutScaleAttrib.Value.ToLower() == "true";
                }
            }

            // Get retry count, if it exists
            XmlNode retryNode = requestNode.SelectSingleNode(xmlNodeRetries);
            if (retryNode != null)
            {
                // uint.Parse throws on a negative or non-numeric count instead of falling back to
                // zero retries.
                numRetries = uint.Parse(retryNode.InnerText);
            }

            // Get command node
            XmlNode commandNode = requestNode.SelectSingleNode(xmlNodeCommand);
            // The Command element is required; without it this line throws. Its text may be empty.
            commandText = commandNode.InnerText;
            XmlAttribute newlineAttrib = commandNode.Attributes[xmlATTRUseNewline];
            if (newlineAttrib != null)
                useNewline = newlineAttrib.Value.ToLower() == "true";

			// Get XModem attribute of request node
			XmlAttribute xModemAttrib = requestNode.Attributes[xmlATTRUseXModem];
			if (xModemAttrib != null)
			{
				useXModem = xModemAttrib.Value.ToLower() == "true";
			}

            // Get override
            // Empty by default
            engineOverride = "";
            XmlNode engineOverrideNode = requestNode.SelectSingleNode(xmlNodeEngineOverride);
            if (engineOverrideNode != null)
            {
                engineOverride = engineOverrideNode.InnerText;
            }
            
            // Get the single expected responses
            foreach (XmlNode responseNode in requestNode.SelectSingleNode(xmlNodeResonses).SelectNodes("Response"))
			{
				// Unlike Preconditions, a missing Responses element throws on the foreach above.
				RequestResponse response = new RequestResponse(responseNode);
				AddResponse(response);
			}

			// Get the RXd responses, if it exists
			XmlNode receivedResponseNode = requestNode.SelectSingleNode(xmlNodeReceivedResponse);
			if (receivedResponseNode != null)
			{
				// If this node does exist, then we need to parse the info that's in it...
				XmlNode responseNode = receivedResponseNode.SelectSingleNode("Response");
				if (responseNode != null)
				{
					// An empty ReceivedResponse element, which ToXml writes when there is no
					// received response, leaves the received response unchanged.
					receivedResponse = new RequestResponse(responseNode);
				}
			}

			// Get command type
			XmlNode commandTypeNode = requestNode.SelectSingleNode(xmlNodeCommandType);
			if (commandTypeNode != null)
			{
				// int.Parse throws on non-numeric text; when the element is missing, commandType
				// keeps its current value.
				commandType = int.Parse(commandTypeNode.InnerText);
			}
		}

		/// <summary>
		/// This member function converts the object to its XML node form.
		/// </summary>
		/// <param name="doc">The XML document</param>
		/// <returns>The node formatting of this object</returns>
		public XmlNode ToXml(XmlDocument doc)
		{
			XmlNode node = doc.CreateElement(xmlNodeRequest);

			XmlAttribute IDAttrib = doc.CreateAttribute(xmlATTRID);
			IDAttrib.Value = id.ToString();
			// Attribute and element names here must match the ones FromXML reads, or saved
			// sequences cannot be loaded back.
			node.Attributes.Append(IDAttrib);

			XmlAttribute displayAttrib = doc.CreateAttribute(xmlATTRDisplayName);
			displayAttrib.Value = displayName;
			node.Attributes.Append(displayAttrib);

			XmlElement precondsNode = doc.CreateElement(xmlNodePreconditions);
			foreach (RequestPrecondition precondition in preconditionList)
			{
				precondsNode.AppendChild(precondition.ToXml(doc));
			}
			// An empty Preconditions element is always written because FromXML needs it to be
			// present.
			node.AppendChild(precondsNode);

			XmlElement sendTimeoutNode = doc.CreateElement(xmlNodeSendTimeout);
			sendTimeoutNode.InnerText = sendTimeout.ToString();

			XmlElement receiveTimeoutNode = doc.CreateElement(xmlNodeReceiveTimeout);
			receiveTimeoutNode.InnerText = receiveTimeout.ToString();
			XmlAttribute receiveTimeoutAttr = doc.CreateAttribute(xmlATTRCommsLossAllowed);
			receiveTimeoutAttr.Value = isCommsLossIsOKForThisRequest.ToString();
			// bool.ToString gives "True" or "False"; bool.Parse in FromXML accepts these.
			receiveTimeoutNode.Attributes.Append(receiveTimeoutAttr);

			// Write the attribute
            // This has to be done as false by the non-conventional negation
            if (!scaleTimeout)
            {
                // The attribute is written only when false; when it is absent, FromXML keeps the
                // default of true, so both cases load back the same way.
                XmlAttribute scaleTimeoutAttr = doc.CreateAttribute(xmlATTRScaleTimeout);
                scaleTimeoutAttr.Value = scaleTimeout.ToString().ToLower();
                receiveTimeoutNode.Attributes.Append(scaleTimeoutAttr);
            }

            // The timeout elements are added only after both are complete. Their order in the
            // output does not matter to FromXML, which looks them up by name.
            node.AppendChild(sendTimeoutNode);
			node.AppendChild(receiveTimeoutNode);

			XmlNode retryNode = doc.CreateElement(xmlNodeRetries);
			retryNode.InnerText = numRetries.ToString();
			node.AppendChild(retryNode);

            XmlNode commandNode = doc.CreateElement(xmlNodeCommand);
            commandNode.InnerText = commandText;
            node.AppendChild(commandNode);

            // Newline is only written when false, since it's optional
            if (!useNewline)
            {
                XmlAttribute newlineAttrib = doc.CreateAttribute(xmlATTRUseNewline);
                newlineAttrib.Value = useNewline.ToString().ToLower();
                commandNode.Attributes.Append(newlineAttrib);
            }
            
            // Written only when true; when absent, the reader leaves the flag false.
            if (useXModem)
			{
				XmlAttribute xModemAttrib = doc.CreateAttribute(xmlATTRUseXModem);
				xModemAttrib.Value = useXModem.ToString().ToLower();
				node.Attributes.Append(xModemAttrib);
			}

            // Both null and empty are left out; either one loads back as an empty string.
            if (!String.IsNullOrEmpty(engineOverride))
            {
                XmlElement engNode = doc.CreateElement(xmlNodeEngineOverride);
                engNode.InnerText = engineOverride;
                node.AppendChild(engNode);
            }
            
            XmlElement responseNode = doc.CreateElement(xmlNodeResonses);
			foreach (RequestResponse response in responsesExpectedList)
			{
				responseNode.AppendChild(response.ToXml(doc));
			}
			// An empty Responses element is still written because FromXML needs it to be present.
			node.AppendChild(responseNode);

			// ReceivedResponse is always written, even when empty, so a saved request may include
			// a result from a run.
			XmlElement receivedResponseNode = doc.CreateElement(xmlNodeReceivedResponse);
			if (receivedResponse != null)
			{
				receivedResponseNode.AppendChild(receivedResponse.ToXml(doc));
			}
			node.AppendChild(receivedResponseNode);

			// Add command type
			XmlElement commandTypeNode = doc.CreateElement(xmlNodeCommandType);
			commandTypeNode.InnerText = commandType.ToString();
			node.AppendChild(commandTypeNode);

			return node;
		}

		#endregion XML Conversion

	}

}
