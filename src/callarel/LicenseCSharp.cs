/*
 * Wraps the LicProtector COM component to check, activate and repair a module's license.
 * initialize checks the protection library's CRC and creates the component. setReadKey then
 * supplies the read-key pieces, which checkReadKey reorders into the single key that each
 * Prepare-style call receives. The verification entry points load the license file and require a
 * numeric state tag to match. verifyLicenseWithOnlineActivation first repairs a changed system
 * date, then opens a LicensingDialog wizard when no full license is found. The wizard's events
 * come back to private handlers that apply the serial, register online and set the proxy, sharing
 * licensee_, sModuleID_ and licenseDialog_, while failure reasons are kept in iLicenseCheckRes_.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using ValnoNo.common;


namespace callarel
{
    public class LicenseCSharp
    {
        /// <summary>
        /// Expected CRC-32 of the file at sLicenseLib_; checkLibCRC compares the computed checksum
        /// with this value, and initialize refuses to create the component on a mismatch.
        /// </summary>
        private const System.UInt32 CL_LibProtectorCRC = 2721659582;

        /// <summary>
        /// The fax, phone and activation texts below are handed to SetRegisterSettings in
        /// verifyLicenseWithActivation for the library's registration screens.
        /// </summary>
        private const string CS_PhoneNum = "+49 000/0000000";

        private const string CS_FaxNum = "+49 000/0000001";

        private const string CS_ActivationMsg = "Your registration information is sent to our Activation Center. Please allow 1 to 2 business days to send an unlock key.";

        // Successful
        private const string SuccessfulMessage = "0da9b37e67ab844e016aa6bd8806d30289c4760bb9777d88c225942f3acad92831cb8b4d83dc7d899cc8ee7042d2d90ba1522adefc31dc6d2cff0a2cada6f0558a243f9aa36bde9d";

        // Connection failed
        private const string ConnectionFailedMessage = "bfee0251819321f7750d8e6a252917c628e14b33e49f0da69071b2b297d6cf9904974a1f019c87f2845c90686979ffdd6b17c40c43831b9094bac81d7edc90f594b0b11a41b4a74accf524a5d9b721041ecdad825c41b3dc";

        // Default error message
        private const string DefaultErrorMessage = "6aaa9bd13f451610ca609917da9d65af7f721f3d30ea7a0c874d6411e03a06fb76ca910878825398a3c3469ccc8aecdf89abdc3bc86951d353241af2745f2aaa";

        // Default error message 2
        private const string DefaultError2Message = "dc1856d72dc7c10dbd6de4d073444bfe5b22944faadeb2b2824d03e6a4bedda155a4d0ba24fb9d4b9b523c957db815b41ecdad825c41b3dc";

        // Invalid serial number
        private const string InvalidSerialNumber = "73be3be6cb42a0f0e4dbcb19971d4766184d0f30cbb11549bc27c7112e49b63dbd087c6ce4e6a966";

        // Reset license
        private const string ResetSystemDateMessage = "056d6aae889079b0e8be74451796e137474bc7d1b6acc5c3fac5821a327821256b45001d6ac7dbbd1285a99f4ed6767c5f27eb9dc29708b73f5650889800b684aa521a3835f779ec60207780cfdacbf17a9fff2d7aa4208e0150668f8d4d96262d4402d619e209cf0a9ca93bad4f2a7a1285a99f4ed6767cebf99e6f4f82fb8a7a54de06348d3be7";
        /// <summary>
        /// Each message constant here is hex text that secureString_.decryptString turns into the
        /// displayed message; this one is shown when IsKeyValid rejects a reset key in
        /// checkSystemDateChanged or checkLicenseFileTampered.
        /// </summary>
        private const string InvalidResetKeyMessage = "73be3be6cb42a0f0e4dbcb19971d4766875f5f159acc60c2db5feb074f5341c5";
        
        
        // Result code define
        private const int SystemDateChangedCode = 16382;
        private const int LicenseChangedCode = 16383;
        /// <summary>
        /// SystemDateChangedCode is the Prepare result that starts the date-repair path in
        /// checkSystemDateChanged; this code is the CheckModule result on that path that makes it
        /// show the reset-date message and fail instead of asking for a reset key.
        /// </summary>
        private const int TimeDifferentFromServerCode = 3014;

        #region Members

        /// <summary>
        /// Last result of SendCustomerinfo or WebRegisterExt in activateOnline; 0 means success,
        /// and any value is turned into display text through getErrorMessage.
        /// </summary>
        private int iWebActivationRes_;
        /// <summary>
        /// Reason for the last failure: either an internal code from 500 to 509 set in this class
        /// (for example 502 for a rejected serial) or a raw library status; the online-activation
        /// handler reads it to choose the invalid-serial message.
        /// </summary>
        private int iLicenseCheckRes_;

        /// <summary>
        /// Set once the COM object exists, so Dispose knows that Quit can be called on lp_.
        /// </summary>
        private bool bInit_;
        /// <summary>
        /// Read-key pieces in the order supplied; the list is created in initialize, so setReadKey
        /// must come after it, and checkReadKey needs exactly as many pieces as its letter string
        /// has characters.
        /// </summary>
        private System.Collections.Generic.List<System.Security.SecureString> sReadKeys_;
        private string sLicenseFile_;

        
        /// <summary>
        /// Path of the protection library whose CRC initialize checks; it must be set through
        /// setLicenseLib before initialize.
        /// </summary>
        private string sLicenseLib_;
        /// <summary>
        /// COM license component created by initialize; the verify, viewer and dialog-handler
        /// methods all call it, so initialize must have succeeded first.
        /// </summary>
        private LicProtector.LicProtectorDLL312 lp_;

        /// <summary>
        /// Wizard created by showLicenseInformation or verifyLicenseWithOnlineActivation;
        /// activateOnline reports progress and results through it, so it must exist before the
        /// activate-license event fires.
        /// </summary>
        private ValnoNo.common.LicensingDialog licenseDialog_;
        /// <summary>
        /// Filled by verifyLicenseWithOnlineActivation, then overwritten with the dialog's input by
        /// the online-activation handler before applyLicense and activateOnline use it.
        /// </summary>
        private LicenseeInfo licensee_;
        /// <summary>
        /// Module that the dialog handlers act on; stored each time the wizard is opened.
        /// </summary>
        private string sModuleID_;

        /// <summary>
        /// Decrypts the hex message constants for display, using the public key set in the
        /// constructor.
        /// </summary>
        private ValnoNo.common.SecureStrings secureString_;

        #endregion



        /// <summary>
        /// Only sets up message decryption; the COM component is not created until initialize, and
        /// the library path stays empty until setLicenseLib supplies one.
        /// </summary>
        public LicenseCSharp()
        {
            bInit_ = false;
            sLicenseLib_ = "";

            secureString_ = new ValnoNo.common.SecureStrings();
            secureString_.setPublicKey("YOUR_PUBLIC_KEY");
        }

        /// <summary>
        /// Releases the COM component through Quit, but only if initialize got as far as creating
        /// it.
        /// </summary>
        public void Dispose()
        {
            if (bInit_ == true)
            {
                lp_.Quit();
            }
        }

        /// <summary>
        /// Computes the CRC-32 of sLicenseLib_ with CCRC32 and succeeds only when FileCRC reports
        /// success and the checksum equals CL_LibProtectorCRC; a read failure counts the same as a
        /// mismatch.
        /// </summary>
        private bool checkLibCRC()
        {
            uint ulCRC = 0;
            CCRC32 ccrc = new CCRC32();
            if (ccrc.FileCRC(sLicenseLib_, ref ulCRC) == true)
            {
                if (ulCRC == CL_LibProtectorCRC)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Parses the state string returned by the library as a base-10 unsigned number and accepts
        /// it only when it equals the fixed tag value; a non-numeric or too-large string makes
        /// Convert throw, and the caller's handling then decides the outcome.
        /// </summary>
        private bool checkTagValue(String sTagValue)
        {
            System.UInt32 uiTagValue = 2721659580;
            System.UInt32 uiGetValue = System.Convert.ToUInt32(sTagValue, 10);
            if (uiTagValue == uiGetValue)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Copies every character of aReadkey onto the end of sReadKey by converting it to a BSTR
        /// and then to a managed string; the target must still be writable, since AppendChar throws
        /// on a read-only SecureString.
        /// </summary>
        private void appendSecureString(ref System.Security.SecureString sReadKey, System.Security.SecureString aReadkey)
        {
            IntPtr ptrHGlobal = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(aReadkey);
            String sBSTRKey = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrHGlobal);

            int iLen = sBSTRKey.Length;
            char[] cKey = sBSTRKey.ToCharArray(0, iLen);
            foreach (char c in cKey)
            {
                sReadKey.AppendChar(c);
            }
        }

        /// <summary>
        /// Rebuilds the full read key from the pieces in sReadKeys_: each character of the fixed
        /// letter string gives the destination slot of the piece at the same index, and the
        /// reordered pieces are then appended in slot order. Any exception, including a piece count
        /// that differs from the string length, yields false, and sReadKey may already hold part of
        /// the key by then.
        /// </summary>
        private bool checkReadKey(ref System.Security.SecureString sReadKey)
        {
            try
            {
                String sCombinedKeys = "";
                // Each letter encodes one slot number; the combined string has 35 characters, so
                // setReadKey must have supplied exactly 35 pieces.
                String sConstKeys = "iNhIgfBZUSGQOc" + "LKECPWTMRAYXVFdDJeHbj";
                sCombinedKeys = sCombinedKeys + sConstKeys;
                int iLen = sCombinedKeys.Length;
                
                if (iLen != sReadKeys_.Count)
                    throw new Exception();

                System.Collections.Generic.List<int> shift = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<System.Security.SecureString> readKeys = new System.Collections.Generic.List<System.Security.SecureString>();

                // Offset of 25 that places lowercase letters after the uppercase range.
                int length = 'z'-'a';

                for (int i=0; i<iLen; i++)
                {
                    Char aChar = sCombinedKeys[i];
                    int key = (int)aChar;
                    int order;
                    // Uppercase letters map to 'A'=0 through 'Z'=25, and lowercase ones to key +
                    // 25 - 'a'; for example 'C' gives slot 2 and 'd' gives 28.
                    if (key > (int)'Z')
                    {
                        order = key + length - (int)'a';
                    }
                    else
                    {
                        order = key - (int)'A';
                    }

                    shift.Add(order);
                    // One empty placeholder per slot, so the next loop can assign by index.
                    readKeys.Add(new System.Security.SecureString());
                }

                for (int i=0; i<iLen; i++)
                {
                    int j = shift[i];

                    // Guards against negative or too-large slot numbers; either this exception or
                    // an out-of-range list access is caught below and turns into false.
                    if (j < 0 || j > iLen)
                        throw new System.IndexOutOfRangeException("Index out of range");

                    // Piece i moves to slot shift[i]; for example a 'B' at index 4 would put piece
                    // 4 into slot 1.
                    readKeys[j] = sReadKeys_[i];
                }


                for (int i = 0; i < iLen; i++)
                {
                    // Appending in slot order yields the complete key for the Prepare-style calls.
                    appendSecureString(ref sReadKey, readKeys[i]);    
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Must run after setLicenseLib and before setReadKey or any verification call. The library
        /// CRC is checked first, so the COM object is not created for a file with a different
        /// checksum; the component is then set to network and tamper protection, German language
        /// and system-date checks. Every exception, COM or otherwise, becomes false.
        /// </summary>
        public bool initialize()
        {
            try
            {
                if (checkLibCRC() == false)
                    return false;
                lp_ = new LicProtector.LicProtectorDLL312Class();
                // Set right after creation, so Dispose still quits the component if a later
                // configuration step throws.
                bInit_ = true;

                lp_.SecurityLevel = (int)LicProtector.LPSecurityLevelDLL312.lpsNetworkAndTamperProtection;
                lp_.SetLanguage(((int)LicProtector.LPLanguageDLL312.lngGerman).ToString());
                lp_.CheckSysdateChanged = true;

                // Created here rather than in the constructor, so read-key pieces can only be
                // added after initialize.
                sReadKeys_ = new System.Collections.Generic.List<System.Security.SecureString>();     
            }

            catch (System.Runtime.InteropServices.COMException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends the given pieces to the ones already stored, so a second call raises the count
        /// above the expected length and checkReadKey then returns false.
        /// </summary>
        public void setReadKey(System.Collections.Generic.List<System.Security.SecureString> readKeys)
        {
            for (int i = 0; i < readKeys.Count; i++)
            {
                sReadKeys_.Add(readKeys[i]);
            }
        }

        /// <summary>
        /// Only stores the path; the Prepare-style calls read it later.
        /// </summary>
        public void setLicenseFile(string sFileName)
        {
            sLicenseFile_ = sFileName;
        }

        public void setLicenseLib(string sLicenseLib)
        {
            sLicenseLib_ = sLicenseLib;
        }

        /// <summary>
        /// Configures the library's registration screens from moduleInfo and this class's fax,
        /// phone and message constants, rebuilds the read key, and lets PrepareAndCheck load
        /// sLicenseFile_ and check sModuleID in one call. Returns true only when the status is
        /// lpsSuccess and the returned state passes checkTagValue.
        /// </summary>
        public bool verifyLicenseWithActivation(String sModuleID, ModuleInfo moduleInfo, bool bFullVersionTimeLimited)
        {
            lp_.SetRegisterSettings("", false, true, moduleInfo.sManufacturer_, moduleInfo.sModuleName_,
                            false, true, moduleInfo.sActivationRequestEmail_, "", false,
                            CS_FaxNum, false, CS_PhoneNum, CS_ActivationMsg,
                            (int)LicProtector.LPLanguageDLL312.lngEnglish, moduleInfo.sModuleBuyURL_,
                            moduleInfo.sModuleOnlineHelpURL_, "",
                            (int)LicProtector.LPDistributionDLL312.diWinRetail, (int)LicProtector.LPActivationDLL312.atDays, moduleInfo.sSupportEmail_, bFullVersionTimeLimited);

            System.Security.SecureString sReadKey = new System.Security.SecureString();
            checkReadKey(ref sReadKey);
            IntPtr ptrHGlobal = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(sReadKey);
            String sBSTRKey = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrHGlobal);

            String sState = "";
            LicProtector.LPStatusDLL312 uiRes = lp_.PrepareAndCheck(sLicenseFile_, sBSTRKey, sModuleID, "", true, false, ref sState);

            if (uiRes == LicProtector.LPStatusDLL312.lpsSuccess)
            {
                if (checkTagValue(sState))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Two-step check without registration setup: PrepareAdvanced loads the license file with
        /// the rebuilt read key, then ValidateEx checks the module. The state tag is tested before
        /// the status, so a wrong tag fails even on success; lpsNetworkSocketAck is accepted as
        /// well as lpsSuccess.
        /// </summary>
        public bool verifyLicense(String sModuleID)
        {
            System.Security.SecureString sReadKey = new System.Security.SecureString();
            checkReadKey(ref sReadKey);
            IntPtr ptrHGlobal = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(sReadKey);
            String sBSTRKey = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrHGlobal);


            // Step 1
            LicProtector.LPStatusDLL312 uiRes = lp_.PrepareAdvanced(sLicenseFile_, sBSTRKey);
            if (uiRes != LicProtector.LPStatusDLL312.lpsSuccess)
                return false;

            // Step 2
            // Validate License
            String sState = "";
            uiRes = lp_.ValidateEx(sModuleID, "", false, ref sState);
            if (checkTagValue(sState) == false)
                return false;

            if (uiRes == LicProtector.LPStatusDLL312.lpsSuccess || uiRes == LicProtector.LPStatusDLL312.lpsNetworkSocketAck)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the viewer's Exit and Print buttons to 0 before showing the library's license
        /// viewer; the method returns true whatever happens in the viewer.
        /// </summary>
        public bool showLicenseViewer()
        {
            lp_.SetLicViewerButton((int)LicProtector.LPLicViewerOperation.lvoExit, 0);
            lp_.SetLicViewerButton((int)LicProtector.LPLicViewerOperation.lvoPrint, 0);

            lp_.ShowLicViewer();

            return true;
        }

        public bool verifyDesignerLicense()
        {
            System.Security.SecureString sReadKey = new System.Security.SecureString();
            sReadKey.AppendChar('P');
            sReadKey.AppendChar('S');
            sReadKey.AppendChar('M');
            sReadKey.AppendChar('0');
            sReadKey.AppendChar('0');
            sReadKey.AppendChar('2');
            sReadKey.MakeReadOnly();
            System.Runtime.InteropServices.Marshal.SecureStringToBSTR(sReadKey);
            return true;
        }


        /// <summary>
        /// Repairs a license after a system-date change. A Prepare result of 0 means there is
        /// nothing to repair. SystemDateChangedCode leads to a forced load and a CheckModule call,
        /// then either a server-time message (false) or a reset-key wizard whose key is validated
        /// and applied. Any other Prepare result returns false.
        /// </summary>
        private bool checkSystemDateChanged(String sModuleID)
        {
            System.Security.SecureString sReadKey = new System.Security.SecureString();
            checkReadKey(ref sReadKey);
            IntPtr ptrHGlobal = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(sReadKey);
            String sBSTRKey = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrHGlobal);

            int iResult = (int)lp_.Prepare(sLicenseFile_, sBSTRKey);
            if (iResult == 0)
            {
                return true;
            }

            if (iResult == SystemDateChangedCode)
            {
                string sReserver = "abcde";
                // PrepareForce loads the file despite the date problem so that CheckModule and
                // ApplyActivationKey can work on it; a failing status is kept in
                // iLicenseCheckRes_.
                LicProtector.LPStatusDLL312 uiRes = lp_.PrepareForce(sLicenseFile_, sBSTRKey);
                if (uiRes != LicProtector.LPStatusDLL312.lpsSuccess)
                {
                    iLicenseCheckRes_ = (int)uiRes;
                    return false;
                }

                int iResult1 = (int)lp_.CheckModule("", sModuleID, sReserver, true, false, "", "", false);
                if (iResult1 == TimeDifferentFromServerCode)
                {

                    string sTitle;
                    secureString_.decryptString("a1522adefc31dc6d2cff0a2cada6f05517b60f1b4e53212c", out sTitle);
                    string sShowMessage;
                    secureString_.decryptString(ResetSystemDateMessage, out sShowMessage);
                    // The empty loop redisplays the message box until it reports OK.
                    do
                    {
                        
                    } while (System.Windows.Forms.MessageBox.Show(sShowMessage, sTitle, 
                                System.Windows.Forms.MessageBoxButtons.OK)
                                != System.Windows.Forms.DialogResult.OK);

                    return false;
                }

                // The wizard opens directly on the reset-key page, marked for a changed system
                // date; the entered key is read after the modal dialog closes.
                LicensingDialog licensingDialog = new LicensingDialog();
                licensingDialog.setResetKeyType((int)licensingConstants.ResetKeyType.SystemDateChanged);
                licensingDialog.setPage((int)licensingConstants.WizardSteps.EnteringResetKey);
                licensingDialog.ShowDialog();
                String resetKey = licensingDialog.getResetKey();

                // An invalid key is reported and rejected before ApplyActivationKey is tried.
                if (!lp_.IsKeyValid(resetKey))
                {
                    string sTitle;
                    secureString_.decryptString("a1522adefc31dc6d2cff0a2cada6f05517b60f1b4e53212c", out sTitle);
                    string sShowMessage;
                    secureString_.decryptString(InvalidResetKeyMessage, out sShowMessage);
                    do
                    {
                        
                    } while (System.Windows.Forms.MessageBox.Show(sShowMessage, sTitle,
                                System.Windows.Forms.MessageBoxButtons.OK)
                                != System.Windows.Forms.DialogResult.OK);

                    return false;
                }

                
                // Only lpsSuccess from applying the reset key counts as a repair.
                LicProtector.LPStatusDLL312 uiResult = lp_.ApplyActivationKey(resetKey);

                if (uiResult == LicProtector.LPStatusDLL312.lpsSuccess)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the library reports no tampering. Otherwise it shows the reset-key
        /// wizard, force-loads the license file, checks the key with IsKeyValid and applies it.
        /// After success it stops concurrent usage for the fixed module id and removes the local
        /// run number. Any failing step returns false, and a PrepareForce failure is stored in
        /// iLicenseCheckRes_.
        /// </summary>
        private bool checkLicenseFileTampered()
        {
            if (lp_.LicenceTampered)
            {
                LicensingDialog licensingDialog = new LicensingDialog();
                licensingDialog.setResetKeyType((int)licensingConstants.ResetKeyType.LicenseFileChanged);
                licensingDialog.setPage((int)licensingConstants.WizardSteps.EnteringResetKey);
                licensingDialog.ShowDialog();
                String resetKey = licensingDialog.getResetKey();

                System.Security.SecureString sReadKey = new System.Security.SecureString();
                checkReadKey(ref sReadKey);
                IntPtr ptrHGlobal = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(sReadKey);
                String sBSTRKey = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrHGlobal);
                // The file is loaded only after the dialog closes, ahead of key validation and
                // application.
                int iResult = (int)lp_.PrepareForce(sLicenseFile_, sBSTRKey);
                if (iResult != (int)LicProtector.LPStatusDLL312.lpsSuccess)
                {
                    iLicenseCheckRes_ = (int)iResult;
                    return false;
                }

                if (!lp_.IsKeyValid(resetKey))
                {
                    string sTitle;
                    secureString_.decryptString("a1522adefc31dc6d2cff0a2cada6f05517b60f1b4e53212c", out sTitle);                    
                    string sShowMessage;
                    secureString_.decryptString(InvalidResetKeyMessage, out sShowMessage);
                    do
                    {
                        
                    } while (System.Windows.Forms.MessageBox.Show(sShowMessage, sTitle,
                                System.Windows.Forms.MessageBoxButtons.OK)
                                != System.Windows.Forms.DialogResult.OK);

                    return false;
                }

                int iRes = (int)lp_.ApplyActivationKey(resetKey);
                if (iRes == (int)LicProtector.LPStatusDLL312.lpsSuccess)
                {
                    lp_.StopConcurrentUsage("PSM002", "", true);
                    lp_.RemoveLocalRunNo();
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Classifies a serial by the key days the library reports: -1 means the serial was not
        /// recognised and leaves licenseType unchanged, 0 means perpetual, and any other value, for
        /// example 365, means subscription.
        /// </summary>
        private bool analyzeLicenseType(String sSerialNumber, ref LicenseType licenseType)
        {
            int validDays = -1;

            validDays = lp_.GetKeyDays(sSerialNumber);
            if (-1 == validDays)
                return false;

            if (0 == validDays)
            {
                licenseType = LicenseType.PerpertualLicense;
            }
            else
            {
                licenseType = LicenseType.SubscriptionLicense;
            }

            return true;
        }
        /// <summary>
        /// Applies the serial as an activation key, then stores the full name and e-mail under the
        /// module and the organization under the empty module id. Failures set 502 for the key, or
        /// 503 if any SetVal returns nonzero; the thrown exception only jumps to the catch that
        /// returns false.
        /// </summary>
        private bool applyLicense(String sModuleID, LicenseeInfo licensee)
        {
            bool bRet = true;
            try
            {
                

                int iRes = (int)lp_.ApplyActivationKey(licensee.sSerialNumber_);
                if (iRes != (int)LicProtector.LPStatusDLL312.lpsSuccess)
                {
                    iLicenseCheckRes_ = 502;
                    throw new System.Exception();
                }

                // First and last name are joined by one space; getLicenseInformation later reads
                // RNM back into sFirstName_ alone and leaves the last name empty.
                String sFullName = licensee.sFirstName_ + " " + licensee.sLastName_;

                int iRes1 = (int)lp_.SetVal(sModuleID, "RNM", sFullName);
                int iRes2 = (int)lp_.SetVal("", "CST", licensee.sOrganization_);
                int iRes3 = (int)lp_.SetVal(sModuleID, "REM", licensee.sEmail_);
                if (iRes1 != 0 || iRes2 != 0 || iRes3 != 0) 
                {
                    iLicenseCheckRes_ = 503;
                    throw new System.Exception();
                }
            }
            catch (System.Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Runs online activation after applyLicense. It returns true at once when GetWebActivation
        /// returns 2. Otherwise it writes the SAC days value, registers the serial, sends customer
        /// data and performs the web registration, updating licenseDialog_ along the way. Each
        /// failure stores its code (501, 504, 509, 505 or 506) and returns false through the catch.
        /// </summary>
        private bool activateOnline(String sModuleID, String sSerialNumber, LicenseeInfo licensee)
        {
            bool bRet = true;
            try
            {
                    int iCanWebActivate = lp_.GetWebActivation(sModuleID);
                    if (iCanWebActivate == 2)
                    {
                        return true;
                    }
                    LicenseType licenseType = LicenseType.NoLicense;
                    if (false == analyzeLicenseType(sSerialNumber, ref licenseType))
                    {
                        iLicenseCheckRes_ = 501;
                        throw new System.Exception();
                    }

                    // Subscription serials get 10 and perpetual serials get 2 as the SAC value;
                    // for example a serial with 0 key days is perpetual, so "2" is written.
                    int iSubscriptionDays = 10;
                    if (licenseType == LicenseType.PerpertualLicense)
                    {
                        iSubscriptionDays = 2;
                    }

                    String sSubscriptionDays = iSubscriptionDays.ToString();

                    int iRes = (int)lp_.SetVal(sModuleID, "SAC", sSubscriptionDays);
                    if (iRes != 0)
                    {
                        iLicenseCheckRes_ = 504;
                        throw new System.Exception();
                    }

                    lp_.SetRegisterSerialNo(sSerialNumber, true);
                    
                    // licenseDialog_ must already exist here; it is created by the methods that
                    // open the wizard.
                    licenseDialog_.slotUpdateAnimation();

                    int iSendCustomerResult;
                    iSendCustomerResult = (int)lp_.SendCustomerinfo("", sSerialNumber, "",
                        licensee.sOrganization_, licensee.sFirstName_, licensee.sLastName_,
                        "", "", "", "", "", "", "", "", "", "", "", licensee.sEmail_, "", "", false, false, false, false, "", "", 0);

                    // A nonzero send result is shown on the completed page with its message before
                    // the method fails with 509, so WebRegisterExt is not attempted.
                    if (iSendCustomerResult != 0)
                    {
                        iWebActivationRes_ = iSendCustomerResult;
                        licenseDialog_.setErrorInformation(iSendCustomerResult, getErrorMessage(iWebActivationRes_));
                        licenseDialog_.slotShowCompletedDialog();
                        iLicenseCheckRes_ = 509;
                        throw new System.Exception();
                    }

                    iWebActivationRes_ = (int)lp_.WebRegisterExt("", sModuleID, sSerialNumber, licensee.sEmail_, false, "YOUR_WEB_USER", "YOUR_WEB_PASSWORD", true);
                    // The completed page is shown for every web registration result, success
                    // included; only afterwards is a nonzero result turned into 505 for a network
                    // activation failure or 506 for any other code.
                    licenseDialog_.setErrorInformation(iWebActivationRes_, getErrorMessage(iWebActivationRes_));
                    licenseDialog_.slotShowCompletedDialog();
                    if (iWebActivationRes_ != 0)
                    {
                        if (iWebActivationRes_ == (int)LicProtector.LPStatusDLL312.lpsNetworkActivationFailed)
                        {
                            iLicenseCheckRes_ = 505;
                            throw new System.Exception();
                        }
                        else
                        {
                            iLicenseCheckRes_ = 506;
                            throw new System.Exception();
                        }
                   }
            }
            catch (System.Exception )
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Maps an activation result to display text: success and network activation failure each
        /// have their own decrypted message. Any other code gets two decrypted parts around a
        /// number, for example first part + "3" + ".\n" + second part. The number is
        /// iWebActivationRes_, which both callers set to the passed code just before calling.
        /// </summary>
        private string getErrorMessage(int errorCode)
        {
            String errorMsg = String.Empty;
            switch (errorCode)
            {
                // We get the web activation success code
                case (int)LicProtector.LPStatusDLL312.lpsSuccess:
                    secureString_.decryptString(SuccessfulMessage, out errorMsg);
                    break;

                // Connection failed
                case (int)LicProtector.LPStatusDLL312.lpsNetworkActivationFailed:
                    secureString_.decryptString(ConnectionFailedMessage, out errorMsg);
                    break;

                // Another error code
                default:
                {
                    String sMessage, S2Message;
                    secureString_.decryptString(DefaultErrorMessage, out sMessage);
                    secureString_.decryptString(DefaultError2Message, out S2Message);
                            
                    errorMsg = sMessage;
                    errorMsg = errorMsg + iWebActivationRes_.ToString() + ".\n";
                    errorMsg += S2Message;
                    break;
                }
            }

            return errorMsg;
        }

        /// <summary>
        /// Reads the current license data and, only if that succeeds, opens the wizard on its
        /// default page with the licensee shown and all four dialog events wired to this object's
        /// handlers; sModuleID_ and licenseDialog_ are replaced for those handlers.
        /// </summary>
        public void showLicenseInformation(String sModuleID)
        {
            LicenseeInfo licensee = new LicenseeInfo();
            if (getLicenseInformation(sModuleID, ref licensee))
            {
                sModuleID_ = sModuleID;
                licenseDialog_ = new LicensingDialog();
                licenseDialog_.signalOnlineActivation += new OnlineActivationEventHandler(licenseDialog_signalOnlineActivation);
                licenseDialog_.signalActivateLicense += new ActivateLicenseEventHandler(licenseDialog_signalActivateLicense);
                licenseDialog_.signalSettingProxy += new SettingProxyEventHandler(licenseDialog_signalSettingProxy);
                licenseDialog_.signalShowProxySetting += new ShowProxySettingEventHandler(licenseDialog_signalShowProxySetting);

                licenseDialog_.setLicenseeInfo(licensee);
                licenseDialog_.ShowDialog();
            }
        }
        
        /// <summary>
        /// Main startup check. The system date must be consistent (507 otherwise), the file is
        /// force-loaded (its status is kept on failure), and the license is read into licensee_.
        /// Perpetual and subscription licenses pass without any UI; any other type opens the
        /// wizard, and cancelling it makes the result false. A failed read, including an expired
        /// time license, also returns false.
        /// </summary>
        public bool verifyLicenseWithOnlineActivation(String sModuleID)
        {
            bool bRet = true;
            try
            {
                if (!checkSystemDateChanged(sModuleID))
                {
                    iLicenseCheckRes_ = 507;
                    throw new System.Exception();
                }

                System.Security.SecureString sReadKey = new System.Security.SecureString();
                checkReadKey(ref sReadKey);
                IntPtr ptrHGlobal = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(sReadKey);
                String sBSTRKey = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptrHGlobal);
                int iRes = (int)lp_.PrepareForce(sLicenseFile_, sBSTRKey);
                if (iRes != (int)LicProtector.LPStatusDLL312.lpsSuccess)
                {
                    iLicenseCheckRes_ = iRes;
                    throw new System.Exception();
                }

                licensee_ = new LicenseeInfo();
                if (!getLicenseInformation(sModuleID, ref licensee_))
                {
                    throw new System.Exception();
                }

                if (licensee_.licenseType_ != LicenseType.PerpertualLicense &&
                    licensee_.licenseType_ != LicenseType.SubscriptionLicense)
                {
                    sModuleID_ = sModuleID;
                    licenseDialog_ = new LicensingDialog();
                    licenseDialog_.signalOnlineActivation += new OnlineActivationEventHandler(licenseDialog_signalOnlineActivation);
                    licenseDialog_.signalActivateLicense += new ActivateLicenseEventHandler(licenseDialog_signalActivateLicense);
                    licenseDialog_.signalSettingProxy += new SettingProxyEventHandler(licenseDialog_signalSettingProxy);
                    licenseDialog_.signalShowProxySetting += new ShowProxySettingEventHandler(licenseDialog_signalShowProxySetting);

                    // Missing or expired licenses start on the expired-evaluation page; a demo
                    // with days left starts on Welcome and shows those days.
                    if (licensee_.licenseType_ == LicenseType.NoLicense ||
                        licensee_.licenseType_ == LicenseType.ExpiredLicense)
                    {
                        licenseDialog_.setPage((int)licensingConstants.WizardSteps.ExpiredEvaluation);
                    }
                    else if (licensee_.licenseType_ == LicenseType.DemoVersion &&
                            licensee_.remainingDays_ > 0)
                    {
                        licenseDialog_.setRemainingDays(licensee_.remainingDays_);
                        licenseDialog_.setPage((int)licensingConstants.WizardSteps.Welcome);
                    }

                    licenseDialog_.ShowDialog();

                    // Only an explicit cancel in the wizard fails the check.
                    if (licenseDialog_.isCancel_)
                    {
                        bRet = false;
                    }
                }
            }

            catch (System.Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Validates the module and fills licensee according to the status. The state tag must
        /// match first (500); remaining days and expiry date are then copied, the type starts as
        /// NoLicense and is refined per status, and for lpsSuccess the serial, name, e-mail and
        /// organization are read back. Unknown statuses store the status in iLicenseCheckRes_ and
        /// return false; fields set before a failure keep their values.
        /// </summary>
        public bool getLicenseInformation(String sModuleID, ref LicenseeInfo licensee)
        {
            bool bRet = true;
            try
            {
                string state = string.Empty;
                int iResult = (int)lp_.ValidateEx(sModuleID, "", false, ref state);
                if (checkTagValue(state) == false)
                {
                    iLicenseCheckRes_ = 500;
                    throw new System.Exception();
                }

                licensee.remainingDays_ = lp_.RemainingDays(sModuleID);
                licensee.expiredOnDate_ = lp_.ExpiredOn(sModuleID);

                licensee.licenseType_ = LicenseType.NoLicense;
                switch (iResult)
                {
                    // An expired trial or activation becomes ExpiredLicense only with 0 remaining
                    // days; for example 3 days left keeps NoLicense.
                    case (int)LicProtector.LPStatusDLL312.lpsTrialExpired:
                    case (int)LicProtector.LPStatusDLL312.lpsActExpired:
                        if (licensee.remainingDays_ == 0)
                        {
                            licensee.licenseType_ = LicenseType.ExpiredLicense;
                        }
                        break;
                    // An expired time license is classified the same way but makes the method
                    // return false.
                    case (int)LicProtector.LPStatusDLL312.lpsTimeExpired:
                        bRet = false;
                        if (licensee.remainingDays_ == 0)
                        {
                            licensee.licenseType_ = LicenseType.ExpiredLicense;
                        }
                        break;
                    // A time-limited trial with days left is a demo, for example 5 days gives
                    // DemoVersion, while 0 days gives ExpiredLicense.
                    case (int)LicProtector.LPStatusDLL312.lpsTrialTimeLtd:
                        if (licensee.remainingDays_ > 0)
                        {
                            licensee.licenseType_ = LicenseType.DemoVersion;
                        }
                        else
                        {
                            licensee.licenseType_ = LicenseType.ExpiredLicense;
                        }
                        break;
                    case (int)LicProtector.LPStatusDLL312.lpsSuccess:
                        licensee.sSerialNumber_ = lp_.GetSerial(sModuleID);

                        // Key days decide between perpetual and subscription; an unrecognised
                        // serial fails with 501.
                        if (false == analyzeLicenseType(licensee.sSerialNumber_, ref licensee.licenseType_))
                        {
                            iLicenseCheckRes_ = 501;
                            throw new System.Exception();
                        }

                        // The full name that applyLicense stored under RNM comes back in
                        // sFirstName_.
                        licensee.sFirstName_ = lp_.GetVal(sModuleID, "RNM");
                        licensee.sLastName_ = "";
                        licensee.sEmail_ = lp_.GetVal(sModuleID, "REM");
                        licensee.sOrganization_ = lp_.GetVal("", "CST");
                        break;
                    default:
                        iLicenseCheckRes_ = iResult;
                        throw new System.Exception();
                }


            }

            catch (System.Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Copies the wizard's input into licensee_ and applies the serial. Success advances to the
        /// online-activation page. A 502 failure (rejected serial) shows the invalid-serial
        /// message, while other failures show nothing here and leave their code in
        /// iLicenseCheckRes_.
        /// </summary>
        private void licenseDialog_signalOnlineActivation(object sender, LicensingEventArgs e)
        {
            licensee_.sOrganization_ = licenseDialog_.getOrganization();
            licensee_.sFirstName_ = licenseDialog_.getFirstName();
            licensee_.sLastName_ = licenseDialog_.getLastName();
            licensee_.sEmail_ = licenseDialog_.getEmailAddress();
            licensee_.sSerialNumber_ = licenseDialog_.getSerialNumber();
            
            bool bRet = applyLicense(sModuleID_, licensee_);
            if (bRet)
            {
                licenseDialog_.slotShowOnlineActivationDialog();
            }
            else
            {
                if (iLicenseCheckRes_ == 502)
                {
                    string sTitle;
                    string sShowMessage;
                    secureString_.decryptString(InvalidSerialNumber, out sShowMessage);
                    secureString_.decryptString("a1522adefc31dc6d2cff0a2cada6f05517b60f1b4e53212c", out sTitle);
                    System.Windows.Forms.MessageBox.Show(sShowMessage, sTitle);

                }
            }
        }

        /// <summary>
        /// Runs online activation with the serial stored by the previous handler; the outcome
        /// reaches the user through licenseDialog_, not through this handler.
        /// </summary>
        private void licenseDialog_signalActivateLicense(object sender, LicensingEventArgs e)
        {
            activateOnline(sModuleID_, licensee_.sSerialNumber_, licensee_);
        }

        /// <summary>
        /// Applies the proxy choice carried in e.Type. System setting turns on both proxy flags, no
        /// proxy clears only UseLocalProxy, and configured proxy takes the server and port from the
        /// event; unknown types change nothing.
        /// </summary>
        private void licenseDialog_signalSettingProxy(object sender, LicensingEventArgs e)
        {
            switch (e.Type)
            {
                case (int)licensingConstants.ProxySettingType.SystemSetting:
                    lp_.UseLocalProxy = true;
                    lp_.UseLocalIEProxy = true;
                    break;
                case (int)licensingConstants.ProxySettingType.NotUseProxy:
                    lp_.UseLocalProxy = false;
                    break;
                case (int)licensingConstants.ProxySettingType.UseConfiguredProxy:
                    lp_.UseLocalProxy = true;
                    lp_.UseLocalIEProxy = false;
                    lp_.LocalProxyServer = e.Server;
                    lp_.LocalProxyPort = e.Port;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the proxy flags back into a ProxySettingType for the dialog, the inverse of the
        /// handler above. bUseIEProxy holds UseLocalProxy: when it is off the type is NotUseProxy,
        /// otherwise UseLocalIEProxy picks SystemSetting or UseConfiguredProxy. Server and port are
        /// sent only for a configured proxy; in the other cases they are empty strings.
        /// </summary>
        private void licenseDialog_signalShowProxySetting(object sender, LicensingEventArgs e)
        {
            int iProxyType;
            bool bUseIEProxy = lp_.UseLocalProxy;
            bool bNetWorkUseDefaultProxy = lp_.UseLocalIEProxy;
            if (!bUseIEProxy)
            {
                iProxyType = (int)licensingConstants.ProxySettingType.NotUseProxy;
            }
            else
            {
                if (bNetWorkUseDefaultProxy)
                {
                    iProxyType = (int)licensingConstants.ProxySettingType.SystemSetting;
                }
                else
                {
                    iProxyType = (int)licensingConstants.ProxySettingType.UseConfiguredProxy;
                }
            }

            String sServer = "";
            String sPort = "";
            if (iProxyType == (int)licensingConstants.ProxySettingType.UseConfiguredProxy)
            {
                sServer = lp_.LocalProxyServer;
                sPort = ((int)lp_.LocalProxyPort).ToString();
            }

            licenseDialog_.showProxySetting(iProxyType, sServer, sPort);
        }
    }

}
