/*
 * Registers this assembly for COM interop with its code base, which runs the handler classes' COM
 * registration functions, and undoes that on uninstall. Install traces and rethrows any failure.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	#region Public Methods

	[RunInstaller(true)]
	public class ComInstaller : Installer
	{
		#region Installer

		public override void Install(IDictionary stateSaver)
		{
			try
			{
				base.Install(stateSaver);

				RegistrationServices regsrv = new RegistrationServices();
				if ( !regsrv.RegisterAssembly( GetType().Assembly, AssemblyRegistrationFlags.SetCodeBase ) )
					throw new InstallException( "Failed to register for COM interop." );
			}
			catch( Exception ex )
			{
				Trace.WriteLine("· " + ex.Message);
				throw;
			}
		}

		public override void Uninstall(IDictionary savedState)
		{
			try
			{
				base.Uninstall(savedState);

				RegistrationServices regsrv = new RegistrationServices();
				regsrv.UnregisterAssembly( GetType().Assembly );
			}
			catch( Exception ex )
			{
				// Failures here are only traced, so uninstall carries on even when unregistration
				// throws.
				Trace.WriteLine("· " + ex.Message);
			}
		}

		#endregion
	}

	#endregion
}
