using System;
using System.Collections.Generic;
using System.Linq;
using Bonjour;
namespace libNetRadioDiscovery
{
    /// <summary>
    /// This provides the service to enable the discovery of Radio or Programmer clients of the server within the Local Domain.
    /// It utilise's libdns-sd (The Apple Library Bonjour) Shipped with the OS. by calling the unamaged DLL (For Windows Clients) to search for available devices.
    /// </summary>
    public partial class RadioDiscoveryService : IDisposable
    {
        /// <summary>
        /// link to the dnssdsd event manager.
        /// </summary>
        private DNSSDEventManager eventManager;
        /// <summary>
        /// link to the dnssds service.
        /// </summary>
        private DNSSDService service;
        /// <summary>
        /// link to the dnssds browser.
        /// </summary>
        private DNSSDService browser;
        /// <summary>
        /// used to support adding the device found into the service.
        /// </summary>
        private RadioClient discoveredradio;

        /// <summary>
        /// Delegates and handlers for found, and lost services
        /// </summary>
        public delegate void RadioFoundHandler(RadioClient radioFound);
        /// <summary>
        /// The handler gets the name by reference, so it can change it, and ServiceLost then looks
        /// up and removes the radio by the changed name.
        /// </summary>
        public delegate void RadioLostHandler(ref string radioNameLost);
        private RadioFoundHandler mFHandler;
        private RadioLostHandler mLHandler;

        /// <summary>
        /// Called to setup up to the found event subscription.
        /// </summary>
        public void SetRadioFoundHandler(ref RadioFoundHandler fHandler)
        {
            // Each RadioClient gets the handler that is current when it is found, so later changes
            // do not reach radios already found.
            mFHandler = fHandler;
        }

        /// <summary>
        /// Called to setup up to the lost event subscription.
        /// </summary>
        public void SetRadioLostHandler(ref RadioLostHandler lHandler)
        {
            mLHandler = lHandler;
        }

        /// <summary>
        /// A list of Default Radios that are already in use on the network and should NOT be discovered with this instance.
        /// </summary>
        private List<String> RadiosInUse;

        /// <summary>
        /// Destructor
        /// </summary>
        ~RadioDiscoveryService()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once disposed explicitly, the finalizer does not run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///  The flag which tracks if discovery has been started on the service.
        /// </summary>
        private bool discoveryStarted = false;
        /// <summary>
        /// The service type to discover
        /// </summary>
        private String validServiceType;
        /// <summary>
        /// The List of devices found by the client.
        /// </summary>
        private List<RadioClient> radioList;

        /// <summary>
        /// Starts the Discovery Service, 
        /// </summary>
        public void StartDiscovery(string serviceType, List<string> radiosInUse = null)
        {
            if (!discoveryStarted)
            {
                // Later calls are ignored until StopDiscovery, even with a different service type.
                discoveryStarted = true;
                if (radiosInUse != null)
                {
                    // The caller's list is kept as is, so ClearRadiosInUseList removes entries
                    // from the caller's list too.
                    RadiosInUse = radiosInUse;

                    // create a scan list, for all radios
                    List<RadioClient> scanList = new List<RadioClient>();

                    // for each radio in the radio list 
                    foreach (RadioClient r in radioList)
                    {
                        // if the serial not in the skip list
                        if (!radiosInUse.Contains(r.Name))
                        {
                            // add it
                            scanList.Add(r);
                        }
                    }

                    // if there are any radios
                    if (scanList.Any())
                    {
                        // for each item
                        foreach (RadioClient r in scanList)
                        {
                            // remove the serial from discovered list
                            radioList.Remove(r);
                        }
                    }
                }
                else
                {
                    // This empties the list, but RadiosInUse from an earlier call is kept and
                    // still applies in RadioFound.
                    radioList.Clear();
                }

                if (browser != null)
                {
                    // The earlier browse is stopped so that its callbacks do not keep arriving
                    // next to the new one.
                    browser.Stop();
                }

                // For example, "radio" becomes "_radio._tcp".
                validServiceType = "_" + serviceType + "._tcp";
                // Interface index 0 browses on all interfaces, and a null domain uses the default
                // domains.
                browser = service.Browse(0, 0, validServiceType, null, eventManager);
                Console.WriteLine("Discovery Started for : {0}", validServiceType);
                Log.Message(string.Format("Starting Discovery for '{0}'.", validServiceType), Log.EventType.WARNING, 1, true);
            }
        }

        public void ClearRadiosInUseList(string radioSerial)
        {
            if (RadiosInUse != null && RadiosInUse.Any())
            {
                RadiosInUse.Remove(radioSerial);
            }
        }

        /// <summary>
        /// Stops the Discovery Service.
        /// </summary>
        /// <remarks>
        /// If discovery inprogress, then the ip query and resolution stages of discovery may still execute as these are not terminated at all during the process.
        /// </remarks>
        public void StopDiscovery()
        {

            if (discoveryStarted)
            {
                discoveryStarted = false;
                Console.WriteLine("Discovery Stopped : though any inprogress resolving and ip query may still occur");
                if (browser != null)
                {
                    browser.Stop();
                }
            }
            // This is logged even when discovery was not running.
            Log.Message("Stopping Discovery.", Log.EventType.WARNING, 2, true);
        }

        /// <summary>
        /// Used to take the device info recevied and create a new RadioClient object from it.
        /// </summary>
        private void RadioFound(DNSSDService sref, DNSSDFlags flags, uint ifIndex, String serviceName, String regType, String domain)
        {
            discoveredradio = new RadioClient(mFHandler);

            bool radioStoBeSkipped = false;

            if (RadiosInUse != null && RadiosInUse.Count > 0)
            {
                // The match is on the whole name, so an in-use entry "Radio1" skips only a found
                // service named "Radio1".
                radioStoBeSkipped = RadiosInUse.Any(r => r == serviceName);

                if (!radioStoBeSkipped)
                {
                    radioStoBeSkipped = RadiosInUse.Any(r => serviceName == r);
                }
            }

            if (discoveredradio != null && !radioStoBeSkipped)
            {
                discoveredradio.InterfaceIndex = ifIndex;
                discoveredradio.Name = serviceName;
                discoveredradio.Type = regType;
                discoveredradio.Domain = domain;
                discoveredradio.Refs = 1;
                try
                {
                    discoveredradio.startResolve();
                    // The radio is listed only if startResolve did not throw.
                    radioList.Add(discoveredradio);
                }
                catch
                {
                    Console.WriteLine("Something went wrong starting the resolver ");
                    Log.Message("Something went wrong starting the resolver.", Log.EventType.ERROR, 99, true);
                }
            }
        }

        /// <summary>
        /// To be called when a service is lost 
        /// </summary>
        /// <remarks>
        /// To indicate a radio is leaving.
        /// </remarks>
        private void ServiceLost(DNSSDService sref, DNSSDFlags flags, uint ifIndex,
            String serviceName, String regType, String domain)
        {
            // Without a lost handler, the lost radio stays in radioList.
            if (mLHandler != null)
            {
                mLHandler.Invoke(ref serviceName);

                // Find gives null when no radio has this name, and Remove(null) then just returns
                // false. Only the first radio with the name is removed.
                RadioClient lostRadio = radioList.Find(x => x.Name == serviceName);
                radioList.Remove(lostRadio);
            }
        }
    }
}
