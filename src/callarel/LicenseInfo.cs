/*
 * Holds licensing data as plain public fields. LicenseeInfo records who holds a license and its
 * current state, while ModuleInfo fixes a product's contact and purchase details once, at
 * construction; neither class validates or computes anything.
 */
using System;

namespace callarel
{
    public class LicenseeInfo
    {
        /// <summary>
        /// With no constructor, the strings start null, remainingDays_ starts at zero,
        /// expiredOnDate_ starts at DateTime.MinValue and licenseType_ starts at
        /// LicenseType_NotYetActivated, the enum's zero value.
        /// </summary>
        public String sFirstName_;
        public String sLastName_;
        public String sOrganization_;
        public String sEmail_;
        public String sSerialNumber_;
        public LicenseType licenseType_;
        public int remainingDays_;
        public DateTime expiredOnDate_;
    }

    public class ModuleInfo
    {
        public String sManufacturer_;
        public String sModuleName_;
        public String sModuleBuyURL_;
        public String sModuleOnlineHelpURL_;
        public String sActivationRequestEmail_;
        public String sSupportEmail_;

        /// <summary>
        /// Copies each argument as given, so null or empty strings are stored unchecked.
        /// </summary>
        public ModuleInfo( String sManufacturer,
                           String sModuleName,
                           String sModuleBuyURL,
                           String sModuleOnlineHelpURL,
                           String sActivationRequestEmail,
                           String sSupportEmail)
        {
            sManufacturer_ = sManufacturer;
            sModuleName_ = sModuleName;
            sModuleBuyURL_ = sModuleBuyURL;
            sModuleOnlineHelpURL_ = sModuleOnlineHelpURL;
            sActivationRequestEmail_ = sActivationRequestEmail;
            sSupportEmail_ = sSupportEmail;
        }
    }
}
