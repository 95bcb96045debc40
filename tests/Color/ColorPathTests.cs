/*
 * Drives CalculateColorProxy forward from XYZ to a set of colour-space values, then inverts each
 * luminance-plus-chromaticity triple back to XYZ and compares the result with the input. It also
 * covers sample calculation, DeviceJobBusiness's batch calculation over uploaded targets and the
 * calibration adjustment in CalculateService. For the batch case, the test sets
 * DeviceJobBusiness's private fields by reflection in the order the method reads them, then
 * invokes the private method directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Selretec.BusinessWorkflow;
using Selretec.ColorProxy;
using Selretec.Rest.DTO;
using Xunit;

namespace Tests.Color
{
    // The colour path as Selretec.BusinessWorkflow CalculateService calls it: Selretec.ColorProxy -> Selretec.ColorCore service -> native library stand-in.
    public class ColorPathTests
    {
        static readonly UserIdentity User = new UserIdentity { UserId = "u", TenantId = "t", InstrumentId = "CS-150" };

        /// <summary>
        /// Every row goes under one group named "Sample", and the data type, variation, business
        /// unit, observer and illuminant are fixed, so only the ids and the rows vary between
        /// calls.
        /// </summary>
        static CalculateColorData Input(string[] ids, params double[][] rows)
        {
            return new CalculateColorData
            {
                ColorSpaceID = ids.ToList(),
                CalcColorInputData = new Dictionary<string, List<List<double>>> { { "Sample", rows.Select(r => r.ToList()).ToList() } },
                DataType = "IDS_DATA_XYZ",
                Variation = "IDS_SOFT_VARI_1",
                BusinessUnit = "IDS_BU_LIGHT",
                Observer = "IDS_OBS_02",
                Illuminant = "IDS_ILL_NONE",
            };
        }

        static Dictionary<string, double> Forward(double[] xyz)
        {
            var ids = new[] { "csid_Yxy_Lv", "csid_Yxy_x", "csid_Yxy_y", "csid_YuvD_u", "csid_YuvD_v", "csid_Tduv_JIS_T", "csid_Tduv_JIS_duv", "csid_Dominant_Wavelength", "csid_Excitation_Purity" };
            // All nine ids are requested in one call, and the output dictionary is keyed by those
            // same ids.
            return CalculateColorProxy.CalculateColor(Input(ids, xyz), User).CalcColorOutputData;
        }

        /// <summary>
        /// ids name what each input column holds, and the result is always read back as the three
        /// csid_XYZ entries.
        /// </summary>
        static double[] Invert(string[] ids, params double[][] rows)
        {
            var o = CalculateColorProxy.InvertCalculateColor(Input(ids, rows), User).CalcColorOutputData;
            return new[] { o["csid_XYZ_X"], o["csid_XYZ_Y"], o["csid_XYZ_Z"] };
        }

        [Fact]
        public void ForwardValuesAndEachInverseRoundTrip()
        {
            var white = new[] { 95.047, 100, 108.883 };
            var red = new[] { 41.24, 21.26, 1.93 };
            var w = Forward(white);
            // x = 95.047/(95.047+100+108.883) = 95.047/303.93 = 0.3127.
            Assert.Equal(0.3127, w["csid_Yxy_x"], 4);
            Assert.Equal(0.3290, w["csid_Yxy_y"], 4);
            Assert.Equal(0.1978, w["csid_YuvD_u"], 4);
            Assert.Equal(0.4683, w["csid_YuvD_v"], 4);
            Assert.InRange(w["csid_Tduv_JIS_T"], 6500, 6510);
            Assert.InRange(w["csid_Tduv_JIS_duv"], 0.003, 0.0035);
            var r = Forward(red);
            Assert.InRange(r["csid_Dominant_Wavelength"], 600, 620);

            foreach (var xyz in new[] { white, red })
            {
                var f = Forward(xyz);
                var pairs = new[]
                {
                    new[] { "csid_Yxy_Lv", "csid_Yxy_x", "csid_Yxy_y" },
                    new[] { "csid_Yxy_Lv", "csid_YuvD_u", "csid_YuvD_v" },
                    new[] { "csid_Yxy_Lv", "csid_Dominant_Wavelength", "csid_Excitation_Purity" },
                };
                foreach (var ids in pairs)
                {
                    // Each triple is fed back in the same order as its ids, taking its values from
                    // the forward output.
                    var back = Invert(ids, ids.Select(k => f[k]).ToArray());
                    // The round trip must restore each XYZ component to two decimal places.
                    for (int i = 0; i < 3; i++) Assert.Equal(xyz[i], back[i], 2);
                }
            }
            // The correlated-temperature inverse is checked only for white, and only to one
            // decimal place.
            var tduv = new[] { "csid_Yxy_Lv", "csid_Tduv_JIS_T", "csid_Tduv_JIS_duv" };
            var wb = Invert(tduv, tduv.Select(k => w[k]).ToArray());
            for (int i = 0; i < 3; i++) Assert.Equal(white[i], wb[i], 1);
        }

        [Fact]
        public void InverseOfTwoRowsKeepsTheFirstRow()
        {
            var ids = new[] { "csid_Yxy_Lv", "csid_Yxy_x", "csid_Yxy_y" };
            // Only the first row should count: 100*0.3127/0.3290 gives 95.05, while the second row
            // would give 50*0.64/0.33, about 96.97.
            var back = Invert(ids, new[] { 100, 0.3127, 0.3290 }, new[] { 50, 0.64, 0.33 });
            Assert.Equal(95.05, back[0], 1);
        }

        [Fact]
        public void CalculateFillsTheColourValuesOfASample()
        {
            // The spectral entry under group G1 is a comma-separated X,Y,Z string, and the status
            // dictionary marks it as XYZ data.
            var sample = new Sample
            {
                SampleId = "S1",
                SpectralData = new Dictionary<string, object> { { "G1", "95.047,100,108.883" } },
                SampleProperty = new SampleDataProperty { SampleName = "white", InstrumentStatusDict = XyzStatus() },
            };
            var output = CalculateColorProxy.Calculate(new CalculateColorInput { LinkedSamples = new Dictionary<string, Sample> { { "S1", sample } } }, User);
            var row = output.SampleColorDataDictionary["S1"].CalculatedData["G1"];
            Assert.Equal(0.3127, Convert.ToDouble(row["csid_Yxy_x"]), 4);
            Assert.Equal(100.0, Convert.ToDouble(row["csid_XYZ_Y"]), 3);
            // The sample name is copied into each calculated row under IDS_LISTITEM_NAME.
            Assert.Equal("white", row["IDS_LISTITEM_NAME"]);
        }

        static Dictionary<string, object> XyzStatus()
        {
            return new Dictionary<string, object>
            {
                { "IDS_MEASUREDATATYPE", "IDS_DATA_XYZ" }, { "IDS_WAVELENGTH_INTERVAL", 10 },
                { "IDS_STARTWAVELENGTH", 360 }, { "IDS_ENDWAVELENGTH", 380 },
            };
        }

        [Fact]
        public void UploadCalculatesEachTargetWithItsOwnInput()
        {
            var business = new DeviceJobBusiness();
            // Both targets carry the same data under different names, so each output name proves
            // it came from its own target's input.
            var targets = new[] { "first", "second" }.Select((name, i) => new Target
            {
                TargetId = "T" + i,
                SpectralData = new Dictionary<string, object> { { "G1", "95.047,100,108.883" } },
                TargetProperty = new TargetDataProperty { TargetName = name, InstrumentStatusDict = XyzStatus() },
            }).ToList();
            var job = new DeviceJob { InputSettings = new Dictionary<string, object> { { "IDS_OBJ_CALCULATE_COLOR_INPUT", new CalculateColorInput() } } };
            var response = new DeviceJobResponse();
            response.OutputValue.Add("IDS_OBJ_UPLOAD_TARGET", targets);
            response.OutputValue.Add("ResponseCode", "OK  ");
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // GetField returns null if a field is renamed, and SetValue then throws, so renaming
            // any of these private members breaks the test at run time.
            typeof(DeviceJobBusiness).GetField("deviceJob", flags).SetValue(business, job);
            typeof(DeviceJobBusiness).GetField("deviceJobResponse", flags).SetValue(business, response);
            typeof(DeviceJobBusiness).GetField("myUserIdentity", flags).SetValue(business, User);
            // The private method takes no arguments and works only through the three fields set
            // above.
            typeof(DeviceJobBusiness).GetMethod("CalculateBatchColorValues", flags).Invoke(business, null);
            // The method writes its result back into the same response, keyed by each TargetId.
            var output = (CalculateColorMultiOutput)response.OutputValue["IDS_OBJ_CALCULATE_COLOR_MULTI_OUTPUT"];
            Assert.Equal("first", output.AllColorDataOutput["T0"].TargetColorDataDictionary.CalculatedData["G1"]["IDS_LISTITEM_NAME"]);
            Assert.Equal("second", output.AllColorDataOutput["T1"].TargetColorDataDictionary.CalculatedData["G1"]["IDS_LISTITEM_NAME"]);
        }

        [Fact]
        public void CalibrationDataIsInvertedFromTheMeasuredColourSpace()
        {
            var response = new DeviceJobResponse();
            // The measured white is given as XYZ and the master white as Lv, x, y, and the
            // measured values are expected to come back in the master form.
            response.OutputValue["IdsObjReturnValue"] = new Dictionary<string, object>
            {
                { "UserCalibrationType", "0" },
                { "UserCalibrationMeasDataColorSpace", "3" },
                { "UserCalibrationMasterColorSpace", "0" },
                { "UserCalibrationMeasDataW", new List<object> { 95.047, 100.0, 108.883 } },
                { "UserCalibrationMasterColorValueW", new List<object> { 100.0, 0.3127, 0.329 } },
            };
            // The response is passed by ref, and the test then reads the adjusted list from its
            // OutputValue.
            new CalculateService().AdjustMeasDataToMasterColorSpace(User, new Dictionary<string, object>(), ref response);
            var w = (List<object>)((Dictionary<string, object>)response.OutputValue["IdsObjReturnValue"])["UserCalibrationMeasDataW"];
            // Lv is Y, 100; x = 95.047/303.93 = 0.3127; y = 100/303.93 = 0.3290.
            Assert.Equal(100.0, Convert.ToDouble(w[0]), 2);
            Assert.Equal(0.3127, Convert.ToDouble(w[1]), 4);
            Assert.Equal(0.3290, Convert.ToDouble(w[2]), 4);
        }
    }
}
