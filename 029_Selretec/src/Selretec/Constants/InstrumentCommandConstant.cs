/*
 * Defines the command names used to talk to instruments: descriptive names for reads, sends,
 * calibrations and key control, followed by four-letter codes, with each value equal to its
 * constant name. GetSpectralCommand turns an instrument model code into the list of read commands
 * to issue for that model. Either CM512m3 variant gets the three angle reflectance reads. CM700d
 * and CM600d get the measurement-data and remote-measurement-data reads, and any other model gets
 * none.
 */
using System.Collections.Generic;

namespace Selretec.Constants
{
    /// <summary>
    /// Class to contain the instrument command constants.
    /// </summary>
    public static class InstrumentCommandConstant
    {
        /// <summary>
        /// Descriptive names come in matching Read and Send pairs for the same data, such as
        /// ReflectanceData25DegreeRead and ReflectanceData25DegreeSend, or TargetDataRead and
        /// TargetDataSend.
        /// </summary>
        public const string IdentificationRead = "IdentificationRead";

        public const string StatusRead = "StatusRead";

        public const string ConditionParameterRead = "ConditionParameterRead";

        public const string ConditionParameterSet = "ConditionParameterSet";

        public const string PeriodicCalibrationDateRead = "PeriodicCalibrationDateRead";

        public const string UserZeroCalibration = "UserZeroCalibration";

        public const string WhiteCalibration = "WhiteCalibration";

        public const string Measurement = "Measurement";

        /// <summary>
        /// Reads exist for each of three angles, 25, 45 and 75 degrees, each with a reflectance and
        /// a colour variant.
        /// </summary>
        public const string ReflectanceData25DegreeRead = "ReflectanceData25DegreeRead";

        public const string ReflectanceData45DegreeRead = "ReflectanceData45DegreeRead";

        public const string ReflectanceData75DegreeRead = "ReflectanceData75DegreeRead";

        public const string ColorData25DegreeRead = "ColorData25DegreeRead";

        public const string ColorData45DegreeRead = "ColorData45DegreeRead";

        public const string ColorData75DegreeRead = "ColorData75DegreeRead";

        public const string UserCalibrationStatusRead = "UserCalibrationStatusRead";

        public const string UserCalibrationStatusSet = "UserCalibrationStatusSet";

        public const string MeasurementDataRead = "MeasurementDataRead";

        public const string TargetDataRead = "TargetDataRead";

        public const string TargetToleranceRead = "TargetToleranceRead";

        public const string TargetToleranceParamRead = "TargetToleranceParamRead";

        public const string Target25DegreeColorDataRead = "Target25DegreeColorDataRead";

        public const string Target45DegreeColorDataRead = "Target45DegreeColorDataRead";

        public const string Target75DegreeColorDataRead = "Target75DegreeColorDataRead";

        public const string TargetDataSend = "TargetDataSend";

        public const string TargetToleranceSend = "TargetToleranceSend";

        public const string TargetToleranceParamSend = "TargetToleranceParamSend";

        public const string ReflectanceData25DegreeSend = "ReflectanceData25DegreeSend";

        public const string ReflectanceData45DegreeSend = "ReflectanceData45DegreeSend";

        public const string ReflectanceData75DegreeSend = "ReflectanceData75DegreeSend";

        public const string KeyEnable = "KeyEnable";

        public const string KeyDisable = "KeyDisable";

        public const string MeasurementSwitchSet = "MeasurementSwitchSet";

        public const string RemoteMeasurementDataRead = "RemoteMeasurementDataRead";

        public const string CalibrationPlateIdentificationRead = "CalibrationPlateIdentificationRead";

        public const string PeriodicCalibrationAttributeRead = "PeriodicCalibrationAttributeRead";

        /// <summary>
        /// From here to GETD the names are four-letter codes whose text is the same four letters;
        /// many form pairs that differ only in the last letter, S or G, such as COMS and COMG or
        /// BATS and BATG.
        /// </summary>
        public const string INIG = "INIG";

        public const string PRBG = "PRBG";

        public const string PGUS = "PGUS";

        public const string PGCS = "PGCS";

        public const string PGES = "PGES";

        public const string PGCG = "PGCG";

        public const string PGCE = "PGCE";

        public const string MEAS = "MEAS";

        public const string STSG = "STSG";

        public const string COMS = "COMS";

        public const string COMG = "COMG";

        public const string MCNS = "MCNS";

        public const string MCNG = "MCNG";

        public const string OCNS = "OCNS";

        public const string OCNG = "OCNG";

        public const string BATS = "BATS";

        public const string BATG = "BATG";

        public const string HDWS = "HDWS";

        public const string MSCG = "MSCG";

        public const string VALS = "VALS";

        public const string VALG = "VALG";

        public const string UDTS = "UDTS";

        public const string UDTG = "UDTG";

        public const string CDTS = "CDTS";

        public const string CDTG = "CDTG";

        public const string STVS = "STVS";

        public const string STVG = "STVG";

        public const string ETCS = "ETCS";

        public const string ETCG = "ETCG";

        public const string DATS = "DATS";

        public const string DATG = "DATG";

        public const string CLSS = "CLSS";

        public const string CLSG = "CLSG";

        public const string DEVS = "DEVS";

        public const string DEVG = "DEVG";

        public const string KENS = "KENS";

        public const string KENG = "KENG";

        public const string KSTG = "KSTG";

        public const string D1DE = "D1DE";

        public const string DADE = "DADE";

        public const string MTRS = "MTRS";

        public const string MTRG = "MTRG";

        public const string SUPS = "SUPS";

        public const string SUPG = "SUPG";

        public const string CNEG = "CNEG";

        public const string SETD = "SETD";

        public const string GETD = "GETD";

        /// <summary>
        /// Matches the exact model code, not its category: CM5 and CR5 both give an empty list, and
        /// CM600d gets the same two reads as CM700d only because it has its own case.
        /// </summary>
        public static List<string> GetSpectralCommand(string instrumentCode)
        {
            // A new list is built on each call, so callers may add to or remove from it without
            // affecting later results; unmatched or null codes get it back empty, never null.
            List<string> commands = new List<string>();
            switch (instrumentCode)
            {
                case InstrumentCodeConstant.CM512m3A:
                case InstrumentCodeConstant.CM512m3:
                    // Added in the order 25, 45, 75 degrees, so index 0 is always the 25 degree
                    // read for these models.
                    commands.Add(ReflectanceData25DegreeRead);
                    commands.Add(ReflectanceData45DegreeRead);
                    commands.Add(ReflectanceData75DegreeRead);
                    break;
                case InstrumentCodeConstant.CM700d:
                case InstrumentCodeConstant.CM600d:
                    // Measurement data comes first, then the remote read: the list for "CM700d" is
                    // MeasurementDataRead followed by RemoteMeasurementDataRead.
                    commands.Add(MeasurementDataRead);
                    commands.Add(RemoteMeasurementDataRead);
                    break;
            }

            return commands;
        }
    }
}
