// Stand-in for the LicProtector COM licensing library (LicProtectorDLL312) that callarel/LicenseCSharp.cs
// drives. The real library is a licence server's client and can't be had here, so this one always
// refuses: no licence file opens, no licence or key is valid, no activation or registration succeeds,
// and every status it returns is a failure. It holds only the types and members LicenseCSharp uses.
using System;

namespace LicProtector
{
    public enum LPStatusDLL312
    {
        lpsSuccess = 0,
        lpsTrialTimeLtd = 1,
        lpsTrialExpired = 2,
        lpsActExpired = 3,
        lpsTimeExpired = 4,
        lpsNetworkSocketAck = 5,
        lpsNetworkActivationFailed = 6
    }

    public enum LPSecurityLevelDLL312 { lpsNetworkAndTamperProtection = 3 }

    public enum LPLanguageDLL312 { lngEnglish = 0, lngGerman = 1 }

    public enum LPDistributionDLL312 { diWinRetail = 0 }

    public enum LPActivationDLL312 { atDays = 0 }

    public enum LPLicViewerOperation { lvoExit = 0, lvoPrint = 1 }

    /// <summary>
    /// The client object. Its licence server can't be reached, so everything that would need a
    /// licence or the server fails with lpsNetworkActivationFailed; the proxy settings are kept.
    /// </summary>
    public class LicProtectorDLL312
    {
        private const LPStatusDLL312 Refused = LPStatusDLL312.lpsNetworkActivationFailed;

        // The state tag this client hands back: a number, never the tag of a genuine library.
        private const string RefusedState = "0";

        public int SecurityLevel { get; set; }
        public bool CheckSysdateChanged { get; set; }
        public bool LicenceTampered { get { return false; } }
        public bool UseLocalProxy { get; set; }
        public bool UseLocalIEProxy { get; set; }
        public string LocalProxyServer { get; set; }
        public int LocalProxyPort { get; set; }

        public void SetLanguage(string language) { }
        public void Quit() { }

        public LPStatusDLL312 Prepare(string licenseFile, string readKey) { return Refused; }
        public LPStatusDLL312 PrepareForce(string licenseFile, string readKey) { return Refused; }
        public LPStatusDLL312 PrepareAdvanced(string licenseFile, string readKey) { return Refused; }

        public LPStatusDLL312 PrepareAndCheck(string licenseFile, string readKey, string moduleID, string reserved,
            bool showRegister, bool silent, ref string state)
        {
            state = RefusedState;
            return Refused;
        }

        public LPStatusDLL312 ValidateEx(string moduleID, string reserved, bool silent, ref string state)
        {
            state = RefusedState;
            return Refused;
        }

        public LPStatusDLL312 CheckModule(string reserved, string moduleID, string reserver, bool force, bool silent,
            string user, string password, bool showRegister)
        {
            return Refused;
        }

        public bool IsKeyValid(string key) { return false; }
        public LPStatusDLL312 ApplyActivationKey(string key) { return Refused; }
        // -1: the serial can't be read.
        public int GetKeyDays(string serialNumber) { return -1; }
        public string GetSerial(string moduleID) { return ""; }
        public int RemainingDays(string moduleID) { return 0; }
        public DateTime ExpiredOn(string moduleID) { return DateTime.MinValue; }
        public string GetVal(string moduleID, string tag) { return ""; }
        public LPStatusDLL312 SetVal(string moduleID, string tag, string value) { return Refused; }
        // 0: web activation not done (2 would mean already activated).
        public int GetWebActivation(string moduleID) { return 0; }

        public LPStatusDLL312 StopConcurrentUsage(string moduleID, string user, bool all) { return Refused; }
        public LPStatusDLL312 RemoveLocalRunNo() { return Refused; }

        public void SetRegisterSettings(string reserved, bool a, bool b, string manufacturer, string moduleName,
            bool c, bool d, string activationRequestEmail, string e, bool f, string faxNumber, bool g,
            string phoneNumber, string activationMessage, int language, string buyURL, string onlineHelpURL,
            string h, int distribution, int activation, string supportEmail, bool fullVersionTimeLimited)
        {
        }

        public void SetRegisterSerialNo(string serialNumber, bool save) { }

        public LPStatusDLL312 SendCustomerinfo(string reserved, string serialNumber, string a, string organization,
            string firstName, string lastName, string b, string c, string d, string e, string f, string g,
            string h, string i, string j, string k, string l, string email, string m, string n,
            bool o, bool p, bool q, bool r, string s, string t, int u)
        {
            return Refused;
        }

        public LPStatusDLL312 WebRegisterExt(string reserved, string moduleID, string serialNumber, string email,
            bool silent, string webUser, string webPassword, bool showResult)
        {
            return Refused;
        }

        // No licence to show.
        public void SetLicViewerButton(int operation, int visible) { }
        public void ShowLicViewer() { }
    }

    // The COM class the program creates; the program holds it as LicProtectorDLL312.
    public class LicProtectorDLL312Class : LicProtectorDLL312 { }
}

// The interop assembly's name, which MainForm.2.cs imports; nothing is used from it.
namespace Interop.LicProtector { }
