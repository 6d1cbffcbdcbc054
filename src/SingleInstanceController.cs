using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows.Forms;
using System.Security;
using callarel;
using Microsoft.Win32;

namespace ValnoNo
{
    /// <summary>
    /// This class controls the Single Instance Application and wires up the 
    /// StartupNextInstance handler as well as creates the Main Form of the 
    /// application.
    /// </summary>
    public class SingleInstanceController : WindowsFormsApplicationBase
    {
        LicenseCSharp psLicense_;
        bool bLicenseObjCreated;

        private static readonly string[] ReadKeyParts = new string[]
        {
            "<READ_KEY_PART_01>",
            "<READ_KEY_PART_02>",
            "<READ_KEY_PART_03>",
            "<READ_KEY_PART_04>",
            "<READ_KEY_PART_05>",
            "<READ_KEY_PART_06>",
            "<READ_KEY_PART_07>",
            "<READ_KEY_PART_08>",
            "<READ_KEY_PART_09>",
            "<READ_KEY_PART_10>",
            "<READ_KEY_PART_11>",
            "<READ_KEY_PART_12>",
            "<READ_KEY_PART_13>",
            "<READ_KEY_PART_14>",
            "<READ_KEY_PART_15>",
            "<READ_KEY_PART_16>",
            "<READ_KEY_PART_17>",
            "<READ_KEY_PART_18>",
            "<READ_KEY_PART_19>",
            "<READ_KEY_PART_20>"
        };

        public LicenseCSharp psLicense()
        { return psLicense_; }
        public bool licenseObjCreated()
        { return bLicenseObjCreated; }

        public SingleInstanceController()
        {
            try
            {
                // Later launches do not open a second window; their arguments arrive through
                // StartupNextInstance instead.
                this.IsSingleInstance = true;
                this.StartupNextInstance += new StartupNextInstanceEventHandler(this_StartupNextInstance);

                // Stays false unless every step below succeeds, so callers can use
                // licenseObjCreated() to tell whether psLicense() is usable.
                bLicenseObjCreated = false;
                psLicense_ = new LicenseCSharp();

                // Both the library path and the file path come from HKEY_LOCAL_MACHINE; a missing
                // key or an empty value ends setup.
                string lPath="";
                RegistryKey rk = Registry.LocalMachine;
                RegistryKey sk1 = rk.OpenSubKey("Software\\Sylerex");
                if(sk1==null)
                    throw new InvalidOperationException("Cannot find license lib file.");
                lPath=(String)sk1.GetValue("LicenseLibPath");
                if(lPath=="")
                    throw new InvalidOperationException("Cannot find license lib file.");
                RegistryKey sk2 = rk.OpenSubKey("Software\\Sylerex\\ValnoNo");
                if (sk2 == null)
                    throw new InvalidOperationException("Cannot find license lib file.");
                // The library must be set before initialize(), and initialize() must succeed
                // before the read key and licence file are given.
                psLicense_.setLicenseLib(lPath);
                bool bRet = psLicense_.initialize();
                if(!bRet)
                    throw new InvalidOperationException("License object cannot be created.");  

                // Each key part becomes its own read-only SecureString, kept in the same order as
                // ReadKeyParts.
                List<SecureString> ss = new List<SecureString>();
                foreach (string part in ReadKeyParts)
                {
                    SecureString keyPart = new SecureString();
                    foreach (char c in part)
                    {
                        keyPart.AppendChar(c);
                    }
                    keyPart.MakeReadOnly();
                    ss.Add(keyPart);
                }

                psLicense_.setReadKey(ss);
                string lFile = "";                
                lFile=(String)sk2.GetValue("LicenseFilePath");
                if(lFile=="")
                    throw new InvalidOperationException("Cannot find license file.");  
                psLicense_.setLicenseFile(lFile);

                bLicenseObjCreated = true;
            }
            catch (Exception)
            {
               // Any failure is only reported here; construction still completes, and the
               // application starts with bLicenseObjCreated left false.
               MessageBox.Show("Installation is not complete! Please contact your application provider.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Raised when the user attempts to run a second instance of this application.
        /// </summary>
        /// <remarks>Handling this event allows us to handle actual Command line
        /// arguments as well as setting the initial state of the MainForm when this
        /// application is already running.</remarks>
        private void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            DesignerForm fd = this.MainForm as DesignerForm;  
            // A command line of exactly one entry opens that entry as a file; any other
            // count only repaints the existing window.
            if (e.CommandLine.Count == 1)
            {
                fd.LoadFile(e.CommandLine[0]);
            }
            else
            {
                fd.Refresh();
            }
        }
        /// <summary>
        /// Overridding this method gives us the change to intialize the MainFormt object of
        /// our WindowsFormsApplicationBase class.
        /// </summary>        
        /// <remarks>By running the MainForm with a reference to the current environment, 
        /// command,line args, as well as pass the first command line argument to the MainForm,
        /// the First Instance of this application will behave exactly as if it was
        /// just a non-single instance application.</remarks>
        protected override void OnCreateMainForm()
        {
            string[] commandLineArgs = Environment.GetCommandLineArgs();

            string s = "";
            // GetCommandLineArgs puts the program path at index 0, so a length of 2 means one file
            // argument; otherwise the form gets an empty path.
            if (commandLineArgs.Length == 2)
            {
                s = commandLineArgs[1];            
            }
            this.MainForm = new DesignerForm(s);
            DesignerForm fd = this.MainForm as DesignerForm;
            // The licence object is handed over even when its setup failed, so the form receives
            // it whether or not it is ready.
            fd.psLicense_ = psLicense_;

        }
    }
}
