/*
 * Builds a radio client's DNS-SD service and event manager and hooks the resolve, record-query and
 * failure handlers. Dispose unhooks them, stops any running resolve or query, and closes the radio
 * connection.
 */
using System;
using Bonjour;
namespace libNetRadioDiscovery
{
    public partial class RadioClient
    {
        /// <summary>
        /// A radio found by the discovery service; fHandler is called once its address is known.
        /// </summary>
        public RadioClient(RadioDiscoveryService.RadioFoundHandler fHandler)
        {
            mFHandler = fHandler;
            netxgr = new xgr();
            currentGetPacket = new getFilePacket();
            rcservice = new DNSSDService();
            rceventManager = new DNSSDEventManager();
            rceventManager.ServiceResolved += radioResolved;
            rceventManager.QueryRecordAnswered += radioQueryAnswered;
            rceventManager.OperationFailed += radioOperationFailed;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The handlers are detached first, and then any resolver or querier that was started
            // is stopped.
            if (rceventManager != null)
            {
                rceventManager.ServiceResolved -= radioResolved;
                rceventManager.QueryRecordAnswered -= radioQueryAnswered;
                rceventManager.OperationFailed -= radioOperationFailed;
            }
            if (rcresolver != null)
                rcresolver.Stop();
            if (rcquerier != null)
                rcquerier.Stop();
            // The connection is closed only when disposing is true, as in the standard dispose
            // pattern; the DNS-SD cleanup above runs in both cases.
            if (disposing && radioClientConnection != null)
                radioClientConnection.Close();
        }
    }
}
