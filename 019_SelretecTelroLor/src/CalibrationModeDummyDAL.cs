using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class CalibrationModeDummyDAL : ICalibrationModeDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<CalibrationMode> Get(CalibrationMode calibrationMode) 
        {
            // A fresh list on each call, so a caller that adds to it cannot affect later results.
            List<CalibrationMode> lstCalibrationMode = new List<CalibrationMode>();
            return lstCalibrationMode;
        }

        public CalibrationMode Update(CalibrationMode calibrationMode) 
        {
            return calibrationMode;
        }

        public CalibrationMode Insert(CalibrationMode calibrationMode) 
        {
            // The only change made anywhere in the class: the argument gets a new
            // CalibrationModeId.
            calibrationMode.CalibrationModeId = CommonHelper.GetRowKey();
            return calibrationMode;
        }

        public CalibrationMode Delete(CalibrationMode calibrationMode) 
        {
            return calibrationMode;
        }
    }
}
