/*
 * Holds a script of requests keyed by ID, which it reads from and writes to XML. Requests link to
 * each other through responses that carry a request ID. The constructor and FromXml both make sure
 * a request with Request.EndID exists, so lookups of that ID succeed. GetRequestByCommandText
 * walks these links depth first from StartRequestID, so it only finds requests that can be reached
 * from the start request.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TorteMex.FillLoaderEngine
{
    public class FillScript : IFillScript
    {
        /// <summary>
        /// Keyed by Request.ID; because entries are added with Dictionary.Add, each ID can appear
        /// at most once.
        /// </summary>
        private Dictionary<int, Request> requestDictionary;
        private int startReqID = 1;
        private int abortEntryPointID = Request.EndID;

        protected const string xmlNodeFillScript = "FillScript";

        public FillScript()
        {
            requestDictionary = new Dictionary<int, Request>();
            startReqID = 1;
            abortEntryPointID = Request.EndID;


            // Add the default END request

            Request endRequest = new Request(Request.EndID, 1, 1, "");
            AddRequest(endRequest);
        }

        public void AddRequest(Request newReq)
        {
            // Dictionary.Add throws ArgumentException if a request with the same ID is already
            // stored, including the default END request added by the constructor.
            requestDictionary.Add(newReq.ID, newReq);
        }

        public void SetEngineOverride(IFillEngine fillEngine)
        {
            foreach (Request req in requestDictionary.Values)
            {
                // Every stored request gets the engine's name, the END request included.
                req.EngineOverride = fillEngine.Name;
            }
        }

        /// <summary>
        /// Write the XML script for this Fill Loader script
        /// </summary>
        public XmlNode ToXml(XmlDocument doc)
        {
            // Create the root document element
            XmlNode rootNode = doc.CreateElement(xmlNodeFillScript);

            // Append all the request tags
            foreach (Request testReq in requestDictionary.Values)
            {
                rootNode.AppendChild(testReq.ToXml(doc));
            }

            return rootNode;
        }

        public void FromXml(XmlNode rootNode)
        {
            // Clearing also drops the default END request, which is put back below if the XML does
            // not contain one.
            requestDictionary.Clear();


            // Read each Request child into the tree
            foreach (XmlNode rootReqNode in rootNode.ChildNodes)
            {
                // Each child node is read as a request; a duplicate ID in the XML makes AddRequest
                // throw partway through, leaving the dictionary partly filled.
                Request req = new Request(rootReqNode);
                AddRequest(req);
            }

            if (!requestDictionary.ContainsKey(Request.EndID))
            {
                // Add the default END request

                Request endRequest = new Request(Request.EndID, 1, 1, "");
                AddRequest(endRequest);
            }
        }

        public Request GetRequestByID(int nReqID)
        {
            // The dictionary indexer throws KeyNotFoundException for an unknown ID.
            return requestDictionary[nReqID];
        }

        public Request GetRequestByCommandText(string command)
        {
            return GetRequestByCommandText(command, GetRequestByID(startReqID));
        }

        private Request GetRequestByCommandText(string command, Request request)
        {
            List<int> visitedIds = new List<int>();
            return GetRequestByCommandText(command, request, visitedIds);
        }

        private Request GetRequestByCommandText(string command, Request request, List<int> visitedIds)
        {
            Request retRequest = null;
            // The visited list stops the walk on cycles: a request reached a second time yields
            // null, so the search moves on to other links.
            if (visitedIds.Contains(request.ID))
            {
                return retRequest;
            }

            visitedIds.Add(request.ID);

            // Compares case-insensitively by lowering both strings, so "Start" matches "START".
            if (request.Command.ToLower() == command.ToLower())
            {
                retRequest = request;
                return retRequest;
            }

            foreach (RequestResponse curResp in request.Responses)
            {
                if (curResp.Type == RequestResponseType.RequestID)
                {
                    // Links to the END request are not followed; the loop goes on to the next
                    // response.
                    if (curResp.RequestID == Request.EndID)
                    {
                        retRequest = null;
                        continue;
                    }

                    // Recurses into the linked request, sharing visitedIds so each request is
                    // checked at most once per search; the first match found ends the loop.
                    retRequest = GetRequestByCommandText(command, 
                                                         GetRequestByID(curResp.RequestID), 
                                                         visitedIds);

                    if (retRequest != null)
                    {
                        break;
                    } // end if retRequest found
                } // end if response Type = RequestID
            } // end foreach curResp in Responses

            return retRequest;
        } // end GetRequestByCommandText

        public IEnumerator<KeyValuePair<int, Request>> GetEnumerator()
        {
            // The cast boxes the dictionary's struct enumerator as the interface; entries come
            // back in the dictionary's order.
            return (IEnumerator<KeyValuePair<int, Request>>)requestDictionary.GetEnumerator();
        }

        public int NumberOfRequests
        {
            get { return requestDictionary.Count; }
        }

        public int StartRequestID
        {
            set { this.startReqID = value; }
            get { return this.startReqID; }
        }

        public int AbortEntryPoint
        {
            set { this.abortEntryPointID = value; }
            get { return this.abortEntryPointID; }
        }

    } // end class FillScript
} // end namespace FillLoaderEngine
