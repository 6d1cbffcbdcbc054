using ValnoNo.common;

// Values the licensing wizard (common/LicensingDialog.cs) compares its page numbers, button types
// and widget fields with. Each is the value of licensingConstants that the pages and LicenseCSharp
// use for the same thing.
namespace callarel.LicensingLib
{
    public class UCConstants
    {
        // The page numbers activateWizardPage switches on.
        public enum WIZARD_PAGE
        {
            WP_ENTERING_SERIAL_NUMBER = (int)licensingConstants.WizardSteps.EnteringSerialNumber,
            WP_SUCCESSFUL_ACTIVATION = (int)licensingConstants.WizardSteps.SuccessfulActivation,
            WP_FAILED_ACTIVATION = (int)licensingConstants.WizardSteps.FailedActivation,
            WP_PROXY_SETTING = (int)licensingConstants.WizardSteps.ProxySetting,
            WP_INPUT_RESET_KEY = (int)licensingConstants.WizardSteps.EnteringResetKey
        }

        // Result of the proxy page, kept in ucOnlineActivation.proxySettingResult_.
        public enum WIZARD_BUTTON
        {
            WB_CANCEL = (int)licensingConstants.ProxySettingResult.CancelResult
        }

        // The type each page's getPage takes: 90 gives the previous page, anything else the next.
        public const int WIZARD_BUTTON_BACK = (int)licensingConstants.WizardPageType.PreviousPage;
        public const int WIZARD_BUTTON_NEXT = (int)licensingConstants.WizardPageType.NextPage;
    }

    public class LicenseInfo
    {
        // Compared with ucLicensingInformation.licType_, a callarel.LicenseType. The renewal (a new
        // serial number on page 3) is for the licence that runs out: the subscription licence, the
        // only one whose page shows an expiry date and the prolong-serial-number text.
        public enum LicensingType
        {
            NodeLocked = (int)LicenseType.SubscriptionLicense
        }
    }

    public class WarningNotification
    {
        // Compared with the reset-key type set by setResetKeyType.
        public enum WARNING_NOTIFICATION
        {
            WARNING_TIME_CHANGED = (int)licensingConstants.ResetKeyType.SystemDateChanged
        }
    }
}
