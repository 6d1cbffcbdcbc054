/*
 * Three enums of fixed integer codes: license test results, license types and license test error
 * codes.
 */
namespace callarel
{
#region Enumerations

	//testing license status
	internal enum LicenseTestResult
	{
		LicenseTestPassed    = 0,
		LicenseTestDemo      = 1,
   		/// <summary>
   		/// The values skip 2 and 4 to 15, and casting any unlisted integer to this enum still
   		/// succeeds, giving an unnamed value.
   		/// </summary>
   		LicenseTestFailed    = 3,
		LicenseTestExpired =		16,
 		LicenseDemoExpired =		17
	}

	//LicenseType
	public enum LicenseType
	{
		DemoVersion = 10,
		PerpertualLicense = 11,
		SubscriptionLicense = 12,
		ExpiredLicense = 13,
		NoLicense = 14
	}

	//testing license error codes
	internal enum LicenseTestErrorCode
	{
		/// <summary>
		/// Codes run consecutively from 500 to 512, so a cast to int yields these exact numbers.
		/// </summary>
		InvalidTagValue         = 500,
 		NoDateInSerialNumber    = 501,
 		ErrorSetSerialNumber    = 502,
 		ErrorSetLisenseInfo     = 503,
 		ErrorSetActivationState = 504,
 		ServerNotReachable      = 505,
 		OnlineActivationFailed  = 506,
 		ErrorSystemdateChanged  = 507,
 		ErrorNoResetKey         = 508,
 		ErrorSendCustomerInfo   = 509,
 		ErrorLicenseFileChanged = 510,
 		ErrorFileNotCreated     = 511,
		ErrorDomDocumentNotCreated = 512
	}
#endregion
}
