using System;

namespace Selretec.Constants
{
    /// <summary>
    /// Instrument property constant for IDS series instrument.
    /// </summary>
    public class InstrumentPropertyConstant
    {
        /// <summary>
        /// Constant for Instrument code.
        /// </summary>
        public const string IDS_INSTRUMENTCODE = "IDS_INSTRUMENTCODE";

        /// <summary>
        /// Constant for measure Area.
        /// </summary>
        public const string IDS_MEASUREAREA = "IDS_MEASUREAREA";

        /// <summary>
        /// Constant for measure mode.
        /// </summary>
        public const string IDS_MEASUREMODE = "IDS_MEASUREMODE";

        /// <summary>
        /// Constant for measurement data type.
        /// </summary>
        public const string IDS_MEASUREDATATYPE = "IDS_MEASUREDATATYPE";

        /// <summary>
        /// Constant for measurement condition
        /// </summary>
        public const string IDS_MEASURECONDITION = "IDS_MEASURECONDITION";

        /// <summary>
        /// Constant for measurement geometry.
        /// </summary>
        public const string IDS_GEOMETRY = "IDS_GEOMETRY";

        /// <summary>
        /// Constant for instrument speed.
        /// </summary>
        public const string IDS_SPEED = "IDS_SPEED";

        /// <summary>
        /// Constant for sync mode.
        /// </summary>
        public const string IDS_SYNC = "IDS_SYNC";

        /// <summary>
        /// Constant for Observer.
        /// </summary>
        public const string IDS_OBSERVER = "IDS_OBSERVER";

        /// <summary>
        /// Constant for Calibration mode.
        /// </summary>
        public const string IDS_CALIBRATIONMODE = "IDS_CALIBRATIONMODE";

        /// <summary>
        /// Constant for Specular component.
        /// </summary>
        public const string IDS_SPECULARCOMPONENT = "IDS_SPECULARCOMPONENT";

        /// <summary>
        /// Constant for Communication mode.
        /// </summary>
        public const string IDS_COMTYPE = "IDS_COMTYPE";

        /// <summary>
        /// Constant for ComPort name.
        /// </summary>
        public const string IDS_COMPORT = "IDS_COMPORT";

        /// <summary>
        /// Constant for density white.
        /// </summary>
        public const string IDS_DENSITYWHITE = "IDS_DENSITYWHITE";

        /// <summary>
        /// Constant for illuminant.
        /// </summary>
        public const string IDS_ILLUMINANT = "IDS_ILLUMINANT";

        /// <summary>
        /// Constant for illuminant1.
        /// </summary>
        public const string IDS_ILLUMINANT1 = "IDS_ILLUMINANT1";

        /// <summary>
        /// Constant for illuminant2.
        /// </summary>
        public const string IDS_ILLUMINANT2 = "IDS_ILLUMINANT2";

        /// <summary>
        /// Constant for group trait.
        /// </summary>
        public const string IDS_GROUPTRAIT = "IDS_GROUPTRAIT";

        /// <summary>
        /// Constant for Uv Cut.
        /// </summary>
        public const string IDS_UVCUT = "IDS_UVCUT";

        /// <summary>
        /// Constant for Uv Type.
        /// </summary>
        public const string IDS_UVTYPE = "IDS_UVTYPE";

        /// <summary>
        /// Constant for BaudRate.
        /// </summary>
        public const string IDS_BAUDRATE = "IDS_BAUDRATE";

        /// <summary>
        /// Constant for Parity type.
        /// </summary>
        public const string IDS_PARITY = "IDS_PARITY";

        /// <summary>
        /// Constant for Opacity.
        /// </summary>
        public const string IDS_OPACITY = "IDS_OPACITY";

        /// <summary>
        /// Constant for Data length.
        /// </summary>
        public const string IDS_DATALENGTH = "IDS_DATALENGTH";

        /// <summary>
        /// Constant for Data stop bit.
        /// </summary>
        public const string IDS_STOPBIT = "IDS_STOPBIT";

        /// <summary>
        /// Constant for bank id.
        /// </summary>
        public const string IDS_BANKID = "IDS_BANKID";

        /// <summary>
        /// Constant for user calibration status.
        /// </summary>
        public const string IDS_USERCALIBRATION = "IDS_USERCALIBRATION";

        /// <summary>
        /// Start wave length constant.
        /// </summary>
        public const string IDS_STARTWAVELENGTH = "IDS_STARTWAVELENGTH";

        /// <summary>
        /// End Wave length constant.
        /// </summary>
        public const string IDS_ENDWAVELENGTH = "IDS_ENDWAVELENGTH";

        /// <summary>
        /// Wave length interval constant.
        /// </summary>
        public const string IDS_WAVELENGTH_INTERVAL = "IDS_WAVELENGTH_INTERVAL";
    }
}
