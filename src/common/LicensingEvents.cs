using System;

namespace ValnoNo.common
{
	#region delegates

	//Checking proxy setting trigger
	public delegate void ProxySettingEventHandler(object sender, EventArgs e);

	//Activating License trigger
	public delegate void ActivateLicenseEventHandler(object sender, LicensingEventArgs e);

	//Online Activation trigger
	public delegate void OnlineActivationEventHandler(object sender, LicensingEventArgs e);

	//Setting proxy trigger
	public delegate void SettingProxyEventHandler(object sender, LicensingEventArgs e);

	//Show online activation interface trigger
	public delegate void ShowProxySettingEventHandler(object sender, LicensingEventArgs e);

	//Do renewing license date trigger
	public delegate void RenewLicenseEventHandler(object sender, EventArgs e);
	#endregion
}
