/*
 * Builds per-group tables of list-item values for a color target and its linked samples, and
 * drives a color-calculation library through one adapter for forward and inverse color
 * calculations. Calculate loads the three item-code mappings and resets the adapter's defaults. It
 * then picks a fill path by whether a target and samples exist. Each row merges "other" items
 * (name, number, group, time), spectral values converted from the input, and color values computed
 * by the adapter into one dictionary per group code. CalculateColor and InvertCalculateColor run
 * fixed sequences of adapter calls that share the adapter's state. The helper structs fix their
 * field layout with sequential, 4-byte-packed layout, as interop with unmanaged code needs.
 */
namespace Selretec.ColorCore
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Selretec.Constants;

    using Selretec.IColorService;
    using Selretec.Rest.DTO;
    using Selretec.Utilities;

    /// <summary>
    /// Per-call input and output live in instance properties, so each Calculate call replaces the
    /// state of the previous one; ReCalculate depends on this to give every target its own output
    /// object.
    /// </summary>
    public class CalculateColorService : ICalculateColorService
    {
        public UserIdentity User { get; set; }

        /// <summary>
        /// Every library step in this class goes through this one adapter instance, created with
        /// the service, so the order of calls made on it here matters.
        /// </summary>
        private readonly CalculateColorAdapter colorAdapter = new CalculateColorAdapter();

        /// <summary>
        /// Static, so it is shared by all instances: SettingInitialize runs from CalculateColor
        /// only on the first successful call in the process, while InvertCalculateColor ignores the
        /// flag and initializes on every call.
        /// </summary>
        private static bool isInitialized = false;

        /// <summary>
        /// Set to true by Calculate before any fill method runs; the color-item fill methods choose
        /// the adapter branch when it is true.
        /// </summary>
        private bool isColorDllUsed = false;

        /// <summary>
        /// Maps each of the three list categories to a dictionary of item code to integer id. The
        /// fill methods index it by those three keys, so calling them before Calculate has filled
        /// it throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> selectedItemCodeIntMapping = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>
        /// Input of the call in progress, read by every Fill and Get helper instead of being passed
        /// as a parameter.
        /// </summary>
        private CalculateColorInput MyCalculateColorInput { get; set; }

        /// <summary>
        /// Output of the call in progress; the fill methods create its target and sample
        /// dictionaries lazily on the first row they add.
        /// </summary>
        private CalculateColorOutput MyCalculateColorOutput { get; set; }

        public CalculateColorOutput Calculate(CalculateColorInput calculateColorInput)
        {
            // Stored first because every fill path below reads the target, the samples and the
            // instrument status from this property.
            this.MyCalculateColorInput = calculateColorInput;

            // A new output object per call keeps rows from an earlier call out of this result,
            // including calls made one after another by ReCalculate.
            this.MyCalculateColorOutput = new CalculateColorOutput();

            try
            {
                // Every list item the mapping knows is selected, and the library starts with its
                // default conditions before the rows are filled.
                foreach (var key in new[] { "IDS_COL_OTHERLISTITEM", "IDS_COL_SPECTRALLISTITEM", "IDS_COL_CALCCOLORLISTITEM" })
                {
                    // The indexer overwrites any mapping from an earlier call, so calling
                    // Calculate again on the same instance does not throw on a duplicate key.
                    this.selectedItemCodeIntMapping[key] = CalculateColorIntegerMapping.GetDictionaryValue(key);
                }
                this.colorAdapter.FillDefaultValue();
                this.isColorDllUsed = true;

                // No target means samples only; LinkedSamples must then be non-null, or
                // FillOnlySamples throws NullReferenceException.
                if (calculateColorInput.SelectedTarget == null)
                {
                    this.FillOnlySamples();
                }
                else if (calculateColorInput.LinkedSamples == null || calculateColorInput.LinkedSamples.Count == 0)
                {
                    this.FillOnlyTarget();
                }
                else
                {
                    // Both present: target rows plus rows for every sample sharing one of the
                    // target's group codes.
                    this.FillTargetAndSample();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return this.MyCalculateColorOutput;
        }

        /// <summary>
        /// Runs Calculate once per entry of AllTarget and stores each result under the same key. A
        /// null argument throws ArgumentException, and a null AllTarget throws
        /// NullReferenceException in the loop.
        /// </summary>
        public CalculateColorMultiOutput ReCalculate(CalculateColorMultiInput calculateColorMultiInput)
        {
            if (calculateColorMultiInput == null)
            {
                throw new ArgumentException("Please add target and sample data");
            }

            var calculateColorMultiOutput = new CalculateColorMultiOutput();

            calculateColorMultiOutput.AllColorDataOutput = new Dictionary<string, CalculateColorOutput>();
            // Don't use Parallel foreach - it is difficult to debug
            foreach (var targetData in calculateColorMultiInput.AllTarget)
            {
                var standardColorOut = this.Calculate(targetData.Value);
                // Keys come from the AllTarget dictionary, so they are unique and Add cannot meet
                // a duplicate here.
                calculateColorMultiOutput.AllColorDataOutput.Add(targetData.Key, standardColorOut);
            }

            return calculateColorMultiOutput;
        }

        /// <summary>
        /// This method fills the target data and the data of the samples sharing its group codes.
        /// </summary>
        private void FillTargetAndSample()
        {
            // Group codes are driven by the target alone. With target groups {A, B} and a sample
            // holding {A, C}, the sample gets a row for A only, and C is never filled.
            foreach (string groupCode in this.MyCalculateColorInput.SelectedTarget.SpectralData.Keys)
            {
                this.FillTarget(groupCode);

                foreach (var sample in this.MyCalculateColorInput.LinkedSamples.Values)
                {
                    // Matching is exact string equality on the group code key.
                    if (sample.SpectralData.Keys.Any(i => i == groupCode))
                    {
                        this.FillSample(groupCode, sample);
                    }
                }
            }
        }

        /// <summary>
        /// This method fill only Samples for Online mode
        /// </summary>
        private void FillOnlySamples()
        {
            // Every group of every sample is filled; no group code is checked against a target
            // here.
            foreach (var sample in this.MyCalculateColorInput.LinkedSamples.Values)
            {
                foreach (string groupCode in sample.SpectralData.Keys)
                {
                    this.FillSample(groupCode, sample);
                }
            }
        }

        private void FillOnlyTarget()
        {
            // One target row per group code in the target's spectral data.
            foreach (string groupCode in this.MyCalculateColorInput.SelectedTarget.SpectralData.Keys)
            {
                this.FillTarget(groupCode);
            }
        }

        /// <summary>
        /// Fill Target into Dictionary
        /// </summary>
        private void FillTarget(string groupCode)

        {
            // The three helpers add to the same dictionary in this order, so keys appear as other
            // items, then spectral items, then color items. An item code present in two categories
            // makes the later Add throw ArgumentException.
            var targetListItemDataDict = new Dictionary<string, object>();
            targetListItemDataDict = this.FillTargetOtherListItemData(groupCode, targetListItemDataDict);
            targetListItemDataDict = this.FillTargetSpectralListItemData(groupCode, targetListItemDataDict);
            targetListItemDataDict = this.FillTargetColorListItemData(groupCode, targetListItemDataDict);

            // Created on the first group only, so later groups of the same call add to the same
            // CalculatedData.
            if (this.MyCalculateColorOutput.TargetColorDataDictionary == null)
            {
                this.MyCalculateColorOutput.TargetColorDataDictionary = new ColorData();
            }

            if (MyCalculateColorOutput.TargetColorDataDictionary.CalculatedData == null)
            {
                this.MyCalculateColorOutput.TargetColorDataDictionary.CalculatedData = new Dictionary<string, Dictionary<string, object>>();
            }

            // Group codes come from the keys of one dictionary, so within one Calculate call Add
            // does not meet a duplicate key here.
            this.MyCalculateColorOutput.TargetColorDataDictionary.CalculatedData.Add(groupCode, targetListItemDataDict);
        }

        /// <summary>
        /// Fill out target data for other list Item Data
        /// </summary>
        private Dictionary<string, object> FillTargetOtherListItemData(string groupCode, Dictionary<string, object> targetListItemDataDict)
        {
            // With no selected other items, the row is returned unchanged and no name, group or
            // time column is added.
            if (this.selectedItemCodeIntMapping["IDS_COL_OTHERLISTITEM"].Count > 0)
            {
                foreach (KeyValuePair<string, int> pair in this.selectedItemCodeIntMapping["IDS_COL_OTHERLISTITEM"])
                {
                    // Item codes not handled by GetTargetOtherItemValue are still added, with a
                    // null value.
                    object otherItemValue = this.GetTargetOtherItemValue(pair.Key, groupCode);

                    targetListItemDataDict.Add(pair.Key, otherItemValue);


                }
            }
            return targetListItemDataDict;
        }

        /// <summary>
        /// Fill out target data for spectral list Item Data
        /// </summary>
        private Dictionary<string, object> FillTargetSpectralListItemData(string groupCode, Dictionary<string, object> targetListItemDataDict)
        {
            if (this.selectedItemCodeIntMapping["IDS_COL_SPECTRALLISTITEM"].Count > 0)
            {

                // The range comes from the target's instrument status. A missing key throws
                // KeyNotFoundException, and a value Convert.ToInt32 cannot parse throws
                // FormatException.
                int startingWavelengthValue = Convert.ToInt32(this.MyCalculateColorInput.SelectedTarget.TargetProperty.InstrumentStatusDict["IDS_STARTWAVELENGTH"]);
                int endingWavelength = Convert.ToInt32(this.MyCalculateColorInput.SelectedTarget.TargetProperty.InstrumentStatusDict["IDS_ENDWAVELENGTH"]);

                // The group's spectral data is passed as its ToString text and converted by the
                // adapter into a dictionary keyed by item code.
                var spectralListItemDataDict = colorAdapter.ConvertSpectralDataToDictionary(startingWavelengthValue, endingWavelength, this.MyCalculateColorInput.SelectedTarget.SpectralData[groupCode].ToString());

                foreach (KeyValuePair<string, int> pair in this.selectedItemCodeIntMapping["IDS_COL_SPECTRALLISTITEM"])
                {

                    // Every selected spectral item code must be a key of the converted dictionary;
                    // otherwise the indexer throws KeyNotFoundException.
                    targetListItemDataDict.Add(pair.Key, spectralListItemDataDict[pair.Key]);
                }
            }
            return targetListItemDataDict;
        }

        /// <summary>
        /// Fill out target data for color list Item Data
        /// </summary>
        private Dictionary<string, object> FillTargetColorListItemData(string groupCode, Dictionary<string, object> targetListItemDataDict)
        {
            if (this.selectedItemCodeIntMapping["IDS_COL_CALCCOLORLISTITEM"].Count > 0)
            {
                if (isColorDllUsed)
                {
                    // The adapter loads this group of the target; a result of zero or less means
                    // no color columns are added to the row, and no exception is raised.
                    int result = this.colorAdapter.SetTargetData(groupCode, this.MyCalculateColorInput.SelectedTarget);
                    if (result > 0)
                    {
                        // Calculates the selected color items for the target data just set, so
                        // SetTargetData must come before this call.
                        var targetColorDics = this.colorAdapter.CalculateColor(
                            CalculateColorSampleOrTarget.Target,
                            this.selectedItemCodeIntMapping["IDS_COL_CALCCOLORLISTITEM"]);
                        // Each returned key is added to the row; a key that matches an earlier
                        // other or spectral item throws ArgumentException.
                        foreach (var colorDic in targetColorDics)
                        {
                            targetListItemDataDict.Add(colorDic.Key, colorDic.Value);
                        }
                    }
                }
                else
                {
                    // ColorDll is not used, means no ghost color value is given, but calc color return "---------" to indicate the failure
                    foreach (KeyValuePair<string, int> pair in this.selectedItemCodeIntMapping["IDS_COL_CALCCOLORLISTITEM"])
                    {
                        if (pair.Value < 0)
                        {
                            targetListItemDataDict.Add(pair.Key, "------");
                        }
                        else
                        {
                            targetListItemDataDict.Add(pair.Key, 100);
                        }
                    }
                }
            }
            return targetListItemDataDict;
        }

        /// <summary>
        /// Get Other Item Data Value
        /// </summary>
        /// <param name="itemCode"></param>
        /// <param name="groupCode"></param>
        /// <returns></returns>
        private Object GetTargetOtherItemValue(string itemCode, string groupCode)
        {
            // Returns null for any item code not listed in the switch, and that null is stored in
            // the row as is.
            Object value = null;

            switch (itemCode)
            {
                case "IDS_LISTITEM_NAME":
                    value = this.MyCalculateColorInput.SelectedTarget.TargetProperty.TargetName;
                    break;
                case "IDS_LISTITEM_TARGETNO":
                    // Target rows always carry this placeholder as their target number; only
                    // sample rows read TargetNumber.
                    value = "------";
                    break;
                case "IDS_LISTITEM_GROUP":
                    value = groupCode;
                    break;
                case "IDS_PRO_TIME":
                    // Taken when the row is built, so rows filled in the same call can carry
                    // slightly different times.
                    value = DateTime.Now;
                    break;
                case "IDS_JUDGE_ICN":
                    // Every row is given a judge value of true here.
                    value = true;
                    break;
            }

            return value;
        }

        /// <summary>
        /// This method fill Sample data for specific grouCode into ColorDataRepository
        /// </summary>
        private void FillSample(string groupCode, Sample sample)
        {
            // Same three-step order as FillTarget, so sample rows have the same key order as
            // target rows.
            var sampleListItemDataDict = new Dictionary<string, object>();
            sampleListItemDataDict = this.FillSampleOtherListItemData(groupCode, sample, sampleListItemDataDict);
            sampleListItemDataDict = this.FillSampleSpectralListItemData(groupCode, sample, sampleListItemDataDict);
            sampleListItemDataDict = this.FillSampleColorListItemData(groupCode, sample, sampleListItemDataDict);

            if (this.MyCalculateColorOutput.SampleColorDataDictionary == null)
            {
                this.MyCalculateColorOutput.SampleColorDataDictionary = new Dictionary<string, ColorData>();
            }

            // Rows are keyed by sample.SampleId, not by the LinkedSamples key, so a sample filled
            // for several groups collects them all under one ColorData.
            if (this.MyCalculateColorOutput.SampleColorDataDictionary.ContainsKey(sample.SampleId))
            {
                // Reassign the value into it.
                var colorDataRepository = this.MyCalculateColorOutput.SampleColorDataDictionary[sample.SampleId];

                if (colorDataRepository.CalculatedData == null)
                {
                    colorDataRepository.CalculatedData = new Dictionary<string, Dictionary<string, object>>();
                }

                // Reached when the same SampleId is filled again for the same group, for example
                // when two LinkedSamples entries share a SampleId; the later row replaces the
                // earlier one.
                if (colorDataRepository.CalculatedData.ContainsKey(groupCode))
                {
                    // reassign value for this groupCode
                    colorDataRepository.CalculatedData[groupCode] = sampleListItemDataDict;
                }
                else
                {
                    // Append new value for this groupCode
                    colorDataRepository.CalculatedData.Add(groupCode, sampleListItemDataDict);
                }
            }
            else
            {
                // First group for this sample: a new ColorData holding just this group's row.
                var colorDataOperations = new ColorData();
                colorDataOperations.CalculatedData = new Dictionary<string, Dictionary<string, object>>();
                colorDataOperations.CalculatedData.Add(groupCode, sampleListItemDataDict);
                this.MyCalculateColorOutput.SampleColorDataDictionary.Add(sample.SampleId, colorDataOperations);
            }
        }


        /// <summary>
        /// Fill out sample data for other list item data
        /// </summary>
        private Dictionary<string, object> FillSampleOtherListItemData(string groupCode, Sample sample, Dictionary<string, object> sampleListItemDataDict)
        {

            // Same selection as for the target, with values taken from the sample by
            // GetSampleOtherItemValue.
            if (this.selectedItemCodeIntMapping["IDS_COL_OTHERLISTITEM"].Count > 0)
            {
                foreach (KeyValuePair<string, int> pair in this.selectedItemCodeIntMapping["IDS_COL_OTHERLISTITEM"])
                {
                    object otherItemValue = this.GetSampleOtherItemValue(pair.Key, groupCode, sample);
                    sampleListItemDataDict.Add(pair.Key, otherItemValue);
                }
            }
            return sampleListItemDataDict;
        }

        /// <summary>
        /// Fill out sample data for spectral list item data
        /// </summary>
        private Dictionary<string, object> FillSampleSpectralListItemData(string groupCode, Sample sample, Dictionary<string, object> sampleListItemDataDict)
        {
            if (this.selectedItemCodeIntMapping["IDS_COL_SPECTRALLISTITEM"].Count > 0)
            {
                // Uses the sample's own instrument status, so a sample and its target may have
                // different wavelength ranges.
                int startingWavelengthValue = Convert.ToInt32(sample.SampleProperty.InstrumentStatusDict["IDS_STARTWAVELENGTH"]);
                int endingWavelength = Convert.ToInt32(sample.SampleProperty.InstrumentStatusDict["IDS_ENDWAVELENGTH"]);

                // The sample's data for this group goes through the same string conversion used
                // for the target.
                var spectralListItemDataDict = colorAdapter.ConvertSpectralDataToDictionary(startingWavelengthValue, endingWavelength, sample.SpectralData[groupCode].ToString());

                foreach (KeyValuePair<string, int> pair in this.selectedItemCodeIntMapping["IDS_COL_SPECTRALLISTITEM"])
                {
                    // A selected spectral item code missing from the converted dictionary throws
                    // KeyNotFoundException.
                    sampleListItemDataDict.Add(pair.Key, spectralListItemDataDict[pair.Key]);
                }
            }
            return sampleListItemDataDict;
        }

        /// <summary>
        /// Fill out sample data for color list item data
        /// </summary>
        private Dictionary<string, object> FillSampleColorListItemData(string groupCode, Sample sample, Dictionary<string, object> sampleListItemDataDict)
        {
            if (this.selectedItemCodeIntMapping["IDS_COL_CALCCOLORLISTITEM"].Count > 0)
            {
                if (isColorDllUsed)
                {
                    // Loads this group of the sample into the adapter; zero or less leaves the row
                    // without color columns.
                    int result = this.colorAdapter.SetSampleData(groupCode, sample);
                    if (result > 0)
                    {
                        // Calculates the selected color items for the sample data just set, in the
                        // same way as for the target.
                        var standadColorDic = this.colorAdapter.CalculateColor(
                            CalculateColorSampleOrTarget.Sample,
                            this.selectedItemCodeIntMapping["IDS_COL_CALCCOLORLISTITEM"]);

                        foreach (var colorDic in standadColorDic)
                        {
                            // Keys already present in the row make Add throw ArgumentException.
                            sampleListItemDataDict.Add(colorDic.Key, colorDic.Value);
                        }
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, int> pair in this.selectedItemCodeIntMapping["IDS_COL_CALCCOLORLISTITEM"])
                    {
                        sampleListItemDataDict.Add(pair.Key, 101);
                    }
                }
            }
            return sampleListItemDataDict;
        }

        /// <summary>
        /// Get Sample OtherItem Value
        /// </summary>
        private Object GetSampleOtherItemValue(string itemCode, string groupCode, Sample sample)
        {
            // Item codes outside the switch yield null, as in GetTargetOtherItemValue.
            Object value = null;

            switch (itemCode)
            {
                case "IDS_LISTITEM_NAME":
                    value = sample.SampleProperty.SampleName;
                    break;
                case "IDS_LISTITEM_TARGETNO":
                    // A sample with no TargetId gets the placeholder text.
                    if (string.IsNullOrEmpty(sample.TargetId))
                    {
                        value = "------";
                    }
                    else
                    {
                        // The number comes from the selected target rather than from TargetId, so
                        // a sample with a TargetId requires SelectedTarget to be set; in the
                        // samples-only path it is null and this line throws
                        // NullReferenceException.
                        value = this.MyCalculateColorInput.SelectedTarget.TargetProperty.TargetNumber.ToString();
                    }
                    break;
                case "IDS_LISTITEM_GROUP":
                    value = groupCode;
                    break;
                case "IDS_PRO_TIME":
                    value = DateTime.Now;
                    break;
                case "IDS_JUDGE_ICN":
                    value = true;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Calculate Color
        /// </summary>
        /// <param name="calculateColorInputData">CalculateColorData</param>
        /// <returns> CalculateColorData sample measurement data calc color data, input target color data</returns>
        public CalculateColorData CalculateColor(CalculateColorData calculateColorInputData)
        {
            // Forward calculation on raw spectral rows stored under the "Sample" key. The buffer
            // length is the longest row, for example 31 for rows of 31 and 16 values. A missing
            // key throws KeyNotFoundException, and an empty list makes Max throw
            // InvalidOperationException.
            CalculateColorData calculateColorData = new CalculateColorData();
            List<List<double>> spectralInputData = calculateColorInputData.CalcColorInputData["Sample"];
            var spectralDataLength = spectralInputData.Max(x => x.Count());
            unsafe
            {
                // The new array is pinned only inside this block, so every step that uses the
                // pointer must run before the block ends.
                fixed (double* SampleSpectralValue = new double[spectralDataLength])
                {
                    // The flag is set only after SettingInitialize returns, so if initialization
                    // throws, the next call tries again.
                    if (isInitialized == false)
                    {
                        this.SettingInitialize(calculateColorInputData);
                        isInitialized = true;
                    }

                    // Observer and illuminant are cleared and set again on every call, even after
                    // initialization has been skipped.
                    this.SettingObserverAndIlluminant(calculateColorInputData);
                    // Copies the rows into the pinned buffer and hands them to the adapter; it
                    // throws instead of returning a failure code.
                    this.SettingData(calculateColorInputData, SampleSpectralValue);

                    List<CalculateColorHelper.AvailableItem> colorSpaceID = new List<CalculateColorHelper.AvailableItem>();
                    // Returns one available item per requested color space id, in request order,
                    // and throws if any id is unknown to the library.
                    colorSpaceID = this.GetColorSpaceID(calculateColorInputData);

                    this.SettingUserEquation();

                    // Builds the result slots with encoded ids and default judge limits; their
                    // values are filled by the next step.
                    List<CalculateColorHelper.ColorResult[]> resultCalcColorData = this.SettingPreCalculateColor(colorSpaceID, calculateColorInputData);
                    // Writes each calculated value back into the ResultValue fields of
                    // resultCalcColorData, which is what CalculateColorResult reads.
                    this.DoCalculateColor(resultCalcColorData, calculateColorInputData, SampleSpectralValue);

                    // The returned object is the input object itself, with errorInfo and
                    // CalcColorOutputData set.
                    calculateColorData = this.CalculateColorResult(resultCalcColorData, calculateColorInputData);
                }
            }
            return calculateColorData;
        }

        /// <summary>
        /// Loads the library from a path chosen by configuration, then sets business unit and
        /// software variation. Each setter must return 1, or ArgumentException is thrown.
        /// </summary>
        private void SettingInitialize(CalculateColorData calculateColorInputData)
        {
            this.InitializeCalcColor();

            if (this.SetBusinessUnit(calculateColorInputData.BusinessUnit) != 1)
            {
                throw new ArgumentException("Set BusinessUnit is fail.(SettingInitialize)");
            }

            if (this.SetSoftwareVariation(calculateColorInputData.Variation) != 1)
            {
                throw new ArgumentException("Set SoftwareVariation is fail.(SettingInitialize)");
            }
        }

        /// <summary>
        /// Initalize CalculateColorRepDll
        /// </summary>
        private void InitializeCalcColor()
        {
            string calorRepDllPath = string.Empty;

            // Non-standalone installs load from the "bin\" folder under the application base
            // directory; standalone installs use the base directory itself.
            bool isStandAlone = ConfigurationHelper.IsColorStandAlone();
            if (isStandAlone == false)
            {
                calorRepDllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin\\");
            }
            else
            {
                // Path.Combine with a single argument returns that argument unchanged.
                calorRepDllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }

            colorAdapter.InitializeCalcColor(calorRepDllPath);
        }

        /// <summary>
        /// Set business unit
        /// </summary>
        /// <param name="businessUnit">businessUnit</param>
        /// <returns>Error Code or int</returns>
        private int SetBusinessUnit(string businessUnit)
        {
            // The caller treats 1 as success and any other value as failure.
            int ret = colorAdapter.SetBusinessUnit(businessUnit);
            return ret;
        }

        /// <summary>
        /// Set software variation
        /// </summary>
        /// <param name="variation">variation</param>
        /// <returns>Error Code or int</returns>
        private int SetSoftwareVariation(string variation)
        {
            // As with SetBusinessUnit, only a return of 1 counts as success.
            int ret = colorAdapter.SetSoftwareVariation(variation);
            return ret;
        }

        /// <summary>
        /// Setting observer and illuminant
        /// </summary>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        private void SettingObserverAndIlluminant(CalculateColorData calculateColorInputData)
        {
            // Observer and illuminant are always set as the primary reference.
            string referenceType = "IDS_OBSILL_PRIMARY";

            // Clearing first keeps the settings of an earlier call from carrying over into this
            // one.
            colorAdapter.ClearObserverAndIlluminant();
            this.SetUserIlluminant();

            // The observer and illuminant are passed as strings; a result other than 1 throws.
            int result = colorAdapter.SetObserverAndIlluminant(referenceType, calculateColorInputData.Observer, calculateColorInputData.Illuminant);
            if (result != 1)
            {
                throw new ArgumentException("Set Observer And Illuminant is fail.(SetObserverAndIlluminant)");
            }
        }

        private void SetUserIlluminant()
        {
        }

        /// <summary>
        /// Setting data
        /// </summary>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        /// <param name="sample">Sample spectral data type pointer</param>
        /// <returns>Error Code or int</returns>
        private unsafe int SettingData(CalculateColorData calculateColorInputData, double* sample)
        {
            // Returned unchanged only when there are no rows; otherwise it holds the last
            // SetSampleData result, which must be 1.
            int ret = -1;
            // Both sample and target data are cleared before loading, so only the rows of this
            // call remain in the adapter.
            this.colorAdapter.ClearSampleData();
            this.colorAdapter.ClearTargetData();

            List<List<double>> spectral_Input_Data = new List<List<double>>();
            spectral_Input_Data = calculateColorInputData.CalcColorInputData["Sample"];

            int sampleMeasurementDataListCount = spectral_Input_Data.Count;      // Spectral Datas Default is 1
            // Only DataType and SpectralData are set on each entry, so its wavelength fields keep
            // their default of zero.
            CalculateColorHelper.DataInfo[] dataInfo = new CalculateColorHelper.DataInfo[sampleMeasurementDataListCount];

            for (int j = 0; j < sampleMeasurementDataListCount; j++)
            {
                // The data type string is mapped to its integer id for every row, so all rows
                // share the same type.
                dataInfo[j].DataType = Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_MEASUREDATATYPE",
                    calculateColorInputData.DataType));
                int k = 0;
                int spectralDataCount = spectral_Input_Data[j].Count();

                // Each row is copied into the same pinned buffer, so every DataInfo points at that
                // one memory block, which holds the last row once the loop ends.
                for (int i = 0; i < spectralDataCount; i++)
                {
                    sample[i] = (spectral_Input_Data[j])[i];
                }
                dataInfo[j].SpectralData = sample;
                // The row index j identifies the row to the adapter; any result other than 1
                // throws.
                ret = colorAdapter.SetSampleData(j, ref dataInfo[j]);
                k++;
                if (ret != 1)
                {
                    throw new ArgumentException("Set SampleData is fail.(SettingData)");
                }
            }

            return ret;
        }

        /// <summary>
        /// Get ColorspaceID
        /// </summary>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        /// <returns>List of the available items matching the requested color space ids</returns>
        private List<CalculateColorHelper.AvailableItem> GetColorSpaceID(CalculateColorData calculateColorInputData)
        {
            // Reads every item the library reports as available, then selects the requested ones
            // in request order. Requesting one id twice returns that item twice.
            int classCountValInt = colorAdapter.GetAvailableItemCount();
            List<CalculateColorHelper.AvailableItem> availableItemList = new List<CalculateColorHelper.AvailableItem>();
            List<CalculateColorHelper.AvailableItem> selectAvailableItemList = new List<CalculateColorHelper.AvailableItem>();
            CalculateColorHelper.AvailableItem targetDataInfo = new CalculateColorHelper.AvailableItem();

            for (int i = 0; i < classCountValInt; i++)
            {
                // targetDataInfo is a struct, so each Add stores a copy and reusing the variable
                // on the next pass does not change earlier entries.
                int ret = colorAdapter.GetAvailableItem(i, ref targetDataInfo);
                if (ret != 1)
                {
                    throw new ArgumentException("Get ColorSpaceID is fail.(GetColorSpaceID)");
                }

                availableItemList.Add(targetDataInfo);
            }

            List<int> availableItemIdList = new List<int>();
            foreach (var availableItem in availableItemList)
            {
                availableItemIdList.Add(availableItem.ColorId);
            }

            foreach (string colorSpaceID in calculateColorInputData.ColorSpaceID)
            {
                // The requested string id is mapped to the library's integer color id before the
                // availability check.
                int intId = CalculateColorIntegerMapping.GetIntValue("IDS_COL_CALCCOLORLISTITEM", colorSpaceID);
                if (!availableItemIdList.Contains(intId))
                {
                    throw new ArgumentException("Input colorSpaceID is not available.(GetColorSpaceID)");
                }

                // FindIndex returns the first match, so the item taken is the first available item
                // with that color id.
                selectAvailableItemList.Add(availableItemList[availableItemIdList.FindIndex(s => s.Equals(intId))]);
            }

            return selectAvailableItemList;
        }

        private void SettingUserEquation()
        {
        }

        /// <summary>
        /// Get colorSpaceIDList and calculateColorInputData, Save in ColorResult
        /// </summary>
        /// <param name="colorSpaceIDList">List of calculateColorAdapter availableItem</param>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        /// <returns>List of CalculateColorHelper ColorResult[]</returns>
        private List<CalculateColorHelper.ColorResult[]> SettingPreCalculateColor(List<CalculateColorHelper.AvailableItem> colorSpaceIDList, CalculateColorData calculateColorInputData)
        {
            // Builds one ColorResult array per spectral row, each with one slot per requested
            // color space id, in the same order as colorSpaceIDList, which has one entry per
            // requested id.
            List<List<double>> spectral_Input_Data = new List<List<double>>();
            spectral_Input_Data = calculateColorInputData.CalcColorInputData["Sample"];

            int sampleMeasurementDataListCount = spectral_Input_Data.Count;      // Spectral Datas Default is 1
            List<CalculateColorHelper.ColorResult[]> resultCalcColorData = new List<CalculateColorHelper.ColorResult[]>();
            for (int i = 0; i < sampleMeasurementDataListCount; i++)
            {
                int resultColorValue = calculateColorInputData.ColorSpaceID.Count;
                CalculateColorHelper.ColorResult[] resultCalcColor = new CalculateColorHelper.ColorResult[resultColorValue];
                for (int k = 0; k < resultColorValue; k++)
                {
                    // Ids from 1 to 999 and from -999 to 0 are kept; 1000 and above gain 10000,
                    // and -1000 and below lose 10000. For example 1500 becomes 11500 and -1500
                    // becomes -11500. CalculateColorResult undoes this.
                    if (colorSpaceIDList[k].ColorId > 0)
                    {
                        if (colorSpaceIDList[k].ColorId < 1000)
                        {
                            resultCalcColor[k].Id = colorSpaceIDList[k].ColorId;
                        }
                        else
                        {
                            resultCalcColor[k].Id = 10000 + colorSpaceIDList[k].ColorId;
                        }
                    }
                    else if (colorSpaceIDList[k].ColorId > -1000)
                    {
                        resultCalcColor[k].Id = colorSpaceIDList[k].ColorId;
                    }
                    else
                    {
                        resultCalcColor[k].Id = -10000 + colorSpaceIDList[k].ColorId;
                    }

                    // Every slot starts with judging on, limits of -20 and 20, and output type 0.
                    resultCalcColor[k].Judge = 1; // TRUE
                    resultCalcColor[k].JudgeLower = -20; // Default value
                    resultCalcColor[k].JudgeUpper = 20;  // Default value
                    resultCalcColor[k].TypeOutput = 0; // RESULT
                }

                resultCalcColorData.Add(resultCalcColor);
            }

            return resultCalcColorData;
        }

        /// <summary>
        /// Pre-calc color and do calc color
        /// </summary>
        /// <param name="resultCalcColorData">List of CalculateColorHelper ColorResult[]</param>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        /// <param name="sample">Sample spectral data type pointer</param>
        /// <returns>List of CalculateColorHelper ColorResult[]</returns>
        private unsafe List<CalculateColorHelper.ColorResult[]> DoCalculateColor(List<CalculateColorHelper.ColorResult[]> resultCalcColorData, CalculateColorData calculateColorInputData, double* sample)
        {
            // For each row index i, each slot is passed by reference to the adapter with row i and
            // a count of 1. With the usual single row, i is 0 and there is one array, so each slot
            // is calculated once and its value written back into that same array.
            List<CalculateColorHelper.ColorResult[]> colorResultList = new List<CalculateColorHelper.ColorResult[]>();

            List<List<double>> spectralInputData = new List<List<double>>();

            spectralInputData = calculateColorInputData.CalcColorInputData["Sample"];

            int measurementDataListCount = spectralInputData.Count;      // Spectral Datas Default is 1

            for (int i = 0; i < measurementDataListCount; i++)
            {
                foreach (CalculateColorHelper.ColorResult[] calcResultArray in resultCalcColorData)
                {
                    CalculateColorHelper.ColorResult[] tmpArray = new CalculateColorHelper.ColorResult[calcResultArray.Count()];
                    int j = 0;
                    foreach (CalculateColorHelper.ColorResult item in calcResultArray)
                    {
                        CalculateColorHelper.ColorResult result = item;
                        // Result 0 marks the value as missing, -1 throws, and any other result
                        // keeps the value the adapter wrote into result.
                        int resultVal = colorAdapter.CalculateColor(
                            CalculateColorSampleOrTarget.Sample,
                            i,
                            (short)1,
                            ref result);

                        if (resultVal == 0)
                        {
                            // no detection data or data is illegal 
                            result.ResultValue = float.MinValue; // value is ----
                        }
                        else if (resultVal == -1)
                        {
                            // calc color error
                            throw new ArgumentException("CalculateColor is not found Dll.(DoCalculateColor)");
                        }

                        tmpArray[j] = result;
                        // This write-back into the caller's list is how the results reach
                        // CalculateColorResult; tmpArray only feeds the returned list.
                        resultCalcColorData[i][j].ResultValue = result.ResultValue;
                        j++;
                    }
                    colorResultList.Add(tmpArray);
                }
            }

            return colorResultList;
        }

        /// <summary>
        /// Calculate Color Result
        /// </summary>
        /// <param name="resultCalcColorData">List of CalculateColorHelper ColorResult[]</param>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        /// <returns>CalculateColorData</returns>
        private CalculateColorData CalculateColorResult(List<CalculateColorHelper.ColorResult[]> resultCalcColorData, CalculateColorData calculateColorInputData)
        {
            // The new object is replaced at once by the input, so the result is the input object
            // with its output fields overwritten.
            CalculateColorData calculateColorData = new CalculateColorData();
            calculateColorData = calculateColorInputData;
            calculateColorData.errorInfo = 1;
            calculateColorData.CalcColorOutputData = new Dictionary<string, double>();
            foreach (CalculateColorHelper.ColorResult[] item1 in resultCalcColorData)
            {
                foreach (CalculateColorHelper.ColorResult item2 in item1)
                {
                    int id = 0;
                    // Decodes the slot ids: 11500 gives 1500, -11500 gives -1500, and values from
                    // -999 to 999 are kept.
                    if (item2.Id > 0)
                    {
                        if (item2.Id < 1000)
                        {
                            id = item2.Id;
                        }
                        else
                        {
                            id = item2.Id - 10000;
                        }
                    }
                    else if (item2.Id > -1000)
                    {
                        id = item2.Id;
                    }
                    else
                    {
                        id = item2.Id + 10000;
                    }

                    // The decoded integer is mapped back to the string id used as the output key.
                    string strColorID = CalculateColorIntegerMapping.GetStringValue("IDS_COL_CALCCOLORLISTITEM", id);
                    // The first value found for each string id is kept, and later rows with the
                    // same id are skipped.
                    if (!calculateColorData.CalcColorOutputData.ContainsKey(strColorID))
                    {
                        //Check no spectral data as error
                        if (item2.ResultValue == float.MinValue)
                        {
                            // A single missing value marks the whole result with errorInfo 0,
                            // while the marker value itself is still stored.
                            calculateColorData.errorInfo = 0;
                        }

                        calculateColorData.CalcColorOutputData.Add(strColorID, item2.ResultValue);
                    }
                }
            }

            return calculateColorData;
        }

        /// <summary>
        /// Invert calculate CalculateColorData
        /// </summary>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        /// <returns>CalculateColorData</returns>
        public CalculateColorData InvertCalculateColor(CalculateColorData calculateColorInputData)
        {
            // Initialization and observer and illuminant setup run on every call, independent of
            // the static flag used by CalculateColor.
            CalculateColorData calculateColorData = new CalculateColorData();
            
            this.SettingInitialize(calculateColorInputData);
            this.SettingObserverAndIlluminant(calculateColorInputData);

            var availableItemList = new List<CalculateColorHelper.AvailableItem>();

            // colorSpaceID is a list of color space id
            availableItemList = this.GetColorSpaceID(calculateColorInputData);
            calculateColorData = this.DoInvertCalculateColor(calculateColorInputData);
    
            return calculateColorData;
        }

        /// <summary>
        /// Do invert calculate color
        /// </summary>
        /// <param name="calculateColorInputData">CalculateColorData calculateColorInputData</param>
        /// <returns>CalculateColorData</returns>
        private unsafe CalculateColorData DoInvertCalculateColor(CalculateColorData calculateColorInputData)
        {
            // The input object is reused as the result, and any earlier CalcColorOutputData on it
            // is replaced.
            CalculateColorData calculateColorData = calculateColorInputData;
            calculateColorData.CalcColorOutputData = new Dictionary<string, double>();
            List<CalculateColorHelper.ColorResult[]> calcResultDataList = new List<CalculateColorHelper.ColorResult[]>();

            List<List<double>> spectralInputData = new List<List<double>>();

            spectralInputData = calculateColorInputData.CalcColorInputData["Sample"];

            int measurementDataListCount = spectralInputData.Count;      // Spectral Datas Default is 1
            // Illuminant and observer strings are mapped to integer ids and narrowed to short for
            // the adapter call.
            short illuminantVal = Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_ILLUMINANT", calculateColorInputData.Illuminant));
            short observerVal = Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_OBSERVER", calculateColorInputData.Observer));

            // Only the last requested color space id is used for the inverse calculation.
            int colorId = CalculateColorIntegerMapping.GetIntValue("IDS_COL_CALCCOLORLISTITEM", calculateColorInputData.ColorSpaceID[calculateColorInputData.ColorSpaceID.Count - 1]);

            for (int i = 0; i < measurementDataListCount; i++)
            {
                // Each row needs at least three values, since the steps below read the first
                // three.
                if (spectralInputData[i] == null || spectralInputData[i].Count() < 3)
                {
                    throw new ArgumentException("Input color values are not enough.(DoInvertCalculateColor)");
                }

                double[] invertSpectralValue = new double[spectralInputData[i].Count()];
                double[] data = new double[spectralInputData[i].Count()];

                // Pins this row's copy so that its address can be passed to the adapter.
                fixed (double* invertSpectralVaue = &invertSpectralValue[0])
                {
                    int j = 0;
                    for (j = 0; j < spectralInputData[i].Count(); j++)
                    {
                        invertSpectralVaue[j] = (spectralInputData[i])[j];
                    }

                    int twiceId = 0;
                    // For the listed ids, a first pass runs on the values shifted left. With input
                    // [a, b, c], the adapter gets [b, c, c] and writes d0 and d1. The second pass
                    // then gets [a, d0, d1] under the second id.
                    if (isTwiceCalcColorSpace(colorId, out twiceId))
                    {
                        fixed (double* dataVal = &data[0])
                        {
                            var tempVal = invertSpectralVaue[0];
                            invertSpectralVaue[0] = invertSpectralVaue[1];
                            invertSpectralVaue[1] = invertSpectralVaue[2];
                            if (colorAdapter.CalcInvert(colorId, observerVal, illuminantVal, invertSpectralVaue, dataVal) != 1)
                            {
                                throw new ArgumentException("Invert CalculateColor is failed.(DoInvertCalculateColor)");
                            }

                            invertSpectralVaue[0] = tempVal;
                            invertSpectralVaue[1] = dataVal[0];
                            invertSpectralVaue[2] = dataVal[1];
                            colorId = twiceId;
                        }
                    }

                    fixed (double* dataVal = &data[0])
                    {
                        // The only pass for most ids, or the second pass for the listed ones; any
                        // result other than 1 throws.
                        if (colorAdapter.CalcInvert(colorId, observerVal, illuminantVal, invertSpectralVaue, dataVal) != 1)
                        {
                            throw new ArgumentException("Invert CalculateColor is failed.(DoInvertCalculateColor)");
                        }

                        // The output holds the first three values written into data, whatever the
                        // input length. As in CalculateColorResult, only the first row is kept.
                        if (!calculateColorData.CalcColorOutputData.ContainsKey("csid_XYZ_X"))
                        {
                            calculateColorData.CalcColorOutputData.Add("csid_XYZ_X", data[0]);
                            calculateColorData.CalcColorOutputData.Add("csid_XYZ_Y", data[1]);
                            calculateColorData.CalcColorOutputData.Add("csid_XYZ_Z", data[2]);
                        }
                    }
                }
            }

            return calculateColorData;
        }

        /// <summary>
        /// Reports the color ids that need a two-pass inverse calculation and gives the id for the
        /// second pass; any other id returns false with secondId 0.
        /// </summary>
        private bool isTwiceCalcColorSpace(int id, out int secondId)
        {
            switch (id)
            {
                case 2165: // IDS_COL_FM_II_AE_E_HCM - FM-II AE (E)-HCM --> Step1  FM-II Color Differences	FMIILCH
                case 3052: // IDS_COL_FM_II_AE_2_E_HCM - FM-II AE (2 E)-HCM --> Step 1  FM-II (2 E)
                    secondId = 1301; // IDS_COL_XYZ_HCM - XYZ->HCM, Calculation Step1: XYZ to FM2 (2 E) XYZ to FM2 (E)
                    return true;
                default:
                    secondId = 0;
                    return false;
            }
        }

        private void LoadInputDemoData(CalculateColorInput calculateColorInput)
        {
            
        }

        /// <summary>
        /// Returns a new multi-input with three keys that all refer to one empty
        /// CalculateColorInput; the argument is overwritten, not read.
        /// </summary>
        private CalculateColorMultiInput LoadMultiInputDemoData(CalculateColorMultiInput calculateColorMultiInput)
        {
            CalculateColorInput calculateColorInput = new CalculateColorInput();

            calculateColorMultiInput = new CalculateColorMultiInput();
            calculateColorMultiInput.AllTarget = new Dictionary<string, CalculateColorInput>();
            calculateColorMultiInput.AllTarget.Add("TargetId1", calculateColorInput);
            calculateColorMultiInput.AllTarget.Add("TargetId2", calculateColorInput);
            calculateColorMultiInput.AllTarget.Add("TargetId3", calculateColorInput);

            return calculateColorMultiInput;
        }
    }

    /// <summary>
    /// Data helper Structure 
    /// </summary>
    public static class CalculateColorHelper
    {
        /// <summary>
        /// Every struct below uses sequential layout with this packing, so field order and field
        /// types fix the byte layout; reordering or retyping a field changes the memory layout
        /// passed to unmanaged code.
        /// </summary>
        private const short PACK_NUM = 4;

        /// <summary>
        /// Available Item
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = PACK_NUM)]
        public struct AvailableItem
        {
            /// <summary>
            /// Color Id 
            /// </summary>
            public int ColorId;

            /// <summary>
            /// String Id
            /// </summary>
            public int StringId;

            /// <summary>
            /// Digit
            /// </summary>
            public int Digit;

            /// <summary>
            /// Is fixed observer
            /// </summary>
            public short IsFixedObserver;

            /// <summary>
            /// Is fixed illuminant
            /// </summary>
            public short IsFixedIlluminant;

            /// <summary>
            /// Upper limit
            /// </summary>
            public double UpperLimit;

            /// <summary>
            /// Lower limit
            /// </summary>
            public double LowerLimit;

            /// <summary>
            /// Dafult value of upper limmit
            /// </summary>
            public double UpperLimitDefaultValue;

            /// <summary>
            /// Dafult value of lower limmit
            /// </summary>
            public double LowerLimitDefaultValue;
        }

        /// <summary>
        /// Color Result
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = PACK_NUM)]
        public struct ColorResult
        {
            /// <summary>
            /// Id
            /// </summary>
            public int Id;

            /// <summary>
            /// Type Output
            /// </summary>
            public int TypeOutput;

            /// <summary>
            /// Result Value
            /// </summary>
            public double ResultValue;

            /// <summary>
            /// Char Value
            /// </summary>           
            public unsafe char* CharValue;

            /// <summary>
            /// Judge
            /// </summary>
            public int Judge;

            /// <summary>
            /// Judge Enable
            /// </summary>
            public int JudgeEnable;

            /// <summary>
            /// Judge lower
            /// </summary>
            public double JudgeLower;

            /// <summary>
            /// Judge upper
            /// </summary>
            public double JudgeUpper;
        }

        /// <summary>
        /// Data Info
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = PACK_NUM)]
        public struct DataInfo
        {
            /// <summary>
            /// Data type such as Measurement, Readings, DesitityData and etc
            /// </summary>
            public short DataType;

            /// <summary>
            /// Starting Wavelength
            /// </summary>
            public short StartingWavelength;

            /// <summary>
            /// Ending Wavelength
            /// </summary>
            public short EndingWavelength;

            /// <summary>
            /// Wavelength Pitch
            /// </summary>
            public short WavelengthPitch;

            /// <summary>
            /// Spectral Data
            /// </summary>
            public unsafe double* SpectralData;
        }

        /// <summary>
        /// Item Property
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = PACK_NUM)]
        public struct ItemProp
        {
            /// <summary>
            /// Item Id
            /// </summary>
            public int ItemId;

            /// <summary>
            /// String Id
            /// </summary>
            public int StringId;
        }
    }
}
