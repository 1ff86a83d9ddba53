using System;

namespace OblaLio.Api.V13.Extensibility
{
	/// <summary>
	/// Base class of an add-in of this API version. The program registers and looks up add-ins
	/// through AddInStatic.
	/// </summary>
	public abstract class AddIn : MarshalByRefObject
	{
		protected AddIn()
		{
		}

		public override object InitializeLifetimeService()
		{
			return null; // means never expire add-ins
		}
	}
}
