/*
 * Defines four instrument-state keys (waiting, calibrating, connecting, measuring); the connecting
 * value differs from the CONNECTING value in InstrumentConnectStatusConstant.
 */
namespace Selretec.Constants
{
    public static class InstrumentStateConstant
    {
        public const string IDS_INS_STATE_WAITING = "IDS_INS_STATE_WAITING";
        public const string IDS_INS_STATE_CALIBRATING = "IDS_INS_STATE_CALIBRATING";
        public const string IDS_INS_STATE_CONNECTING = "IDS_INS_STATE_CONNECTING";
        public const string IDS_INS_STATE_MEASURING = "IDS_INS_STATE_MEASURING";
    }
}
