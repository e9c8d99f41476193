/*
 * Holds one possible reply to a request. It keeps a regex that decides whether received text
 * matches, the request ID to move to on a match, a response type, a log text, and an optional
 * tokenize pattern whose named groups are pulled out of the received text. Setting ResponseText
 * reruns tokenizing and appends one dictionary per match, so TokenizePattern must be set before
 * ResponseText for values to be extracted. FromXML and ToXml carry every field to and from a
 * Response element with LogText, MatchString, optional ReceivedString and optional ResponseTokens
 * children.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;

namespace TorteMex.FillLoaderEngine
{
    public class RequestResponse
    {
        /// <summary>
        /// Leaves responseText and tokenizePattern null, so ToXml writes neither ReceivedString nor
        /// ResponseTokens until they are set.
        /// </summary>
        public RequestResponse(int reqID, string responsePattern, ResponseType type, string explanation)
        {
            successTransitionReqID = reqID;
            responseType = type;
            regexPatternString = responsePattern;
            logText = explanation;
            tokenizeMatchesList = new List<Dictionary<string, string>>();
        }
        /// <summary>
        /// The list is copied but the dictionaries inside it are not, so both instances share the
        /// same dictionary objects.
        /// </summary>
        public RequestResponse(RequestResponse other)
        {
            successTransitionReqID = other.successTransitionReqID;
            regexPatternString = other.regexPatternString;
            responseType = other.responseType;
            logText = other.logText;
            responseText = other.responseText;
            tokenizePattern = other.tokenizePattern;
            tokenizeMatchesList = new List<Dictionary<string,string>>(other.tokenizeMatchesList);
        }

        /// <summary>
        /// The list must exist before FromXML runs because FromXML clears it first.
        /// </summary>
        public RequestResponse(XmlNode respNode)
        {
            tokenizeMatchesList = new List<Dictionary<string, string>>();
            FromXML(respNode);
        }

        /// <summary>
        /// Regex.IsMatch finds the pattern anywhere in the text unless the pattern anchors itself.
        /// A null text or null pattern is caught and gives false. The parameter hides the
        /// responseText field, so nothing is stored here.
        /// </summary>
        public bool ResponseMatch(string responseText)
        {
            bool result = false;
            try
            {
                // match response text to the valid string represented by pattern
                result = Regex.IsMatch(responseText, regexPatternString);
            }
            catch(ArgumentNullException)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Extract the token regex pattern
        /// </summary>
        protected void TokenizeResponseText()
        {
            string[] group;
            int index;

            // A null or empty pattern leaves the match list unchanged.
            if(string.IsNullOrEmpty(tokenizePattern))
            {
                // nothing to do
                return;
            }

            // Collects group names by scanning the pattern text for "(?<name>" openings, e.g.
            // "(?<id>\d+),(?<val>\w+)" gives ["id","val"]. Groups written another way are not
            // collected.
            MatchCollection namedGroupMatches = Regex.Matches(tokenizePattern, @"\(\?\<(?<tokenName>[^\>]*)\>");
            group = new string[namedGroupMatches.Count];
            index = 0;

            foreach(Match match in namedGroupMatches)
            {
                group[index] = match.Groups["tokenName"].Value;
                index++;
            }

            // With no named groups, nothing is added even if the pattern matches.
            if (group.Length > 0)
            {
                // Each match becomes one dictionary appended after any earlier ones. With the
                // pattern above, text "1,a;2,b" adds {id:1,val:a} and {id:2,val:b}. A group that
                // took no part in a match gives an empty string. A name appearing twice in the
                // pattern makes Add throw. A null ResponseText with a pattern set makes
                // Regex.Matches throw.
                foreach (Match match in Regex.Matches(ResponseText, tokenizePattern))
                {
                    Dictionary<string, string> matchGroup = new Dictionary<string, string>();
                    for (int i = 0; i < group.Length; i++)
                    {
                        var key = group[i];
                        var val = match.Groups[key].Value;
                        matchGroup.Add(key, val);
                    }
                    tokenizeMatchesList.Add(matchGroup);
                }
            }
            return;
        }

        /// <summary>
        /// New request to send when a transition is successful
        /// </summary>
        public int RequestID
        {
            set
            {
                successTransitionReqID = value;
            }
            get
            {
                return successTransitionReqID;
            }
        }
        /// <summary>
        /// String stored for log file
        /// </summary>
        public string ResponseText
        {
            set
            {
                responseText = value;
                // Extraction uses whatever TokenizePattern holds at this moment.
                TokenizeResponseText();
            }
            get
            {
                return responseText;
            }
        }

        /// <summary>
        /// string used to turn transitions
        /// </summary>
        public string ResponseMatchText
        {
            set
            {
                regexPatternString = value;
            }
            get
            {
                return regexPatternString;
            }
        }

        /// <summary>
        /// Response Type, what the response does to the transmitter event
        /// </summary>
        public ResponseType Type
        {
            // There is no setter; only the constructors and FromXML assign the type.
            get
            {
                return responseType;
            }
        }

        public string LogText
        {
            set
            {
                logText = value;
            }
            get
            {
                return logText;
            }
        }

        /// <summary>
        /// Returns a new list on each call, so callers cannot add to or remove from the stored
        /// list. They can still change the shared dictionaries.
        /// </summary>
        public List<Dictionary<string, string>> TokenizeMatchesList
        {
            get
            {
                return new List<Dictionary<string, string>>(tokenizeMatchesList);
            }
        }

        public string TokenizePattern
        {
            get
            {
                return tokenizePattern;
            }
            // Changing the pattern does not re-extract tokens from text that is already stored.
            set
            {
                tokenizePattern = value;
            }
        }

        #region XML Functions
        /// <summary>
        /// Populates members of response from XML response node is passed
        /// </summary>
        /// <param name="responseNode">Response node to pull member settings from</param>
        public void FromXML(XmlNode responseNode)
        {
            if(responseNode == null)
            {
                throw new ArgumentNullException();
            }

            // Clears old matches so that reloading does not append to them. responseText and
            // tokenizePattern are not cleared, so they keep their previous values if the node
            // lacks those children.
            tokenizeMatchesList.Clear();
            XmlAttributeCollection atts = responseNode.Attributes;

            // The NextReqID and Type attributes are required. A missing attribute throws
            // NullReferenceException, and a non-numeric ID makes int.Parse throw FormatException.
            // Type must name a ResponseType member, as ToXml writes it.
            successTransitionReqID = int.Parse(atts[xmlATTRNextReqID].Value);
            //set the response type
            responseType = (ResponseType)Enum.Parse(typeof(ResponseType), atts[xmlATTRType].Value);

            // Get the log text for the response
            XmlNode logNode = responseNode.SelectSingleNode(xmlNodeLogText);
            // LogText and MatchString children are required. If either is absent, SelectSingleNode
            // returns null and this line throws.
            logText = logNode.InnerText;

            // get the matching text to test answers
            XmlNode matchNode = responseNode.SelectSingleNode(xmlNodeMatchString);
            regexPatternString = matchNode.InnerText;

            // get text received from last matching response
            XmlNode receivedNode = responseNode.SelectSingleNode(xmlNodeReceivedString);
            if (receivedNode != null)
            {
                // Assigns the field directly instead of going through the ResponseText setter, so
                // tokens are taken from the XML below rather than extracted again.
                responseText = receivedNode.InnerText;
            }

            // get the tokenized data, if it exists
            XmlNode tokenizeNode = responseNode.SelectSingleNode(xmlATTRResponseTokens);
            if (tokenizeNode != null)
            {
                var responseTokenAttrs = tokenizeNode.Attributes;
                tokenizePattern = responseTokenAttrs[xmlATTRPattern].Value;

                // Each child of ResponseTokens becomes one dictionary. Each grandchild's Name
                // attribute is the key and its inner text is the value, and element names are not
                // checked. A repeated Name within one child makes Add throw.
                foreach (XmlNode matchNodes in tokenizeNode.ChildNodes)
                {
                    var matchGroup = new Dictionary<string, string>();
                    foreach (XmlNode matchAttrNode in matchNodes.ChildNodes)
                    {
                        var key = matchAttrNode.Attributes[xmlATTRTokenName].Value;
                        var val = matchAttrNode.InnerText;
                        matchGroup.Add(key, val);
                    }
                    tokenizeMatchesList.Add(matchGroup);
                }
            }
        }

        /// <summary>
        /// Serializes response to XML
        /// </summary>
        /// <returns>returns child XML node appended with response's members </returns>
        public XmlNode ToXml(XmlDocument doc)
        {
            //create Response node
            XmlNode responseNode = doc.CreateElement(XmlNodeResponse);
            
            // create the attributes for the response Node
            XmlAttribute xmlNextReqIDattr = doc.CreateAttribute(xmlATTRNextReqID);
            // Written as a decimal string so FromXML can read it back with int.Parse.
            xmlNextReqIDattr.Value = successTransitionReqID.ToString();
            responseNode.Attributes.Append(xmlNextReqIDattr);
            XmlAttribute xmlTypeAttr = doc.CreateAttribute(xmlATTRType);
            // The enum member name is written, which Enum.Parse in FromXML reads back.
            xmlTypeAttr.Value = responseType.ToString();
            responseNode.Attributes.Append(xmlTypeAttr);

            //create LogText Node
            XmlElement logTextNode = doc.CreateElement(xmlNodeLogText);
            logTextNode.InnerText = logText;
            responseNode.AppendChild(logTextNode);

            //create MatchText node
            XmlElement regexNode = doc.CreateElement(xmlNodeMatchString);
            regexNode.InnerText = regexPatternString;
            responseNode.AppendChild(regexNode);

            // An empty or null text writes no ReceivedString. Reading that XML back leaves
            // responseText at its previous value.
            if (!string.IsNullOrEmpty(responseText))
            {
                //create ReceivedText node
                XmlElement matchValuesTextNode = doc.CreateElement(xmlNodeReceivedString);
                matchValuesTextNode.InnerText = responseText;
                responseNode.AppendChild(matchValuesTextNode);
            }

            // Matches are written only when a pattern is set, so stored matches without a pattern
            // are dropped. A pattern with no matches still writes an empty ResponseTokens element.
            if (!string.IsNullOrEmpty(tokenizePattern))
            {
                //create ResponseTokens node
                XmlElement tokenGroupNode = doc.CreateElement(xmlATTRResponseTokens);
                responseNode.AppendChild(tokenGroupNode);

                XmlAttribute tokenGroupPatternAttr = doc.CreateAttribute(xmlATTRPattern);
                tokenGroupPatternAttr.Value = tokenizePattern;
                tokenGroupNode.Attributes.Append(tokenGroupPatternAttr);

                foreach (var token in tokenizeMatchesList)
                {
                    // Produces ResponseTokens(Pattern) > Match > Token(Name) with the value as
                    // inner text, which is the layout FromXML reads.
                    XmlElement tokenMatchNode = doc.CreateElement(xmlATTRMatch);
                    tokenGroupNode.AppendChild(tokenMatchNode);

                    foreach (var key in token)
                    {
                        XmlElement keyNode = doc.CreateElement(xmlATTRToken);
                        tokenMatchNode.AppendChild(keyNode);

                        XmlAttribute keyNameAttr = doc.CreateAttribute(xmlATTRTokenName);
                        keyNameAttr.Value = key.Key;
                        keyNode.Attributes.Append(keyNameAttr);
                        keyNode.InnerText = key.Value;
                    }
                }
            }

            return responseNode;
        }

        #region XML node Names
        public const string XmlNodeResponse = "Response";
        protected const string xmlNodeLogText = "LogText";
        protected const string xmlNodeMatchString = "MatchString";
        protected const string xmlNodeReceivedString = "ReceivedString";
        
        protected const string xmlATTRType = "Type";
        protected const string xmlATTRNextReqID = "NextReqID";
        /// <summary>
        /// ResponseTokens, Match and Token are used as element names. Type, NextReqID, Pattern and
        /// Name are written as attributes.
        /// </summary>
        protected const string xmlATTRResponseTokens = "ResponseTokens";
        protected const string xmlATTRPattern = "Pattern";
        protected const string xmlATTRToken = "Token";
        protected const string xmlATTRTokenName = "Name";
        protected const string xmlATTRMatch = "Match";
        #endregion
        #endregion
        /// <summary>
        /// Request ID to move to when a response matches, exposed as RequestID.
        /// </summary>
        private int successTransitionReqID;
        private string regexPatternString;
        private string responseText;
        private string tokenizePattern;
        private ResponseType responseType;
        private string logText;
        /// <summary>
        /// One dictionary per tokenize match, mapping group name to captured text. Filled by
        /// TokenizeResponseText or FromXML.
        /// </summary>
        private List<Dictionary<string, string>> tokenizeMatchesList;

    }
}
