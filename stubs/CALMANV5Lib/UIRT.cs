// Stand-in for the UIRT coclass of the CALMANV5Lib COM server (an infrared transceiver). The
// simulated transceiver hears its own sends: Learn succeeds once a code has been sent.
namespace CALMANV5Lib
{
    public class UIRT
    {
        private bool created;
        private string lastSent;

        public int Create() { created = true; return 1; }
        public void Destroy() { created = false; }

        public int Learn()
        {
            if (!created || lastSent == null)
            {
                return 0;
            }
            LearnPronto = lastSent;
            LearnPercent = 100;
            return 1;
        }

        public int LearnPercent { get; private set; }
        public int LearnSignal { get { return LearnPercent; } }
        public string LearnPronto { get; private set; }

        public void Send(string prontoCode) { if (created) lastSent = prontoCode; }
    }

    public class UIRTClass : UIRT
    {
    }
}
