// Plain stand-in for the UIRT coclass of the maker's COM server, as CalWinCOM calls it.
// No infrared transceiver is behind it: every member returns a plain default or does nothing.
// Loader is the licence check and always refuses.
namespace CALMANV5Lib
{
    public class UIRT
    {
        public int Create() { return 0; }
        public void Destroy() { }
        public int Learn() { return 0; }
        public int LearnPercent { get { return 0; } }
        public int LearnSignal { get { return 0; } }
        public string LearnPronto { get { return ""; } }
        public void Send(string prontoCode) { }
    }

    public class UIRTClass : UIRT
    {
    }
}
