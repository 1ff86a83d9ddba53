using System;
using System.Windows.Forms;

namespace OblaLio.Api.V13.Internal
{
	/// <summary>
	/// Derives from MarshalByRefObject, so another app domain gets a proxy while the control stays
	/// in the domain that made it.
	/// </summary>
	public class ControlCaddy : MarshalByRefObject
	{
		private readonly Control control;
		
		private ControlCaddy(Control control)
		{
			this.control = control;
		}
		
		public static ControlCaddy FromControl(Control control)
		{
			return control != null
				? new ControlCaddy(control)
				: null;
		}
		
		public Control OriginalControl
		{
			get
			{
				return control;
			}
		}
		
		public NativeHandle NativeHandle
		{
			get
			{
				return NativeHandle.FromControl(control);
			}
		}
	}
}
