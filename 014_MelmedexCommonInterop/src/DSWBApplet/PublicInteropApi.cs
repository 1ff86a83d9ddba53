/*
 * Applies the same creation pattern to the applet's event-argument, progress-dialog, command,
 * command-context and import-argument classes. Each subclass of a COM class registers a private
 * callback with ExtensibleClassFactory from its static constructor, and that callback obtains the
 * unmanaged object from MiniCom.AnsCoCreateInstance for its own type. The runtime calls the
 * callback whenever an instance is constructed, so the empty public constructors rely on that
 * static registration having run first.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
	using System;
	using System.Runtime.InteropServices;
	using Ans.ComponentSystem.Interop;
	using Melmedex.Common.Interop.AnsCoreObjects;
	/// <summary>
	/// Interop object to hold the event data from the
	/// IDSApplet_Events.RemoteJobInformation event.
	/// </summary>
	[Guid("4c973ca6-b034-4e02-a85d-2b476678d1b0")]
	public class DSRemoteJobInformationEventArgs : _DSRemoteJobInformationEventArgsClass
	{
		#region Constructors

		static DSRemoteJobInformationEventArgs()
		{
			// ExtensibleClassFactory accepts this call only inside the static constructor. That
			// constructor runs before the first instance is built, so the callback is registered
			// before the runtime needs it.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The aggr pointer from the runtime is not passed on; MiniCom receives this class's
			// type and IntPtr.Zero.
			return MiniCom.AnsCoCreateInstance(typeof(DSRemoteJobInformationEventArgs),
				IntPtr.Zero);
		}

		public DSRemoteJobInformationEventArgs()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop object to hold the event data from the
	/// IDSApplet_Events.PhysicsTypeModified event.
	/// </summary>
	[Guid("7d1eaa83-6836-4509-8c1e-0c49443abe63")]
	public class DSPhysicsTypeModifiedEventArgs : _DSPhysicsTypeModifiedEventArgsClass
	{
		#region Constructors

		static DSPhysicsTypeModifiedEventArgs()
		{
			// Registration is per class. Constructing DSRemoteJobInformationEventArgs does not set
			// up this class's callback.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(DSPhysicsTypeModifiedEventArgs),
				IntPtr.Zero);
		}

		/// <summary>
		/// The body is empty because the base class's construction has already called the
		/// registered callback and obtained the unmanaged object.
		/// </summary>
		public DSPhysicsTypeModifiedEventArgs()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop object to hold the arguments for the
	/// IAnsProcessingStateHandler.OnProcessingStateChanged method.
	/// </summary>
	[Guid("a1eb6ef8-73b0-4347-9402-3eb2a139da6d")]
	public class AnsProcessingStateEventArgs : _AnsProcessingStateEventArgsClass
	{
		#region Constructors

		static AnsProcessingStateEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Called on every construction, so each AnsProcessingStateEventArgs gets its own call
			// to MiniCom.AnsCoCreateInstance.
			return MiniCom.AnsCoCreateInstance(typeof(AnsProcessingStateEventArgs),
				IntPtr.Zero);
		}

		public AnsProcessingStateEventArgs()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop object to hold the event data from the
	/// IDSApplet_Events.ImportExternalModel event.
	/// </summary>
	[Guid("7f37dfa7-1273-468e-a677-e8ca91167fb3")]
	public class DSImportExternalModelEventArgs : _DSImportExternalModelEventArgsClass
	{
		#region Constructors

		static DSImportExternalModelEventArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The type argument must stay equal to the enclosing class; a mismatched typeof would
			// create another type's object behind this wrapper.
			return MiniCom.AnsCoCreateInstance(typeof(DSImportExternalModelEventArgs),
				IntPtr.Zero);
		}

		public DSImportExternalModelEventArgs()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of DSProgressDialog OM interface
	/// </summary>
	[Guid("40601239-9e79-4442-885a-64a988914051")]
	public class DSProgressDialog : _DSProgressDialogClass
	{
		#region Constructors

		static DSProgressDialog()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Returns the pointer unchecked; the runtime uses it as the inner object of the new
			// DSProgressDialog.
			return MiniCom.AnsCoCreateInstance(typeof(DSProgressDialog),
				IntPtr.Zero);
		}

		public DSProgressDialog()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of DSAppCommand
	/// </summary>
	[Guid("005063ba-0274-47ba-a178-04898af7ea83")]
	public class DSAppCommand : _DSAppCommandClass
	{
		static DSAppCommand()
		{
			// Registers this class's own private callback and affects no other command class,
			// including DSConstructionLineAppCommand.
			ExtensibleClassFactory.RegisterObjectCreationCallback(new
				ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(DSAppCommand), IntPtr.Zero);
		}

		public DSAppCommand()
		{
		}
	}
  
	/// <summary>
	/// Interop version of DSConstructionLineAppCommand OM interface
	/// </summary>
	[Guid("6d0e3d82-3076-4a23-b179-8b4c4e6d08e4")]
	public class DSConstructionLineAppCommand : _DSConstructionLineAppCommandClass
	{
		static DSConstructionLineAppCommand()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new
				ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Passes the class's own type, DSConstructionLineAppCommand, even though the class
			// sits beside DSAppCommand and shares its pattern.
			return MiniCom.AnsCoCreateInstance(typeof
				(DSConstructionLineAppCommand), IntPtr.Zero);
		}

		public DSConstructionLineAppCommand()
		{
		}
	}

	/// <summary>
	/// Interop version of DSAppCommandFormatter
	/// </summary>
	[Guid("c5c94062-68aa-4023-b95d-d1b86a77e5f3")]
	public class DSCommandFormatter : _DSCommandFormatterClass
	{
		static DSCommandFormatter()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new
				ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The class is named DSCommandFormatter, and the typeof follows that declared name.
			return MiniCom.AnsCoCreateInstance(typeof(DSCommandFormatter), IntPtr.Zero);
		}

		public DSCommandFormatter()
		{
		}
	}


	/// <summary>
	/// Interop version of DSAppCommands OM interface
	/// </summary>
	[Guid("6fb8c7fc-4dac-4ca1-8cd0-3b41385ea6a0")]
	public class DSAppCommands : _DSAppCommandsClass
	{
		#region Constructors

		static DSAppCommands()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The collection class has a registration separate from DSAppCommand's; neither one
			// triggers the other.
			return MiniCom.AnsCoCreateInstance(typeof(DSAppCommands), IntPtr.Zero);
		}

		public DSAppCommands()
		{
		}

		#endregion
	}

	/// <summary>
	/// Interop version of DSAppCommandContext OM interface
	/// </summary>
	[Guid("d32afbd6-a66e-4fac-9263-3693018c833f")]
	public class DSAppCommandContext : _DSAppCommandContextClass
	{
		#region Constructors

		static DSAppCommandContext()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The result depends only on the type, since IntPtr.Zero is fixed as the second
			// argument.
			return MiniCom.AnsCoCreateInstance(typeof(DSAppCommandContext), IntPtr.Zero);
		}

		public DSAppCommandContext()
		{
		}

		#endregion
	}


	/// <summary>
	/// Interop version of DSTraceMappingImportArgs OM interface
	/// </summary>
	[Guid("18a37b88-22cd-4b30-94d4-dc890fc119ed")]
	public class DSTraceMappingImportArgs : _DSTraceMappingImportArgsClass
	{
		#region Constructors

		static DSTraceMappingImportArgs()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(new
				ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// Runs while a DSTraceMappingImportArgs is being constructed, before its empty
			// constructor body executes.
			return MiniCom.AnsCoCreateInstance(typeof(DSTraceMappingImportArgs),
				IntPtr.Zero);
		}

		public DSTraceMappingImportArgs()
		{
		}

		#endregion
	}
}
