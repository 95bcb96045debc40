/*
 * Wraps the native CalculateColor library for color-difference calculation. The constructor points
 * the DLL search path at the calccolor subfolder that matches the process bitness.
 * FillDefaultValue then initializes the library and sets the business unit, software variation and
 * observer/illuminant. Resource names are turned into the library's integer codes through
 * CalculateColorIntegerMapping. Target and sample spectra arrive as comma-separated strings, are
 * padded to a fixed 360–740 nm grid at 10 nm steps, copied into per-instance buffers and passed to
 * the library by pointer. The dictionary overload of CalculateColor then requests each item with
 * one call apiece and returns the results keyed by resource name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using Selretec.Constants;
using Selretec.Rest.DTO;
using Selretec.ColorCore;
using Selretec.Utilities;

namespace Selretec.ColorCore
{
    /// <summary>
    /// CalculateColor适配器
    /// </summary>
    public class CalculateColorAdapter
    {
        /// <summary>
        /// Float Max Value
        /// </summary>
        private const double FLT_MAX = 3.4028234663852886E+38;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CalculateColorAdapter()
        {
            // Path.Combine with a single argument returns BaseDirectory unchanged, so dllDir is
            // just the application base directory.
            var dllDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            // This must run before any Calc_ call below, because the platform loads
            // CalculateColor.dll on the first call into it and searches the directory set here.
            // SetPath picks the x86 or x64 folder by pointer size.
            CalcColorDllDir.SetPath(dllDir + @"\calccolor\x86", dllDir + @"\calccolor\x64");
        }

        #region 对DLL中方法的声明

        /// <summary>
        /// Every entry point binds to the same DLL found through the search path. FillDefaultValue
        /// calls Calc_Initialize before any of the setters.
        /// </summary>
        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_Initialize")]
        public static extern void Calc_Initialize(StringBuilder path);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_SetBusinessUnit")]
        public static extern int Calc_SetBusinessUnit(int businessUnit);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetBusinessUnit")]
        public static extern int Calc_GetBusinessUnit();

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_SetSoftwareVariation")]
        public static extern int Calc_SetSoftwareVariation(int variation);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetSoftwareVariation")]
        public static extern int Calc_GetSoftwareVariation();

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_SetObserverAndIlluminant")]
        public static extern int Calc_SetObserverAndIlluminant(short obsIllCount, short observer, short illuminant);

        /// <summary>
        /// Takes the same first argument as the setter and writes the observer and illuminant codes
        /// into the ref arguments.
        /// </summary>
        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetObserverAndIlluminant")]
        public static extern int Calc_GetObserverAndIlluminant(short obsIllCount, ref short observer, ref short illuminant);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetObserverListCount")]
        public static extern int Calc_GetObserverListCount();

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetObserverItem")]
        public static extern int Calc_GetObserverItem(int number, ref CalculateColorHelper.ItemProp itemProperty);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetIlluminantListCount")]
        public static extern int Calc_GetIlluminantListCount();

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetIlluminantItem")]
        public static extern int Calc_GetIlluminantItem(int number, ref CalculateColorHelper.ItemProp itemProperty);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_ClearObserverAndIlluminant")]
        public static extern int Calc_ClearObserverAndIlluminant();

        /// <summary>
        /// number selects a data slot; the higher-level setters in this class only ever use slot 0.
        /// </summary>
        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_SetTargetData")]
        public static extern int Calc_SetTargetData(int number, ref CalculateColorHelper.DataInfo dataInfo);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_ClearTargetData")]
        public static extern void Calc_ClearTargetData();

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_SetSampleData")]
        public static extern int Calc_SetSampleData(int number, ref CalculateColorHelper.DataInfo dataInfo);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_ClearSampleData")]
        public static extern void Calc_ClearSampleData();

        /// <summary>
        /// colorResult carries the request in (Id and judge limits) and the answer out
        /// (ResultValue, with Id read back by the caller).
        /// </summary>
        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_CalculateColor")]
        public static extern int Calc_CalculateColor(int mode, int num, int size, ref CalculateColorHelper.ColorResult colorResult);

        /// <summary>
        /// Raw pointers: the caller must keep both buffers pinned and large enough for the chosen
        /// id for the whole call.
        /// </summary>
        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_Invert")]
        public unsafe static extern int Calc_Invert(int id, short obs, short ill, double* p_data, double* p_result);

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetAvailableItemCount")]
        public static extern int Calc_GetAvailableItemCount();

        [DllImport(@"CalculateColor.dll", EntryPoint = "Calc_GetAvailableItem")]
        public static extern int Calc_GetAvailableItem(int number, ref CalculateColorHelper.AvailableItem availableItem);

        #endregion


        #region 声明变量

        /// <summary>
        /// Backing store for the target spectrum whose address is handed to the library. Only the
        /// start of row 0 is filled: 39 values, one per 10 nm step from 360 to 740 nm.
        /// </summary>
        double[,] data_TargetData = new double[10, 421];

        /// <summary>
        /// Same layout for the sample spectrum. A separate buffer means setting the sample does not
        /// overwrite the target values.
        /// </summary>
        double[,] data_SampleData = new double[10, 421];

        #endregion



        #region 方法


        /// <summary>
        /// 初始化程序，外部调用
        /// </summary>
        /// <param name="path"></param>
        public void InitializeCalcColor(string path)
        {
            // The subfolder is appended without adding a separator, so the caller's path must
            // already end with a backslash.
            if (IntPtr.Size == 8)//IntPtr.Size返回的是IntPtr的类型大小，64位为8，32位为4
            {
                //调用的x64的DLL。
                path += @"calccolor\x64\";//path现在为程序运行的路径。
            }
            if (IntPtr.Size == 4)//调用的x86的DLL。
            {
                // If the pointer size is neither 4 nor 8, the path is passed on unchanged.
                path += @"calccolor\x86\";
            }
            // The path is marshalled to the library as a writable character buffer through
            // StringBuilder.
            StringBuilder sb = new StringBuilder(path);
            Calc_Initialize(sb);
        }

        /// <summary>
        /// 设置数据区分类型（IDS_COL_BUSINESSUNIT）
        /// </summary>
        /// <param name="businessUnit">物体或印刷物</param>
        /// <returns>处理结果</returns>
        public int SetBusinessUnit(string businessUnit)
        {
            // GetIntValue turns a resource name such as IDS_BU_OBJECT into the library's integer
            // code. The library's status code is returned as is.
            return Calc_SetBusinessUnit(CalculateColorIntegerMapping.GetIntValue("IDS_COL_BUSINESSUNIT", businessUnit));
        }


        /// <summary>
        /// 取得数据区分类型（IDS_COL_BUSINESSUNIT）
        /// </summary>
        /// <returns>数据区分类型（IDS_COL_BUSINESSUNIT）</returns>
        public int GetBusinessUnit()
        {
            return Calc_GetBusinessUnit();
        }

        /// <summary>
        /// 设置软件种类（IDS_SOFT_VARIATION）
        /// </summary>
        /// <param name="variation">软件种类</param>
        /// <returns>处理结果</returns>
        public int SetSoftwareVariation(string variation)
        {
            // The lookup category used here is IDS_COL_SOFTWARE_VARIATION.
            return Calc_SetSoftwareVariation(CalculateColorIntegerMapping.GetIntValue("IDS_COL_SOFTWARE_VARIATION", variation));
        }

        /// <summary>
        /// 取得软件种类（IDS_SOFT_VARIATION）
        /// </summary>
        /// <returns>相应类型</returns>
        public int GetSoftwareVariation()
        {
            return Calc_GetSoftwareVariation();
        }

        /// <summary>
        /// 清除测定条件（观察／光源）的所有设定
        /// </summary>
        /// <returns>结果</returns>
        public int ClearObserverAndIlluminant()
        {
            return Calc_ClearObserverAndIlluminant();
        }


        /// <summary>
        /// 恢复当前的色差运算对象为无效状态。
        /// </summary>
        public void ClearSampleData()
        {
            // SetSampleData(string, Sample) also performs this clear itself before loading slot 0.
            Calc_ClearSampleData();
        }

        /// <summary>
        /// 恢复当前的色差运算对象为无效状态。
        /// </summary>
        public void ClearTargetData()
        {
            // SetTargetData performs this clear itself before loading slot 0.
            Calc_ClearTargetData();
        }


        /// <summary>
        /// 获取色差运算处理可计算的计算值的种类
        /// </summary>
        /// <returns>个数</returns>
        public int GetAvailableItemCount()
        {
            return Calc_GetAvailableItemCount();
        }

        /// <summary>
        /// 获取色差运算处理可计算的计算值的种类
        /// </summary>
        /// <param name="number">指定要取得计算值编号</param>
        /// <param name="availableItem">取得的计算值存至此变量</param>
        /// <returns>处理结果</returns>
        public int GetAvailableItem(int number, ref CalculateColorHelper.AvailableItem availableItem)
        {
            // number indexes the items counted by GetAvailableItemCount; the library fills
            // availableItem in place.
            return Calc_GetAvailableItem(number, ref availableItem);
        }

        /// <summary>
        /// 设置样品的测量值数据
        /// </summary>
        /// <param name="number">样品测量值数据组编号(0-9)</param>
        /// <param name="dataInfo">要保存的样品测量值</param>
        /// <returns>处理结果</returns>
        public int SetSampleData(int number, ref CalculateColorHelper.DataInfo dataInfo)
        {
            // Passes a caller-built DataInfo straight through. Unlike the Sample overload, it does
            // not clear earlier data first.
            return Calc_SetSampleData(number, ref dataInfo);
        }


        /// <summary>
        /// 取得指定测色算法颜色种类值
        /// </summary>
        /// <param name="mode">测色算法模式0:SCE 1:SCI</param>
        /// <param name="num">大于等于0，小于等于10的整数。当指定0时，可以取得全部色差运算结果；当指定从1开始的数值时，无法取得全部色差运算结果</param>
        /// <param name="size">在色差运算结果结构体(colorResult)中，要进行取得的色差运算结果的个数</param>
        /// <param name="colorResult">测色算法颜色结果</param>
        /// <returns>处理结果</returns>
        public int CalculateColor(int mode, int num, int size, ref CalculateColorHelper.ColorResult colorResult)
        {
            // Low-level form in which the caller fills colorResult. The dictionary overload below
            // calls the DLL directly instead.
            return Calc_CalculateColor(mode, num, size, ref colorResult);
        }






        /// <summary>
        /// 反算基准合（ Ｙ中子，污白，Que，仿制蓝）。
        /// </summary>
        /// <param name="id">要计算的计算值ID.10133:Ｙ中子，10400,10409:Que，10434,10437:仿制蓝，21333:污白</param>
        /// <param name="obs">观察</param>
        /// <param name="ill">光源</param>
        /// <param name="p_data">反算所需的数据。简化网点分光模型时：终点修正系数（Trapping）、印刷墨量（单色开始：0～100%；３原色，４原色：k,y,c,m）</param>
        /// <param name="p_result">求得的变色基准合。实色基准测色值（개 m* YMCKAB – Abs 380 to 730 by 10 nm , BKR）</param>
        /// <returns>处理结果</returns>
        public unsafe int CalcInvert(int id, short obs, short ill, double* p_data, double* p_result)
        {
            return Calc_Invert(id, obs, ill, p_data, p_result);
        }


        /// <summary>
        /// 设置观察光源
        /// </summary>
        /// <param name="obsIll">为ResourceID</param>
        /// <param name="observer">为ResourceID</param>
        /// <param name="illuminant">为ResourceID（DisplayName）</param>
        /// <returns>处理结果</returns>
        public int SetObserverAndIlluminant(string obsIll, string observer, string illuminant)
        {
            // Each mapped code is narrowed to short. Convert.ToInt16 throws OverflowException for
            // a code outside -32768..32767.
            return Calc_SetObserverAndIlluminant(Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_OBSILLUM", obsIll)),
                                                 Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_OBSERVER", observer)),
                                                 Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_ILLUMINANT", illuminant)));
        }

        /// <summary>
        /// 设置目标测量值数据
        /// </summary>
        /// <param name="groupCode">样品光谱数据Key值</param>
        /// <param name="selectedTarget">数据</param>
        /// <returns>调用的method返回的PInvode值反射</returns>
        public unsafe int SetTargetData(string groupCode, Target selectedTarget)
        {
            CalculateColorHelper.DataInfo[] targetDataInfo = new CalculateColorHelper.DataInfo[1];
            // The data type comes from the target's IDS_MEASUREDATATYPE instrument status, mapped
            // to the library's code.
            targetDataInfo[0].DataType = Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_MEASUREDATATYPE",
                                               selectedTarget.TargetProperty.InstrumentStatusDict["IDS_MEASUREDATATYPE"].ToString()));
            // The declared range is 360–740 nm whatever the instrument measured, because
            // ConvertSpectralDataToDictionary pads the data out to that range.
            targetDataInfo[0].StartingWavelength = Convert.ToInt16(360);
            targetDataInfo[0].EndingWavelength = Convert.ToInt16(740);
            // The pitch is always 10 nm, matching the padded spectral data.
            targetDataInfo[0].WavelengthPitch = Convert.ToInt16(10);
            // The instrument's own range is still read, because the converter needs it to work out
            // how many leading and trailing points to pad.
            int startWavelength = Convert.ToInt32(selectedTarget.TargetProperty.InstrumentStatusDict["IDS_STARTWAVELENGTH"]);
            int endWavelength = Convert.ToInt32(selectedTarget.TargetProperty.InstrumentStatusDict["IDS_ENDWAVELENGTH"]);
            // SpectralData holds one comma-separated string per group code, and groupCode selects
            // which one is loaded.
            Dictionary<string, object> spectralDataDict = ConvertSpectralDataToDictionary(startWavelength, endWavelength, selectedTarget.SpectralData[groupCode].ToString());
            double[] doubleArray = ConvertDictionaryToArray(spectralDataDict);

            // fixed pins the buffer so that the pointer stored in SpectralData stays valid while
            // the library reads it in Calc_SetTargetData.
            fixed (double* data_TargetDataPtr = &data_TargetData[0, 0])
            {
                // The 2-D array is row-major, so index i writes data_TargetData[0, i].
                for (int i = 0; i < doubleArray.Length; i++)
                {
                    data_TargetDataPtr[i] = doubleArray[i];
                }
                targetDataInfo[0].SpectralData = data_TargetDataPtr;

                // Clearing first removes any earlier target from the library. Slot 0 is then
                // loaded and the library's status code is returned.
                Calc_ClearTargetData();
                return Calc_SetTargetData(0, ref targetDataInfo[0]);
            }
        }

        /// <summary>
        /// 设置样品测量值数据
        /// </summary>
        /// <param name="groupCode">样品光谱数据Key值</param>
        /// <param name="sample">数据</param>
        /// <returns>调用的method返回的PInvode值反射</returns>
        public unsafe int SetSampleData(string groupCode, Sample sample)
        {
            // Mirrors SetTargetData step for step, but uses the sample's properties,
            // data_SampleData and the sample slot functions.
            CalculateColorHelper.DataInfo[] sampleDataInfo = new CalculateColorHelper.DataInfo[1];
            sampleDataInfo[0].DataType = Convert.ToInt16(CalculateColorIntegerMapping.GetIntValue("IDS_COL_MEASUREDATATYPE",
                                           sample.SampleProperty.InstrumentStatusDict["IDS_MEASUREDATATYPE"].ToString()));
            sampleDataInfo[0].StartingWavelength = Convert.ToInt16(360);
            sampleDataInfo[0].EndingWavelength = Convert.ToInt16(740);
            sampleDataInfo[0].WavelengthPitch = Convert.ToInt16(10);
            int startWavelength = Convert.ToInt32(sample.SampleProperty.InstrumentStatusDict["IDS_STARTWAVELENGTH"]);
            int endWavelength = Convert.ToInt32(sample.SampleProperty.InstrumentStatusDict["IDS_ENDWAVELENGTH"]);
            Dictionary<string, object> spectralDataDict = ConvertSpectralDataToDictionary(startWavelength, endWavelength, sample.SpectralData[groupCode].ToString());
            double[] doubleArray = ConvertDictionaryToArray(spectralDataDict);

            // Pins the sample buffer for the duration of Calc_SetSampleData.
            fixed (double* data_SampleDataPtr = &data_SampleData[0, 0])
            {
                for (int i = 0; i < doubleArray.Length; i++)
                {
                    data_SampleDataPtr[i] = doubleArray[i];
                }
                sampleDataInfo[0].SpectralData = data_SampleDataPtr;

                // Clears any earlier sample, then loads slot 0.
                Calc_ClearSampleData();
                return Calc_SetSampleData(0, ref sampleDataInfo[0]);
            }
        }

        /// <summary>
        /// 对样品进行色差计算
        /// </summary>
        /// <param name="mode">测色算法模式</param>
        /// <param name="calcColorListItemDict">色值表（键：值）</param>
        /// <returns>色差值，以键值对的形式返回</returns>
        public Dictionary<string, object> CalculateColor(int mode, Dictionary<string, int> calcColorListItemDict)
        {
            // -1 is only a starting value; each iteration overwrites it with the library's return
            // code before it is tested.
            int calculateResult = -1;
            Dictionary<string, object> colorResultDictionary = new Dictionary<string, object>();
            foreach (var kvp in calcColorListItemDict)
            {
                CalculateColorHelper.ColorResult colorResult = new CalculateColorHelper.ColorResult();
                // Positive item codes are offset by +10000 to form the library Id, and all others
                // by -10000. For example, 5 becomes 10005, -3 becomes -10003 and 0 becomes -10000.
                if (kvp.Value > 0)
                {
                    colorResult.Id = 10000 + kvp.Value;
                }
                else
                {
                    colorResult.Id = -10000 + kvp.Value;
                }
                // Every item gets the same judge setting, 1 with limits -20..20, and ResultValue
                // starts at Double.MinValue.
                colorResult.Judge = 1;
                colorResult.JudgeLower = -20;
                colorResult.JudgeUpper = 20;
                colorResult.ResultValue = Double.MinValue;
                // size 1 means the library fills only this single colorResult, so each dictionary
                // entry costs one library call.
                calculateResult = Calc_CalculateColor(mode, 0, 1, ref colorResult);
                // The Id is read back after the call and the offset is undone. For example, 10005
                // gives 5 and -10003 gives -3, which is then mapped back to the item's resource
                // name.
                int id = colorResult.Id;
                if (id > 0)
                {
                    id -= 10000;
                }
                else
                {
                    id += 10000;
                }
                string colorListItem = CalculateColorIntegerMapping.GetStringValue("IDS_COL_CALCCOLORLISTITEM", id);
                // A value is kept only if the call returned a positive code and the result is not
                // FLT_MAX. Otherwise the entry becomes the string "------", so values in the
                // returned dictionary are either double or string.
                if (calculateResult > 0 && colorResult.ResultValue != FLT_MAX)
                {
                    // Add throws ArgumentException if two requested items map to the same resource
                    // name.
                    colorResultDictionary.Add(colorListItem, colorResult.ResultValue);

                } else
                {
                    colorResultDictionary.Add(colorListItem, "------");
                }
            }
            return colorResultDictionary;
        }


        /// <summary>
        /// 设置默认值
        /// </summary>
        public void FillDefaultValue()
        {
            // Library resources are looked for under base\bin\ normally, or directly under the
            // base directory in stand-alone mode. InitializeCalcColor then appends calccolor\x64\
            // or calccolor\x86\.
            string path = string.Empty;
            bool IsVerify = ConfigurationHelper.IsColorStandAlone();
            if (!IsVerify)
            {
               path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"bin\");
            }
            else
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory);
            }
            // Initialization must come first. The setters that follow select IDS_BU_OBJECT,
            // IDS_SOFT_VARI_1, and the primary pair IDS_OBS_10 with IDS_ILL_D65. Their return
            // codes are ignored.
            InitializeCalcColor(path);
            SetBusinessUnit("IDS_BU_OBJECT");
            SetSoftwareVariation("IDS_SOFT_VARI_1"); ;
            SetObserverAndIlluminant("IDS_OBSILL_PRIMARY", "IDS_OBS_10", "IDS_ILL_D65");
        }

        /// <summary>
        /// 光谱数据组Json串转换为Dictionary, 返回键值对
        /// </summary>
        /// <param name="startWavelength">开始波长</param>
        /// <param name="endWavelength">结束波长</param>
        /// <param name="spectralData">光谱数据组Json，样品 SpectralData 或 目标 SpectralData</param>
        /// <returns>Dictionary，键值对</returns>
        public Dictionary<string, object> ConvertSpectralDataToDictionary(int startWavelength, int endWavelength, string spectralData)
        {
            //对波长数据进行转换,对于波长数据为had，hol，msp要进行数据的拷贝,begin，end 数据为0，pitch部分不能为0
            int startWavelengthAll = 360;
            // The output grid is fixed at 360–740 nm in 10 nm steps, 39 points, matching the range
            // declared in SetTargetData and SetSampleData.
            int endWavelengthAll = 740;
            int pitch = 10;

            int indexWavelength = startWavelengthAll;
            Dictionary<string, object> spectralDataDict = new Dictionary<string, object>();

            // A leading token that starts with "OK" is dropped, so only numeric points remain.
            List<string> dataPoints = spectralData.Split(',').ToList();
            if (dataPoints[0].StartsWith("OK"))
            {
                dataPoints.RemoveAt(0);
            }
            spectralDataDict = new Dictionary<string, object>();
            // Wavelengths from 360 nm up to, but not including, startWavelength repeat the first
            // measured value. For example, an instrument range of 400–700 nm pads four points at
            // 360, 370, 380 and 390.
            if (startWavelength != startWavelengthAll)
            {
                while (indexWavelength < startWavelength)
                {
                    // Keys are the names that IDS_COL_SPECTRALLISTITEM assigns to each wavelength.
                    // The indexer overwrites a repeated key rather than throwing.
                    spectralDataDict[CalculateColorIntegerMapping.GetStringValue("IDS_COL_SPECTRALLISTITEM", indexWavelength)] = dataPoints[0];
                    indexWavelength += pitch;
                }
            }
            // Measured values take consecutive 10 nm steps from wherever padding stopped. In the
            // example, 31 values fill 400–700 nm.
            foreach (string dataPoint in dataPoints)
            {
                spectralDataDict[CalculateColorIntegerMapping.GetStringValue("IDS_COL_SPECTRALLISTITEM", indexWavelength)] = dataPoint;
                indexWavelength += pitch;
            }

            // The last value is repeated through 740 nm, which in the example adds 710–740 for 39
            // points in total. Values stay as strings here and are parsed only in
            // ConvertDictionaryToArray.
            if (endWavelength != endWavelengthAll)
            {
                while (indexWavelength <= endWavelengthAll)
                {
                    spectralDataDict[CalculateColorIntegerMapping.GetStringValue("IDS_COL_SPECTRALLISTITEM", indexWavelength)] = dataPoints.Last();
                    indexWavelength += pitch;
                }
            }
            return spectralDataDict;
        }


        /// <summary>
        /// 光谱数据由Dictionary—>Array
        /// </summary>
        /// <param name="spectralDataDict">光谱数据集</param>
        /// <returns>Array，键值对值数组</returns>
        private double[] ConvertDictionaryToArray(Dictionary<string, object> spectralDataDict)
        {
            double[] spectralDataArray = new double[39];
            // Values are parsed with the invariant culture, so a '.' decimal point is required and
            // an empty token throws FormatException. The array has one element per entry, and its
            // order, ascending wavelength, relies on the dictionary enumerating in the order the
            // entries were added.
            spectralDataArray = spectralDataDict.Select(kvp => Convert.ToDouble(kvp.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return spectralDataArray;
        }

        #endregion



    }
}
