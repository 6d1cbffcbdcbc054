namespace ValnoNo.common
{
    /// <summary>
    /// Pages that the wizard pages ucWelcome, ucProductActivation, ucOnlineActivation,
    /// ucProxySetting and ucSuccessfulActivation name as their next or previous page; the numbers
    /// are those LicensingDialog.activateWizardPage switches on.
    /// </summary>
    public class PageID
    {
        public const int WELCOME = (int)licensingConstants.WizardSteps.Welcome;
        // Activating: the serial number page.
        public const int ACTIVATIONASSISTANT1 = (int)licensingConstants.WizardSteps.EnteringSerialNumber;
        // Evaluating, or activated: the wizard is done and closes without cancelling.
        public const int ACTIVATIONASSISTANT2 = (int)licensingConstants.WizardSteps.Finish;
        public const int ONLINEACTIVATION = (int)licensingConstants.WizardSteps.ActivationInProgress;
        public const int PROXYSETTING = (int)licensingConstants.WizardSteps.ProxySetting;
    }

    /// <summary>
    /// The Back type that LicensingDialog passes to getPage.
    /// </summary>
    public class MenuButton
    {
        public const int BACK = (int)licensingConstants.WizardPageType.PreviousPage;
    }

    /// <summary>
    /// ucProxySetting.proxyType_, which LicensingDialog hands to LicenseCSharp as a
    /// licensingConstants.ProxySettingType.
    /// </summary>
    public class ProxyType
    {
        public const int USE_SYSTEM_SETTING = (int)licensingConstants.ProxySettingType.SystemSetting;
        public const int NO_PROXY = (int)licensingConstants.ProxySettingType.NotUseProxy;
        public const int USE_PROXY_SETTING = (int)licensingConstants.ProxySettingType.UseConfiguredProxy;
    }
}
