// Stand-in for the Aladdin/Sentinel HASP .NET API (Aladdin.HASP: USB dongle login, dongle files,
// encryption, real-time clock). The vendor library and its native runtime are not served, so this
// stand-in finds no dongle: enquiries return ScopeResultsEmpty, no login succeeds, no file opens.
// Only the members AACComponent calls, written from its callers.
using System;

namespace Aladdin.HASP
{
    public enum HaspStatus { StatusOk, ScopeResultsEmpty, NoTime, FeatureExpired, NoBatteryPower, InvalidFile }
    public enum HaspFileId { ReadWrite }

    public class HaspFeature
    {
        public HaspFeature(int featureId) { }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature) { }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info) => HaspStatus.ScopeResultsEmpty;
        public HaspStatus Login(string vendorCode, string scope) => HaspStatus.ScopeResultsEmpty;
        public HaspStatus Logout() => HaspStatus.ScopeResultsEmpty;
        public bool IsLoggedIn() => false;
        public HaspFile GetFile(int fileId) => new HaspFile();
        public HaspFile GetFile(HaspFileId fileId) => new HaspFile();
        public HaspStatus Encrypt(byte[] data) => HaspStatus.ScopeResultsEmpty;
        public HaspStatus Decrypt(byte[] data) => HaspStatus.ScopeResultsEmpty;
        public HaspStatus GetRtc(ref DateTime time) => HaspStatus.ScopeResultsEmpty;
        public HaspStatus GetSessionInfo(string format, ref string info) => HaspStatus.ScopeResultsEmpty;
    }

    public class HaspFile
    {
        public int FilePos { get; set; }
        public bool IsLoggedIn() => false;
        public HaspStatus FileSize(ref int size) => HaspStatus.ScopeResultsEmpty;
        public HaspStatus Read(byte[] buffer, int offset, int count) => HaspStatus.ScopeResultsEmpty;
        public HaspStatus Write(byte[] buffer, int offset, int count) => HaspStatus.ScopeResultsEmpty;
    }
}
