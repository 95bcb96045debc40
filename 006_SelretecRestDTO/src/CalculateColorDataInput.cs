/*
 * Request shapes for color calculation. CalculateColorData carries string-keyed numeric input
 * along with per-key results. CalculateColorInputParam bundles a selected target and its linked
 * samples with list selections and observer/illuminant settings.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/CalculateColorData", "GET,POST,PUT,DELETE")]
    public class CalculateColorData
    {
        public List<string> ColorSpaceID { get; set; }
        /// <summary>
        /// Each key maps to a list of rows of doubles. The output map below holds one double per
        /// key.
        /// </summary>
        public Dictionary<string, List<List<double>>> CalcColorInputData { get; set; }
        public Dictionary<string, double> CalcColorOutputData { get; set; }
        public  string DataType { get; set; }
        public string Variation { get; set; }
        public string BusinessUnit { get; set; }
        public string Observer { get; set; }
        public string Illuminant { get; set; }
        /// <summary>
        /// This is a plain int, so it reads 0 unless the sender sets it.
        /// </summary>
        public int errorInfo { get; set; }
    }

    [Route("/CalculateColorInput", "GET,POST,PUT,DELETE")]
    public class CalculateColorInputParam
    {
        public CalculateColorInput CalculateColorInput { get; set; }
        public List<WindowDocumentDataList> SelectedListItems { get; set; }
        public ObserverIlluminantSetting ObserverIlluminantSetting { get; set; }
    }

    public class CalculateColorInput
    {
        public Target SelectedTarget { get; set; }
        /// <summary>
        /// Samples are keyed by string, so two samples cannot share a key.
        /// </summary>
        public Dictionary<string, Sample> LinkedSamples { get; set; }

    }
}
