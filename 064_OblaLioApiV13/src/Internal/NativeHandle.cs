using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Collections;
using OblaLio.Api.V13;
using OblaLio.Api.V13.Extensibility;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Internal;

namespace OblaLio.Api.V13.Internal
{
	/// <summary>
	/// Serializable, so it crosses a boundary by value. The add-in contract it carries is what
	/// carries the UI.
	/// </summary>
	[Serializable]
	public class NativeHandle
	{
		private NativeHandle(Control control)
		{
			// The size is taken before the control is reparented into the WPF host. ToControl
			// gives the new host this size.
			this.size = control.DisplayRectangle.Size;
			WindowsFormsHost host = new WindowsFormsHost
			{
				Child = control
			};
			this.contract = FrameworkElementAdapters.ViewToContractAdapter(host);
		}
		
		public static NativeHandle FromControl(Control control)
		{
			return control != null
				? new NativeHandle(control)
				: null;
		}
		
		public Control ToControl()
		{
			System.Windows.FrameworkElement element = FrameworkElementAdapters.ContractToViewAdapter(this.contract);
			return new ElementHost
			{
				Child = element,
				Size = this.size
			};
		}
		
		private readonly INativeHandleContract contract;
		
		private readonly Size size;
		
		public INativeHandleContract Contract
		{
			get
			{
				return contract;
			}
		}
	}
}
