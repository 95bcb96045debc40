using System;

namespace CalAppPlatform
{
    /// <summary>
    /// Values are single bits so they can be ORed into a mask; ALL sets every bit below the sign
    /// bit.
    /// </summary>
    public enum InventoryMeterManfucturers
    {
        MANUFACTURER_NONE = 0,
        MANUFACTURER_SIP = 1, MANUFACTURER_EXTECH = 2, MANUFACTURER_MINOLTA = 4, MANUFACTURER_PR6 = 8, MANUFACTURER_PR5 = 16, MANUFACTURER_MINLOTA_USB = 32, MANUFACTURER_KLEIN = 64,
        MANUFACTURER_ORB = 128, MANUFACTURER_PR700 = 256, MANUFACTURER_MINOLTA_CS1 = 512, MANUFACTURER_PR_USB = 1024, MANUFACTURER_MINOLTA_CS2 = 2048, MANUFACTURER_JETI = 4096,
        MANUFACTURER_BWTEK = 8192,
        MANUFACTURER_AVF = 16384, MANUFACTURER_UDT = 32768, MANUFACTURER_PR740 = 65536, MANUFACTURER_LICENSE = 1 << 17,
        MANUFACTURER_EIZO = 1 << 18,
        MANUFACTURER_CRI = 1 << 19,
        MANUFACTURER_GOSSEN = 1 << 20,

        /// <summary>
        /// Bit 30 is kept apart from the manufacturer bits so USB can be combined with any of them.
        /// </summary>
        MANUFACTURER_USB = 0x40000000,
        MANUFACTURER_ALL = 0x7FFFFFFF
    }

    /// <summary>
    /// Bit flags: ORing levels turns on each category, and ALL sets the low eight bits.
    /// </summary>
    public enum LoggingLevels
    {
        LEVEL_NONE = 0x0,
        LEVEL_ERRORS = 0x01,
        LEVEL_WARNINGS = 0x02,
        LEVEL_INFO = 0x04,
        LEVEL_DEBUG = 0x08,
        LEVEL_COMM = 0x010,
        LEVEL_SOCKET = 0x020,
        LEVEL_UI = 0x040,
        LEVEL_128 = 0x080,
        LEVEL_ALL = 0xff
    }

    public enum LoggingCategory
    {
        /// <summary>
        /// AutoCal-specific events: Issues related to AutoCal exceptions and command processing.
        /// </summary>
        AutoCal,
        /// <summary>
        /// User Interface Events: Issues related to control manipulations and graphics.
        /// </summary>
        UI,
        /// <summary>
        /// Source I/O Events: Issues related to source communication.
        /// </summary>
        IO_Source,
        /// <summary>
        /// Startup-Shutdown Events: Issues related to application startup config.
        /// </summary>
        Startup,
        /// <summary>
        /// DotNet Framework Events: Issues related to .NET exceptions or core functionality.
        /// </summary>
        DotNetException,
        /// <summary>
        /// Messages sent in verbose mode only during User Interface, Events or DotNet framework.
        /// </summary>
        VerboseLogging,
        /// <summary>
        /// Messages sent to and recieved from the clients on the ClientStack thread.
        /// </summary>
        ClientStack,
        /// <summary>
        /// Logging to record user licensing events.
        /// </summary>
        Licensing,
        /// <summary>
        /// Messages sent to and recieved from the current command.
        /// </summary>
        CommandPipeline,
        /// <summary>
        /// Operational failures that could not be categorised.
        /// </summary>
        UnsortedFailures
    }

    /// <summary>
    /// Flags, so modes may be combined, e.g. On | Auto = 3.
    /// </summary>
    [Flags]
    public enum MeterSyncModes
    {
        Off = 0,
        On = 1,
        Auto = 2,
        External = 4,
        AIO = 8
    }

    public enum NIST_SerialType
    {
        CalMAN = 0, Native = 1
    }

    /// <summary>
    /// Video is the 16-235 range, PC the full 0-255 range.
    /// </summary>
    public enum NominalRanges
    {
        Video = 0,
        PC = 1,
        Both = 2,
        Bit = 3,
        None = 4
    }

    public enum ResetTypes
    {
        None,
        All,
        LUT,
        LUT_POINTS,
        GAMUT,
        REQUERY_GAMUT,
        BOTH,
        REQUERY_BOTH
    }

    public enum RoundBitType
    {
        Round = 0,
        Floor = 1,
        Cieling = 2,
        RoundToEven = 3,
        /// <summary>
        /// Rounds the value at 10-bit precision rather than at the source's own depth.
        /// </summary>
        RoundOn10Bit = 4
    }

    public enum SourceInputType
    {
        Bit,                  //requires rounding of a 10 bit value (and sometimes >10bit sources)
        Percent,              //allows &.00 values to the controller, if supported, or a representation of the percent bit
        HardwiredPercent,     //unit has hardware controls for each point along curve, this mode fudges values to the nearest percent value
        HardwiredBit,
        RGB_Spaced,           //RGB control mode
        GamutReferenced      //Extrapolated ire - typically portable USB units
    }

    public enum SplineBoundaryCondition
    {
        Natural,
        ParabolicallyTerminated,
        FirstDerivative,
        SecondDerivative
    }

    public enum SplineTypes
    {
        AkimaSplineInterpolation,
        BarycentricInterpolation,
        BulirschStoerRationalInterpolation,
        CubicSplineInterpolation,
        EquidistantPolynomialInterpolation,
        FloaterHormannRationalInterpolation,
        LinearSplineInterpolation,
        NevillePolynomialInterpolation
    }

    public delegate void VoidDelegate();

    /// <summary>
    /// Units provided by the external meter (the host provided the units as provided by the meter, not cd/m2 -- used for LS meters
    /// devices and CA-2xx0 meter series)
    /// </summary>
    public enum MeterInternalLumaUnits
    {
        nits = 0,
        fl = 1,
        lux = 2,
        fc = 3,
    }




}
