/*
 * Contract for an infrared device that learns a code, reports learning progress and signal
 * strength, and sends Pronto-format codes.
 */
using System;
using System.ComponentModel;

namespace CalAppPlatform
{
    /// <summary>
    /// Learn brand/model key... 
    /// </summary>
    public interface ICalUIRT : INotifyPropertyChanged, IDisposable
    {
        bool Learn();
        int LearnPercent { get;}
        int LearnSignalStrength { get; }
        string LearnPronto { get;}
        void SendPronto(string prontoCode);
    }
}
