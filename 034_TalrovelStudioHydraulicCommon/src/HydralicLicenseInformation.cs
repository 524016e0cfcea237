/*
 * Maps a gewerk's OldId to a license module number and a licensed flowpath limit. It looks that
 * module up in the current license through the service locator and returns a limit based on the
 * module's license type.
 */
using System.Linq;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Services.Licensing;
using Talrovel.Licensing;

namespace Talrovel.Studio.Hydraulic.Common
{
    public static class HydralicLicenseInformation
    {
        public static int GetMaximalFlowpathCountForGewerk(IGewerk gewerk)
        {
            var oldNumber = 0;
            var defaultNumber = 0;
            // An OldId not listed here keeps module 0 and limit 0, so the result is 1 unless a
            // module with ID 0 exists.
            switch (gewerk.OldId)
            {
                case "TW":
                    oldNumber = 1;
                    defaultNumber = 150;
                    break;
                case "AW":
                    oldNumber = 2;
                    defaultNumber = 75;
                    break;
                case "HZ":
                    oldNumber = 3;
                    defaultNumber = 200;
                    break;
            }
            var licenseService = ServiceLocator.Resolve<ILicenseService>();
            // SingleOrDefault throws if the license holds two modules with the same ID.
            var licenseModul = licenseService.CurrentLicense.Modules.SingleOrDefault(m => m.ID == oldNumber);
            if (licenseModul == null)
                return 1;
            // For example, "AW" returns 75 when Licensed, 10 for Demo and 0 when Expired.
            switch (licenseModul.LicenseType)
            {
                case LicenseType.Test:
                    return 1;
                case LicenseType.Demo:
                    return 10;
                case LicenseType.Licensed :
                    return defaultNumber;
                case LicenseType.Expired:
                    return 0;
                default:
                    return 1;
            }
        }
    }
}
