/*
 * Accumulates comma-separated spectral readings per key and reduces them to per-position averages.
 * SetSpectralData appends values into spectralDataDict, which grows across calls because nothing
 * here clears it. CalculateSpectralAverage reads that shared state and emits one comma-joined
 * string of means per key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Selretec.InstrumentControl
{
    public class CalculateAverageService
    {
        /// <summary>
        /// Key, then position within a reading, then every value seen at that position so far.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<double>>> spectralDataDict = new Dictionary<string, Dictionary<int, List<double>>>();

        public void SetSpectralData(Dictionary<string, Object> spectralData)
        {
            if (spectralData == null || spectralData.Count <= 0)
                return;

            foreach(var item in spectralData)
            {
                var spectralTxt = item.Value.ToString();
                List<string> spectralList = spectralTxt.Split(',').ToList();
                // Split always yields at least one element, so index 0 exists; a leading "OK"
                // status token is dropped so positions count from the first number.
                if (spectralList[0].StartsWith("OK"))
                    spectralList.RemoveAt(0);

                Dictionary<int, List<double>> waveIndex2SpectralValues = null;
                if (spectralDataDict.ContainsKey(item.Key))
                {
                    waveIndex2SpectralValues = spectralDataDict[item.Key];
                }
                else
                {
                    waveIndex2SpectralValues = new Dictionary<int, List<double>>();
                    spectralDataDict.Add(item.Key, waveIndex2SpectralValues);
                }

                // Readings may differ in length, so later positions can hold fewer samples. E.g.
                // "OK,1.5,2.5" then "3.5,4.5" gives position 0 [1.5,3.5] and position 1 [2.5,4.5].
                for (int i = 0; i < spectralList.Count; ++i)
                {
                    if (waveIndex2SpectralValues.ContainsKey(i))
                    {
                        var spectralValues = waveIndex2SpectralValues[i];
                        spectralValues.Add(Convert.ToDouble(spectralList[i], CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        List<double> spectralValues = new List<double>();
                        spectralValues.Add(Convert.ToDouble(spectralList[i], CultureInfo.InvariantCulture));
                        waveIndex2SpectralValues.Add(i, spectralValues);
                    }
                }
            }
        }

        public Dictionary<string, Object> CalculateSpectralAverage()
        {
            // Returns null rather than an empty dictionary when nothing has been accumulated.
            if (spectralDataDict == null || spectralDataDict.Count <= 0)
                return null;

            Dictionary<string, Object> spectralDataAverage = new Dictionary<string, Object>();
            foreach (var item in spectralDataDict)
            {
                var index2Spectral = item.Value;
                var spectrals = new List<string>(index2Spectral.Count);
                foreach (var spec in index2Spectral)
                {
                    // Continuing the example, the means become "2.5,3.5"; invariant culture keeps
                    // the decimal point distinct from the comma separator.
                    spectrals.Add(spec.Value.Average().ToString(CultureInfo.InvariantCulture));
                }

                var spectralTxt = String.Join(",", spectrals);
                spectralDataAverage.Add(item.Key, spectralTxt);
            }

            return spectralDataAverage;
        }
    }
}
