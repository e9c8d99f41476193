using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using Microsoft.Win32;

namespace SecurityDevice
{
	/// <summary>
	/// Installation program that registers the smart card in the HKLM Registry Keys
	/// and runs the GemPlus driver setup.
	/// </summary>
	[RunInstaller(true)]
	public class GemPlusInstaller : System.Configuration.Install.Installer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GemPlusInstaller()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		/// <summary>
		/// Override the Install method to catch the argument indicating the path to the GemPlus
		/// driver setup exe.
		/// </summary>
		/// <param name="stateSaver"></param>
		public override void Install(IDictionary stateSaver) {
			// The base installer runs before the registry and driver steps, so any
			// InstallException thrown below fails the install after the base step.
			base.Install (stateSaver);

			RegistryKey scDevice;
			try {
				// The key is opened writable so values can be replaced; when it is absent it is
				// created instead, and SetValue overwrites any earlier ATR and ATRMask.
				scDevice = Registry.LocalMachine.OpenSubKey ("SOFTWARE\\Microsoft\\Cryptography\\Calais\\SmartCards\\SSK Device",true);
				if (scDevice==null) {
					scDevice = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Cryptography\\Calais\\SmartCards\\SSK Device");
				}
				if (scDevice!=null) {
					// ATR and ATRMask are both 13 bytes, one mask byte per ATR byte; every mask
					// byte is 0xff, so each ATR byte must match exactly.
					scDevice.SetValue ("ATR", new byte[13] { 0x3b, 0xd7, 0x13, 0x00, 0x40, 0x3a, 0x73, 0x73, 0x6b, 0x63, 0x61, 0x72, 0x64 });
					scDevice.SetValue ("ATRMask", new byte[13] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff,0xff,0xff});
				}
				else {
					throw new InstallException ("Permission required to add items to the registry!");
				}
				if (scDevice!=null) {
					scDevice.Close();
				}
			} catch (System.Security.SecurityException) {
				// A SecurityException from opening or creating the key is reported with the same
				// message as a key that could not be obtained.
				throw new InstallException ("Permission required to add items to the registry!");
			}

			// path must end with a separator because the subfolder is appended directly:
			// "C:\\Drivers\\" gives "C:\\Drivers\\GemPlus\\setup.exe".
			string path = Context.Parameters["path"];

			if ((path==null)||(path.Length==0)) {
				throw new InstallException ("GemPlus driver directory not specified!");
			}
			else {
				// Build the path string that MUST exist.  It should have the following form,
				// exactly:  path+
				//				"GemPlus\\setup.exe"

				path += "GemPlus\\";
				ProcessStartInfo gemplusSetup = new ProcessStartInfo (path+"setup.exe","/silent");
				gemplusSetup.WindowStyle = ProcessWindowStyle.Hidden;
				try {
					// The setup runs hidden with /silent and is not waited on; the five-second
					// pause is the only time it gets before Install returns.
					Process.Start (gemplusSetup);
					System.Threading.Thread.Sleep (5000);
				} catch (SystemException) {
					throw new InstallException ("GemPlus driver installation failed.");
				}

			}

		}
	}
}
