/*
 * Shared constants for the licensing wizard: page numbers, navigation and proxy codes and
 * reset-key kinds, which LicenseCSharp passes to LicensingDialog or compares with event data, plus
 * encrypted display texts.
 */
namespace ValnoNo.common
{
    public class licensingConstants
    {
        
        public const string ValnoNoPage = "http://www.sylerex.example/valnono/pricing-ordering";
        /// <summary>
        /// Pages are numbered from 1, so Welcome is 1, EnteringResetKey is 9 and Finish is 10;
        /// setPage receives these numbers.
        /// </summary>
        public enum WizardSteps { Welcome = 1, ExpiredEvaluation, EnteringSerialNumber, 
                                    ActivationInProgress, SuccessfulActivation, FailedActivation,
                                    LicenseInformation, ProxySetting, EnteringResetKey, Finish};
        public enum WizardPageType { PreviousPage = 90, NextPage = 91 };

        public enum ProxySettingResult { AcceptResult = 100, CancelResult = 101};
        /// <summary>
        /// Carried in LicensingEventArgs.Type and compared by LicenseCSharp's proxy handlers.
        /// </summary>
        public enum ProxySettingType { SystemSetting = 120, NotUseProxy = 121, UseConfiguredProxy = 122};

        public const string PublicKey = "YOUR_PUBLIC_KEY";

        /// <summary>
        /// The same hex text that LicenseCSharp decrypts for its message-box titles.
        /// </summary>
        public const string ApplicationName = "a1522adefc31dc6d2cff0a2cada6f05517b60f1b4e53212c";

        public const string BuySerialNumberLabel = "611fd5e0f6d5e95ae350f018935452164efc7f457c38ff1b1a54c458de4af235928712d52d76c947";

        public const string SerialNumberLabel = "7c2f89f9d55530fecc89b3857ad034c7";
        public const string OrganizationLabel = "d40f8e326dc46e7e85c8ed60f7f69a8d";

        public enum ResetKeyType { SystemDateChanged = 110, LicenseFileChanged = 111 };
    }

}
