using System;
using System.Text.RegularExpressions;
using System.Xml;


namespace TorteMex.FillLoaderEngine
{
	/// <summary>
	/// This class checks preconditions
	/// </summary>
	public class RequestPrecondition
	{
		/// <summary>
		/// The request ID to request for the condition to test
		/// </summary>
		private int m_checkReqID;
		
		/// <summary>
		/// The form of the command request statement, the regex format
		/// </summary>
		private string m_responseConditionPattern;
		
		/// <summary>
		/// The request ID to send if the condition failed
		/// </summary>
		private int m_reqIDOnFailure;

		/// <summary>
		/// This is the string sent to the UI to describe the failure case.
		/// </summary>
		private string m_failureString;

		/// <summary>
		/// XML Tag names
		/// </summary>
		public const string xmlNodePrecondition = "Precondition";
		/// <summary>
		/// These attribute names must match between FromXML and ToXml so a saved document can be
		/// read back.
		/// </summary>
		protected const string xmlATTRCheckID = "CheckID";
		protected const string xmlATTROnFailure = "OnFailureID";
		protected const string xmlATTRFailureDescStr = "FailureDescStr";

		#region Constructors

		/// <summary>
		/// This constructor creates a new precondition with the given precondition and request IDs.
		/// </summary>
		/// <param name="testReqID">request ID whose response will contain the string to match</param>
		/// <param name="conditionPattern">regular expression for response string containing condition change</param>
		/// <param name="onFailReqID">target request ID if the response string did not contain the condition change</param>
		/// <param name="failureString">the string sent back to the UI upon failing the preconditions</param>
		public RequestPrecondition(int testReqID, string conditionPattern, int onFailReqID, string failureString)
		{
			m_checkReqID = testReqID;
			m_responseConditionPattern = conditionPattern;
			m_reqIDOnFailure = onFailReqID;
			m_failureString = failureString;
		}

		/// <summary>
		/// This is a copy constructor for this class
		/// </summary>
		/// <param name="other">the other precondition</param>
		public RequestPrecondition(RequestPrecondition other)
		{
			m_checkReqID = other.m_checkReqID;
			m_responseConditionPattern = other.m_responseConditionPattern;
			m_reqIDOnFailure = other.m_reqIDOnFailure;
			m_failureString = other.m_failureString;
		}

		/// <summary>
		/// This constructor generates a new precdondition based on an XML node
		/// </summary>
		/// <param name="precNode">The precondition node of the XML sequence document.</param>
		public RequestPrecondition(XmlNode precNode)
		{
			// No null-safe defaults: a missing CheckID, OnFailureID or FailureDescStr attribute
			// makes FromXML throw.
			FromXML(precNode);
		}

		#endregion Constructors




		/// <summary>
		/// This function checks the precondition against its string. The return value will
		/// indicate whether this precondition was met (true) or not (false), and in both cases
		/// the next requests to be sent may be set.
		/// </summary>
		/// <param name="reqResponseText">The response text string, returned from the previous command</param>
		/// <returns>Whether the precondition was met or not</returns>
		public bool MeetsPrecondition(string reqResponseText)
		{
			// We want the case where we have a match
			bool passed = Regex.IsMatch(reqResponseText, m_responseConditionPattern);
			// Regex.IsMatch finds a match anywhere in the text unless the pattern is anchored; a
			// null response text or pattern throws, and an invalid pattern throws at this point.
			return passed;
		}

		/// <summary>
		/// This returns the request ID of the request whose response gets regexed.
		/// </summary>
		public int RequestID
		{
			get
			{
				return m_checkReqID;
			}
			set
			{
				m_checkReqID = value;
			}
		}  

		/// <summary>
		/// This function returns the request number to send if the precondition fails.
		/// </summary>
		public int FailureRequestID
		{
			get
			{
				return m_reqIDOnFailure;
			}
			set
			{
				m_reqIDOnFailure = value;
			}
		}
		
		/// <summary>
		/// The regex pattern for the preconcdition request condition
		/// </summary>
		public string ResponseCondition
		{
			get
			{
				return m_responseConditionPattern;
			}
		}

		/// <summary>
		/// This function returns the failure string describing the precondition failed.
		/// </summary>
		public string FailureString
		{
			get
			{
				return m_failureString;
			}
		}


		#region XML Conversions

		/// <summary>
		/// This reads this precondition from its XML node.
		/// </summary>
		/// <param name="preconditionNode">The precondition node from the sequence document</param>
		public void FromXML(XmlNode preconditionNode)
		{
			if (preconditionNode == null)
			{
				throw new ArgumentNullException();
			}

			XmlAttributeCollection attributes = preconditionNode.Attributes;

			// Set the request IDs
			m_checkReqID = int.Parse(attributes[xmlATTRCheckID].Value);
			// Both IDs must be integers or int.Parse throws; the failure ID may be -1
			// (Request.EndID) to end the sequence.
			m_reqIDOnFailure = int.Parse(attributes[xmlATTROnFailure].Value);
			// A missing failure description attribute throws here; an empty one is kept as an
			// empty string.
			m_failureString = attributes[xmlATTRFailureDescStr].Value;

			// Set the response string
			m_responseConditionPattern = preconditionNode.InnerText;
		}

		/// <summary>
		/// This converts the precondition to an XML node
		/// </summary>
		/// <param name="doc">XML document to which this node will be appended</param>
		/// <returns>the XML node representation of the precondition</returns>
		public XmlNode ToXml(XmlDocument doc)
		{
			XmlElement preconditionNode = doc.CreateElement(xmlNodePrecondition);

			// Set the request IDs, as attributes!!
			XmlAttribute checkIDAttrib = doc.CreateAttribute(xmlATTRCheckID);
			checkIDAttrib.Value = m_checkReqID.ToString();
			preconditionNode.Attributes.Append(checkIDAttrib);
			XmlAttribute failIDAttrib = doc.CreateAttribute(xmlATTROnFailure);
			failIDAttrib.Value = m_reqIDOnFailure.ToString();
			preconditionNode.Attributes.Append(failIDAttrib);
			XmlAttribute failDescStrAttrib = doc.CreateAttribute(xmlATTRFailureDescStr);
			failDescStrAttrib.Value = m_failureString;
			preconditionNode.Attributes.Append(failDescStrAttrib);

			// Set the response string
			preconditionNode.InnerText = m_responseConditionPattern;

			return preconditionNode;
		}

		#endregion XML Conversions
	}
}
