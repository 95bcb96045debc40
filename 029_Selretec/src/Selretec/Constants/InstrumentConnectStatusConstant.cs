/*
 * Holds five connection-status keys that share the IDS_CONNSTATUS_ prefix: startup, connecting,
 * connected, failed and disconnected.
 */
namespace Selretec.Constants
{
    public static class InstrumentConnectStatusConstant
    {
        public const string IDS_CONNSTATUS_CONNECTED = "IDS_CONNSTATUS_CONNECTED";
        public const string IDS_CONNSTATUS_FAILED = "IDS_CONNSTATUS_FAILED";
        public const string IDS_CONNSTATUS_CONNECTING = "IDS_CONNSTATUS_CONNECTING";
        public const string IDS_CONNSTATUS_DISCONNECTED = "IDS_CONNSTATUS_DISCONNECTED";
        public const string IDS_CONNSTATUS_STARTUP = "IDS_CONNSTATUS_STARTUP";
    }
}
