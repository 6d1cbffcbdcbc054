using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading.Tasks;
using callarel;
using ValnoNo.common;
using Xunit;

namespace ValnoNo.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Includes Public so one helper reads both private fields and public ones such as
        /// isCancel_.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        private static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        [Fact]
        public void FileCrcIsTheCrc32OfTheFileBytes()
        {
            string path = Path.GetTempFileName();
            try
            {
                // "123456789" is the standard CRC-32 check input, and its CRC-32 is 0xCBF43926.
                File.WriteAllText(path, "123456789");
                uint crc = 0;
                Assert.True(new CCRC32().FileCRC(path, ref crc));
                Assert.Equal(0xCBF43926u, crc);

                File.Delete(path);
                // For a missing file FileCRC returns false and leaves the ref value alone;
                // starting at 7 shows nothing was written.
                uint missing = 7;
                Assert.False(new CCRC32().FileCRC(path, ref missing));
                Assert.Equal(7u, missing);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task StartCheckAnswersFalseOverTheRefusingLibrary()
        {
            string lib = Path.GetTempFileName();
            string licenseFile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(lib, "not the licensing library");
                LicenseCSharp license = new LicenseCSharp();
                // As SingleInstanceController: library, initialize, read key parts, licence file.
                license.setLicenseLib(lib);
                // The temporary file is plain text, so initialize returns false; the next lines
                // set by hand the fields a successful initialize would set.
                Assert.False(license.initialize());

                // No file passes the library's CRC check: put the stand-in in as initialize would.
                LicProtector.LicProtectorDLL312 lp = new LicProtector.LicProtectorDLL312Class();
                // These names must match LicenseCSharp's private fields. After a rename GetField
                // returns null and SetField throws NullReferenceException.
                SetField(license, "lp_", lp);
                SetField(license, "bInit_", true);
                SetField(license, "sReadKeys_", new List<SecureString>());

                List<SecureString> parts = new List<SecureString>();
                // Twenty placeholder read-key parts, numbered 01 to 20, each made read-only before
                // setReadKey receives the list.
                for (int i = 1; i <= 20; i++)
                {
                    SecureString part = new SecureString();
                    foreach (char c in "<READ_KEY_PART_" + i.ToString("00") + ">")
                        part.AppendChar(c);
                    part.MakeReadOnly();
                    parts.Add(part);
                }
                license.setReadKey(parts);
                license.setLicenseFile(licenseFile);

                // A licensing dialog or message box would block: run the check where it can't hang the test.
                Task<bool> check = Task.Run(() => license.verifyLicenseWithOnlineActivation("PSM002"));
                // WhenAny returns whichever task finishes first. If the 20-second delay wins, the
                // check is taken to have blocked and the test fails.
                Assert.Same(check, await Task.WhenAny(check, Task.Delay(20000)));
                Assert.False(await check);
                license.Dispose();
            }
            finally
            {
                File.Delete(lib);
                File.Delete(licenseFile);
            }
        }

        [Fact]
        public void WizardNextAndBackLeadToTheExpectedPages()
        {
            LicensingDialog dialog = new LicensingDialog();
            int signalledProxyType = 0;
            // The proxy page asks the host for the current setting; this handler answers "no
            // proxy", so OK has a value to send back.
            dialog.signalShowProxySetting += (s, e) =>
                dialog.showProxySetting((int)licensingConstants.ProxySettingType.NotUseProxy, "", "");
            dialog.signalSettingProxy += (s, e) => signalledProxyType = e.Type;
            try
            {
                dialog.setRemainingDays(14);
                dialog.setPage((int)licensingConstants.WizardSteps.Welcome);

                // Welcome, "activate" chosen: Next goes to the serial number page.
                Call(dialog, "butNext__Click", null, EventArgs.Empty);
                // Pages are compared as numbers: 3 serial number, 4 activation, 8 proxy, 6
                // failure, 5 success, 10 finished.
                Assert.Equal(3, (int)Field(dialog, "currentPage_"));

                // The host accepted the serial number: activation page.
                dialog.slotShowOnlineActivationDialog();
                Assert.Equal(4, (int)Field(dialog, "currentPage_"));

                // Proxy link, then OK on the proxy page: the shown setting goes to the host, back to activation.
                Call(Field(dialog, "activationProgressWidget_"), "lblProxySetting_LinkClicked", null, null);
                Assert.Equal(8, (int)Field(dialog, "currentPage_"));
                Call(dialog, "butOK__Click", null, EventArgs.Empty);
                Assert.Equal((int)licensingConstants.ProxySettingType.NotUseProxy, signalledProxyType);
                Assert.Equal(4, (int)Field(dialog, "currentPage_"));

                // Activation failed: failure page; Back returns to activation.
                dialog.setErrorInformation(6, "failed");
                dialog.slotShowCompletedDialog();
                Assert.Equal(6, (int)Field(dialog, "currentPage_"));
                Call(dialog, "butBack__Click", null, EventArgs.Empty);
                Assert.Equal(4, (int)Field(dialog, "currentPage_"));

                // Activation succeeded: success page; Next finishes the wizard without cancelling.
                dialog.setErrorInformation(0, "");
                dialog.slotShowCompletedDialog();
                Assert.Equal(5, (int)Field(dialog, "currentPage_"));
                Call(dialog, "butNext__Click", null, EventArgs.Empty);
                Assert.Equal(10, (int)Field(dialog, "currentPage_"));
                Assert.False(dialog.isCancel_);
            }
            finally
            {
                dialog.Dispose();
            }
        }
    }
}
