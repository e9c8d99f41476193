// Stand-in for the Apple Bonjour DNS-SD COM interop (Interop.Bonjour, dnssd service): a Windows
// service that is absent here. Browse, Resolve and QueryRecord start nothing and raise no events,
// so no radio is ever found.
namespace Bonjour
{
    public enum DNSSDFlags { None = 0 }
    public enum DNSSDRRType { kDNSSDType_A = 1 }
    public enum DNSSDRRClass { kDNSSDClass_IN = 1 }
    public enum DNSSDError { kDNSSDError_NoError = 0, kDNSSDError_ServiceNotRunning = -65563 }

    public delegate void _IDNSSDEvents_ServiceFoundEventHandler(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain);
    public delegate void _IDNSSDEvents_ServiceLostEventHandler(DNSSDService browser, DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain);
    public delegate void _IDNSSDEvents_ServiceResolvedEventHandler(DNSSDService service, DNSSDFlags flags, uint ifIndex, string fullname, string hostname, ushort port, TXTRecord record);
    public delegate void _IDNSSDEvents_QueryRecordAnsweredEventHandler(DNSSDService service, DNSSDFlags flags, uint ifIndex, string fullName, DNSSDRRType rrtype, DNSSDRRClass rrclass, object rdata, uint ttl);
    public delegate void _IDNSSDEvents_OperationFailedEventHandler(DNSSDService service, DNSSDError error);

    public class DNSSDEventManager
    {
        public event _IDNSSDEvents_ServiceFoundEventHandler ServiceFound;
        public event _IDNSSDEvents_ServiceLostEventHandler ServiceLost;
        public event _IDNSSDEvents_ServiceResolvedEventHandler ServiceResolved;
        public event _IDNSSDEvents_QueryRecordAnsweredEventHandler QueryRecordAnswered;
        public event _IDNSSDEvents_OperationFailedEventHandler OperationFailed;
    }

    public class DNSSDService
    {
        public DNSSDService Browse(DNSSDFlags flags, uint ifIndex, string regtype, string domain, DNSSDEventManager eventManager)
        { return new DNSSDService(); }
        public DNSSDService Resolve(DNSSDFlags flags, uint ifIndex, string serviceName, string regType, string domain, DNSSDEventManager eventManager)
        { return new DNSSDService(); }
        public DNSSDService QueryRecord(DNSSDFlags flags, uint ifIndex, string fullname, DNSSDRRType rrtype, DNSSDRRClass rrclass, DNSSDEventManager eventManager)
        { return new DNSSDService(); }
        public void Stop() { }
    }

    /// <summary>
    /// GetCount is always 0 here, so callers never reach the key and value getters; in the Bonjour
    /// interop it counts the key/value pairs of a resolved service's TXT record.
    /// </summary>
    public class TXTRecord
    {
        public uint GetCount() { return 0; }
        public string GetKeyAtIndex(uint index) { return ""; }
        public object GetValueAtIndex(uint index) { return null; }
    }
}
