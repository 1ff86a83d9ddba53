using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace OblaLio.Api.V23.Internal
{
	[Serializable]
	public class NativeHandle
	{
		private readonly INativeHandleContract contract;
		private readonly Size size;

		private NativeHandle(Control control)
		{
			size = control.DisplayRectangle.Size;
			WindowsFormsHost wrapper = new WindowsFormsHost {Child = control};
			wrapper.SetValue(AutomationProperties.AutomationIdProperty, control.Name + "Wrapper");
			wrapper.SetValue(AutomationProperties.NameProperty, control.Name + "Wrapper");
			contract = FrameworkElementAdapters.ViewToContractAdapter(wrapper);
		}

		public static NativeHandle FromControl(Control control)
		{
			return control != null ? new NativeHandle(control) : null;
		}

		public Control ToControl()
		{
			var element = FrameworkElementAdapters.ContractToViewAdapter(contract);
			return new ElementHost{Child = element, Size = size};
		}
	}
}
