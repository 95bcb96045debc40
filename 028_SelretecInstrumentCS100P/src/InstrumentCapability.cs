/*
 * Builds the capability description reported for an instrument as a dictionary of string keys
 * mapped to strings, booleans, integers, lists or null. GetDeviceCapability first looks in the
 * process-wide InstrumentContext.AllDeviceCapability cache keyed by instrument id. On a miss it
 * runs each private setter, attaches the dictionary to the incoming DeviceCapability and stores
 * that object in the cache. Every setter writes its own distinct key into the shared
 * instrumentCapability field, so the order of setter calls does not change the content.
 */
using Selretec.IDeviceCommand;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.Instrument.CS100P
{
    /// <summary>
    /// One instance holds one capability dictionary. The setters use Dictionary.Add, which throws
    /// on a key already present, so the fill path expects a fresh, empty dictionary on each
    /// instance.
    /// </summary>
    public class InstrumentCapability : IInstrumentCapability
    {
        /// <summary>
        /// Filled once by the setters and then handed by reference to DeviceCapability.Capability,
        /// so the cached object and this instance share the same dictionary.
        /// </summary>
        private Dictionary<string, object> instrumentCapability = new Dictionary<string, object>();
        /// <summary>
        /// Set before the cache lookup because it is both the cache key and the value
        /// SetMeasureMode tests.
        /// </summary>
        private string instrumentId = string.Empty;
        /// <summary>
        /// 得到设备功能
        /// </summary>
        /// <param name="deviceCapability"></param>
        /// <returns></returns>
        public DeviceCapability GetDeviceCapability(DeviceCapability deviceCapability)
        {
            instrumentId = deviceCapability.InstrumentId;

            // All three checks must pass to take the cached entry. A null or empty cache, or an id
            // not yet present, falls through to building a new description.
            if (Selretec.ContextServices.InstrumentContext.AllDeviceCapability != null
                && Selretec.ContextServices.InstrumentContext.AllDeviceCapability.Count > 0
                && Selretec.ContextServices.InstrumentContext.AllDeviceCapability.ContainsKey(instrumentId))
            {
                // Returns the previously stored object, not the argument, so the caller's
                // DeviceCapability is left unchanged on a hit.
                return Selretec.ContextServices.InstrumentContext.AllDeviceCapability[instrumentId];
            }
            else
            {
                // The calls write disjoint keys, so reordering them is harmless. Calling any of
                // them twice would make Add throw ArgumentException.
                SetBankId();
                SetBankNumber();
                SetDeleteData();
                SetDownloadTarget();
                SetEndWaveLength();
                SetGeometry();
                SetIlluminant();
                SetMeasureArea();
                SetMeasureCodition();
                SetMeasureMode();
                SetMeasureType();
                SetObserver();
                SetPeriodicCalibration();
                SetRemoteEnable();
                SetIsRemoteSendRecieve();
                SetSpecularComponent();
                SetStartWaveLength();
                SetUploadSample();
                SetUploadTarget();
                SetUserCalibration();
                SetUvAdjustable();
                SetUvCut();
                SetUvType();
                SetWaveLengthInterval();
                SetWhite();
                SetWhiteCalibration();
                SetZeroCalibration();
                //存模型
                deviceCapability.Capability = instrumentCapability;
                // TryAdd does not overwrite an existing entry. If an entry for the same id is
                // already present, the cache keeps it, and this call still returns its own freshly
                // filled object.
                Selretec.ContextServices.InstrumentContext.AllDeviceCapability.TryAdd(instrumentId, deviceCapability);
                return deviceCapability;
            }
        }

        /// <summary>
        /// 测量模式
        /// </summary>
        private void SetMeasureMode()
        {
            // This is an exact, case-sensitive comparison. For example, the id "CS-150" yields
            // IDS_MODE_REF, while any other id, including an empty one, yields IDS_MODE_RAD.
            if (instrumentId == "CS-150")
            {
                instrumentCapability.Add("IDS_CAP_MEASUREMODE", "IDS_MODE_REF");
            }
            else
            {
                instrumentCapability.Add("IDS_CAP_MEASUREMODE", "IDS_MODE_RAD");
            }
        }

        /// <summary>
        /// 照明系
        /// </summary>
        private void SetGeometry()
        {
            instrumentCapability.Add("IDS_CAP_GEOMETRY", "IDS_GEO_MULTI");
        }

        /// <summary>
        /// 正反射成分
        /// </summary>
        private void SetSpecularComponent()
        {
            // The key is stored with a null value. ContainsKey reports it as present, so consumers
            // must check the value itself to tell that no option is offered.
            instrumentCapability.Add("IDS_CAP_SPECULARCOMPONENT", null);
        }

        /// <summary>
        /// 测量类型
        /// </summary>
        private void SetMeasureType()
        {
            instrumentCapability.Add("IDS_CAP_MEASURETYPE", "IDS_DATA_SPECTRAL_OBJECT");
        }

        /// <summary>
        /// 测量区域
        /// </summary>
        private void SetMeasureArea()
        {
            instrumentCapability.Add("IDS_CAP_MEASUREAREA", "IDS_AREA_R12");
        }

        /// <summary>
        /// uv类型
        /// </summary>
        private void SetUvType()
        {
            // Like the specular component, the UV type, UV cut and measurement condition keys are
            // present with null values.
            instrumentCapability.Add("IDS_CAP_UV_TYPE", null);
        }

        /// <summary>
        /// uvcut
        /// </summary>
        private void SetUvCut()
        {
            instrumentCapability.Add("IDS_CAP_UV_CUT", null);
        }

        /// <summary>
        /// 选择测量条件
        /// </summary>
        private void SetMeasureCodition()
        {
            instrumentCapability.Add("IDS_CAP_MEASURECONDITION", null);
        }

        /// <summary>
        /// 零点较准
        /// </summary>
        private void SetZeroCalibration()
        {
            instrumentCapability.Add("IDS_CAP_ZEROCALIB", true);
        }

        /// <summary>
        /// 白色较准
        /// </summary>
        private void SetWhiteCalibration()
        {
            instrumentCapability.Add("IDS_CAP_WHITECALIB", true);
        }

        /// <summary>
        /// 白色成分
        /// </summary>
        private void SetWhite()
        {
            instrumentCapability.Add("IDS_CAP_WHITE", true);
        }

        /// <summary>
        /// 存储样品数
        /// </summary>
        private void SetBankNumber()
        {
            // A count of 1 matches the single-bank id set by SetBankId.
            instrumentCapability.Add("IDS_CAP_BANKNUMBER", 1);
        }

        /// <summary>
        /// 存储
        /// </summary>
        private void SetBankId()
        {
            instrumentCapability.Add("IDS_CAP_BANKID", "IDS_BANK_SINGLE");
        }

        /// <summary>
        /// 起始波长
        /// </summary>
        private void SetStartWaveLength()
        {
            // Together with the end wavelength of 700 and the interval of 10, this describes (700
            // - 400) / 10 + 1 = 31 spectral points: 400, 410, and so on up to 700.
            instrumentCapability.Add("IDS_CAP_STARTWAVELENGTH", 400);
        }

        /// <summary>
        /// 截至波长
        /// </summary>
        private void SetEndWaveLength()
        {
            instrumentCapability.Add("IDS_CAP_ENDWAVELENGTH", 700);
        }

        /// <summary>
        /// 波长间隔
        /// </summary>
        private void SetWaveLengthInterval()
        {
            instrumentCapability.Add("IDS_CAP_WAVELENGTH_INTERVAL", 10);
        }

        /// <summary>
        /// 传送标准
        /// </summary>
        private void SetUploadTarget()
        {
            instrumentCapability.Add("IDS_CAP_UPLOADTARGET", true);
        }

        /// <summary>
        ///上传样品
        /// </summary>
        private void SetUploadSample()
        {
            instrumentCapability.Add("IDS_CAP_UPLOADSAMPLE", true);
        }

        /// <summary>
        /// 接受标准
        /// </summary>
        private void SetDownloadTarget()
        {
            instrumentCapability.Add("IDS_CAP_DOWNLOADTARGET", true);
        }

        /// <summary>
        /// 远程登录
        /// </summary>
        private void SetRemoteEnable()
        {
            instrumentCapability.Add("IDS_CAP_REMOTEENABLE", true);
        }

        /// <summary>
        /// 是否是远程模式发/收
        /// </summary>
        private void SetIsRemoteSendRecieve()
        {
            // This flag is false while IDS_CAP_REMOTEENABLE is true, so the two keys carry
            // independent settings.
            instrumentCapability.Add("IDS_CAP_REMOTE_SENDRECIEVE", false);
        }

        /// <summary>
        ///删除数据
        /// </summary>
        private void SetDeleteData()
        {
            instrumentCapability.Add("IDS_CAP_DELETEDATA", true);
        }

        /// <summary>
        /// UV成分是否调整
        /// </summary>
        private void SetUvAdjustable()
        {
            instrumentCapability.Add("IDS_CAP_UV_ADJUST_ENABLE", false);
        }

        /// <summary>
        /// 定期校准
        /// </summary>
        private void SetPeriodicCalibration()
        {
            instrumentCapability.Add("IDS_CAP_PERIODICCALIB", true);
        }

        /// <summary>
        /// 用户校准
        /// </summary>
        private void SetUserCalibration()
        {
            instrumentCapability.Add("IDS_CAP_USERCALIB", true);
        }

        /// <summary>
        /// 观视者角度
        /// </summary>
        private void SetObserver()
        {
            // Two observer entries are offered, stored as a List<string> rather than a single
            // string.
            List<string> observer = new List<string>()
            {
                "IDS_OBS_02"
                ,"IDS_OBS_10"
            };
            instrumentCapability.Add("IDS_CAP_OBSERVER", observer);
        }

        /// <summary>
        /// 物体色光源
        /// </summary>
        private void SetIlluminant()
        {
            // Eleven illuminant entries are added in a fixed order, and the list is stored under
            // one key as a List<string>.
            List<string> illuminant = new List<string>();
            illuminant.Add("IDS_ILL_A");
            illuminant.Add("IDS_ILL_C");
            illuminant.Add("IDS_ILL_D50");
            illuminant.Add("IDS_ILL_D65");
            illuminant.Add("IDS_ILL_F2");
            illuminant.Add("IDS_ILL_F6");
            illuminant.Add("IDS_ILL_F7");
            illuminant.Add("IDS_ILL_F8");
            illuminant.Add("IDS_ILL_F10");
            illuminant.Add("IDS_ILL_F11");
            illuminant.Add("IDS_ILL_F12");
            instrumentCapability.Add("IDS_CAP_ILLUMINANT", illuminant);
        }
    }
}
