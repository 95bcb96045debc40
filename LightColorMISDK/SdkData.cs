using System;
using System.Collections.Generic;
using Selretec.Constants;

namespace Dradevio
{
    /// <summary>
    /// Result of every SDK call; errorCode is ErrorDefine.KmSuccess or a CommonError code.
    /// </summary>
    public class ReturnMessage
    {
        public int errorCode;
    }

    /// <summary>
    /// SDK result codes, in the numbering of CommonError.
    /// </summary>
    public static class ErrorDefine
    {
        public const int KmSuccess = CommonError.OK;
        public const int ErGetFailed = CommonError.NoReceiveDataErr;
    }

    /// <summary>
    /// One reading or calibration entry; ColorSpaceValue holds its colour values by name (Lv, x, y,
    /// X, Y, Z, ...).
    /// </summary>
    public class MeasurementData
    {
        public Dictionary<string, double> ColorSpaceValue = new Dictionary<string, double>();
    }

    /// <summary>
    /// A luminance reading in the unit it carries.
    /// </summary>
    public class Lv : MeasurementData
    {
        public LuminanceUnit unit;
        public double lv;

        public Lv()
        {
        }

        public Lv(LuminanceUnit unit, double lv)
        {
            this.unit = unit;
            this.lv = lv;
            ColorSpaceValue["Lv"] = lv;
        }
    }

    /// <summary>
    /// A tristimulus reading.
    /// </summary>
    public class XYZ : MeasurementData
    {
        public double X;
        public double Y;
        public double Z;

        public XYZ()
        {
        }

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class UserCalibData
    {
        public int UserCalibrationType;
        public string UserCalibrationDataName;
    }

    public class MeasurementTime
    {
        public MeasTimeMode MeasTimeMode;
        public double ManualMeasurementTime;
    }

    public class MeasurementFrequency
    {
        public SyncMode SyncMode;
        public double Frequency;
    }

    public class ColorCorrectionFactor
    {
        public CCFMode CcfMode;
        public double Coef;
    }

    public class DeviceInfo
    {
        public string ProductName;
        public string SerialNumber;
        public string SoftMajorVersion;
        public string SoftMinorVersion;
        public string SoftFreeVersion;
        public string PeriodicCalibrationExpirationDate;
        public string PeriodicCalibrationWarningStatus;
    }
}
