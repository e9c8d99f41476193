/*
 * Creates the discovery service's radio list and DNS-SD event manager and hooks the found and lost
 * events. Dispose unhooks them and stops any active browse.
 */
using System;
using System.Collections.Generic;
using Bonjour;
namespace libNetRadioDiscovery
{
    public partial class RadioDiscoveryService
    {
        /// <summary>
        /// Creates the DNS-SD service and event manager and hooks the found and lost events.
        /// </summary>
        public RadioDiscoveryService(ref RadioFoundHandler fHandler, ref RadioLostHandler lHandler)
        {
            radioList = new List<RadioClient>();
            // The handlers arrive by ref but are stored by value, so later reassignment of the
            // caller's variables is not seen here.
            mFHandler = fHandler;
            mLHandler = lHandler;
            service = new DNSSDService();
            eventManager = new DNSSDEventManager();
            eventManager.ServiceFound += RadioFound;
            eventManager.ServiceLost += ServiceLost;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (eventManager != null)
            {
                eventManager.ServiceFound -= RadioFound;
                eventManager.ServiceLost -= ServiceLost;
            }
            if (browser != null)
            {
                browser.Stop();
                // The browser is nulled and discoveryStarted is cleared, which leaves the service
                // as if discovery had never started.
                browser = null;
            }
            discoveryStarted = false;
        }
    }
}
