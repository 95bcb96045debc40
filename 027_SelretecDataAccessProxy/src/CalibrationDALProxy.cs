/*
 * Routes calibration requests to the ICalibrationService resolved through ServiceLocator, adding
 * the caller's UserIdentity to the service before every call. Besides the four record operations
 * it offers GetLastCalibrationDate, which follows the same steps but returns a LastCalibration
 * object rather than a Calibration. No state is held between calls; each method performs its own
 * lookup.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class CalibrationDALProxy
    {
        public static List<Calibration> Get(Calibration calibration, UserIdentity user)
        {
            // The explicit cast fails with InvalidCastException when the locator yields an object
            // of another type.
            ICalibrationService calibrationService = (ICalibrationService)ServiceLocator.GetInstance(typeof(ICalibrationService));
            calibrationService.User = user;
            return calibrationService.Get(calibration);
        }

        public static Calibration Insert(Calibration calibration, UserIdentity user)
        {
            ICalibrationService calibrationService = (ICalibrationService)ServiceLocator.GetInstance(typeof(ICalibrationService));
            calibrationService.User = user;
            return calibrationService.Insert(calibration);
        }

        public static Calibration Update(Calibration calibration, UserIdentity user)
        {
            ICalibrationService calibrationService = (ICalibrationService)ServiceLocator.GetInstance(typeof(ICalibrationService));
            calibrationService.User = user;
            return calibrationService.Update(calibration);
        }

        public static Calibration Delete(Calibration calibration, UserIdentity user)
        {
            ICalibrationService calibrationService = (ICalibrationService)ServiceLocator.GetInstance(typeof(ICalibrationService));
            calibrationService.User = user;
            return calibrationService.Delete(calibration);
        }

        public static LastCalibration GetLastCalibrationDate(Calibration calibration, UserIdentity user)
        {
            // The Calibration argument is handed over whole; which of its fields select the last
            // date is decided by the service, not here.
            ICalibrationService calibrationService = (ICalibrationService)ServiceLocator.GetInstance(typeof(ICalibrationService));
            calibrationService.User = user;
            return calibrationService.GetLastCalibrationDate(calibration);
        }
    }
}
