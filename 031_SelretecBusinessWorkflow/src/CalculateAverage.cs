/*
 * Accumulates reflectance readings from repeated device reads and turns them into per-position
 * averages. SetSpectralData takes one batch of responses. For each response whose CommandId is one
 * of the three reflectance read commands, it splits the comma-separated DeviceResponse, drops a
 * leading "OK" token and appends each value to a list keyed by command id and position.
 * CalculateSpectralAverage later rewrites the matching responses in a given list with the mean of
 * each position's values. The nested dictionary is the only shared state and is never cleared, so
 * every SetSpectralData call on an instance feeds every later average.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Selretec.Rest.DTO;
using System.Dynamic;
using Selretec.InstrumentProxy;
using Selretec.RuleEngineProxy;
using Selretec.CommunicationProxy;
using System.Collections.Concurrent;
using Selretec.Constants;
using Newtonsoft.Json;

namespace Selretec.BusinessWorkflow
{
    public class CalculateAverage
    {
        /// <summary>
        /// Maps command id to a second dictionary, which maps position (counted after the status
        /// token) to every value seen there across calls. Example: reads "OK,1.0,2.0" and
        /// "OK,3.0,4.0" under ReflectanceData45DegreeRead give {0:[1.0,3.0], 1:[2.0,4.0]}.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<double>>> spectralDataDict = new Dictionary<string, Dictionary<int, List<double>>>();

        public void SetSpectralData(List<ResponseDictionary> lstResponseDict)
        {
            List<ResponseDictionary> lstmeasuredDataInDegress;
            string[] measureDataCodeList = new string[] { "ReflectanceData25DegreeRead", "ReflectanceData45DegreeRead", "ReflectanceData75DegreeRead" };
            if (lstResponseDict != null && lstResponseDict.Count > 0)
            {

                lstmeasuredDataInDegress = lstResponseDict.Where(dic => measureDataCodeList.Contains(dic.CommandId)).Select(kvp => kvp).ToList();

                if (lstmeasuredDataInDegress.Count > 0)
                {
                    foreach (var measuredDataInDegress in lstmeasuredDataInDegress)
                    {
                        List<string> responseAsList1 = measuredDataInDegress.DeviceResponse.ToString().Split(',').ToList();

                        if (responseAsList1[0].StartsWith("OK"))
                        {
                            responseAsList1.RemoveAt(0);
                        }

                        Dictionary<int, List<double>> measuredDataInDegreeSpectraDict = null;

                        if (spectralDataDict.ContainsKey(measuredDataInDegress.CommandId))
                        {
                            measuredDataInDegreeSpectraDict = spectralDataDict[measuredDataInDegress.CommandId];
                        }
                        else
                        {
                            measuredDataInDegreeSpectraDict = new Dictionary<int, List<double>>();
                            spectralDataDict.Add(measuredDataInDegress.CommandId, measuredDataInDegreeSpectraDict);
                        }

                        // If reads differ in length, the later positions collect fewer samples,
                        // and their averages use only those samples.
                        for (int i = 0; i < responseAsList1.Count; i++)
                        {
                            if (measuredDataInDegreeSpectraDict.ContainsKey(i))
                            {
                                var spectraValue = measuredDataInDegreeSpectraDict[i];

                                // InvariantCulture makes "." the decimal separator whatever the
                                // machine's culture is.
                                spectraValue.Add(Convert.ToDouble(responseAsList1[i], CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                var spectraValue = new List<double>();

                                spectraValue.Add(Convert.ToDouble(responseAsList1[i], CultureInfo.InvariantCulture));

                                measuredDataInDegreeSpectraDict.Add(i, spectraValue);
                            }
                        }
                    }
                }
            }
        }


        public List<ResponseDictionary> CalculateSpectralAverage(List<ResponseDictionary> lstResponseDict)
        {
            // If nothing has been accumulated, the list comes back unchanged.
            if (this.spectralDataDict != null && this.spectralDataDict.Count > 0)
            {
                List<ResponseDictionary> lstmeasuredDataInDegress;
                string[] measureDataCodeList = new string[] { "ReflectanceData25DegreeRead", "ReflectanceData45DegreeRead", "ReflectanceData75DegreeRead" };
                if (lstResponseDict != null && lstResponseDict.Count > 0)
                {

                    lstmeasuredDataInDegress = lstResponseDict.Where(dic => measureDataCodeList.Contains(dic.CommandId)).Select(kvp => kvp).ToList();

                    if (lstmeasuredDataInDegress.Count > 0)
                    {
                        foreach (var measuredDataInDegress in lstmeasuredDataInDegress)
                        {
                            // The indexer throws KeyNotFoundException for a reflectance command id
                            // that was never passed to SetSpectralData.
                            Dictionary<int, List<double>> measuredDataInDegreeSpectralDict = this.spectralDataDict[measuredDataInDegress.CommandId];

                            List<string> lstSpectralAverageValue = new List<string>(measuredDataInDegreeSpectralDict.Count);

                            foreach (KeyValuePair<int, List<double>> keyValue in measuredDataInDegreeSpectralDict)
                            {
                                // Each position's list is averaged on its own; with {0:[1.0,3.0],
                                // 1:[2.0,4.0]} this gives "2" and "3".
                                lstSpectralAverageValue.Add(keyValue.Value.Average().ToString(CultureInfo.InvariantCulture));
                            }

                            string measuredData = string.Join(",", lstSpectralAverageValue);

                            // The stored response code is put in front of the averages, so a code
                            // "X" gives "X,2,3"; the MeasuredData entry holds only "2,3".
                            measuredDataInDegress.DeviceResponse = measuredDataInDegress.Response["ResponseCode"].ToString() + "," + measuredData;

                            measuredDataInDegress.Response["MeasuredData"] = measuredData;
                        }
                    }
                }
            }

            // The same list is returned, and its items have been changed in place.
            return lstResponseDict;
        }

    }
}
