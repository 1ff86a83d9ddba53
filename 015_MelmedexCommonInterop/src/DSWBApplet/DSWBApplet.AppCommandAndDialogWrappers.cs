/*
 * Wraps ten COM classes for commands, dialogs, event arguments and results. They all follow one
 * scheme: a static constructor registers a callback with ExtensibleClassFactory. Each later
 * construction makes the runtime call that callback, which gets the unmanaged object from
 * MiniCom.AnsCoCreateInstance for the class's own type and returns its pointer. None of the
 * classes holds its own fields.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
	using System.Runtime.InteropServices;
	using System;
	
	
	/// <summary>
	/// Guid gives this wrapper a fixed COM class identity separate from its base class.
	/// </summary>
	[GuidAttribute("7f37dfa7-1273-468e-a677-e8ca91167fb3")]
	public class DSImportExternalModelEventArgs : _DSImportExternalModelEventArgsClass
	{
		

		/// <summary>
		/// Registering here, in the class constructor, guarantees the callback exists before the
		/// runtime needs it for the first instance.
		/// </summary>
		static DSImportExternalModelEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSImportExternalModelEventArgs), System.IntPtr.Zero);
		}
		
		public DSImportExternalModelEventArgs()
		{
		}
	}
	
	[GuidAttribute("d259437c-36d7-4898-8479-f62a8afc04f8")]
	public class OnScriptEditorRunEventArgs : _OnScriptEditorRunEventArgsClass
	{
		

		static OnScriptEditorRunEventArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// Passes IntPtr.Zero rather than the aggr value the runtime supplies; creation depends
			// only on the type argument.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(OnScriptEditorRunEventArgs), System.IntPtr.Zero);
		}
		
		public OnScriptEditorRunEventArgs()
		{
		}
	}
	
	[GuidAttribute("40601239-9e79-4442-885a-64a988914051")]
	public class DSProgressDialog : _DSProgressDialogClass
	{
		

		/// <summary>
		/// Because the runtime runs static constructors at most once per type, this registration
		/// happens only once per application domain.
		/// </summary>
		static DSProgressDialog()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSProgressDialog), System.IntPtr.Zero);
		}
		
		public DSProgressDialog()
		{
		}
	}
	
	[GuidAttribute("005063ba-0274-47ba-a178-04898af7ea83")]
	public class DSAppCommand : _DSAppCommandClass
	{
		

		static DSAppCommand()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// Returns the pointer unchanged, so the runtime uses whatever object
			// AnsCoCreateInstance produced for DSAppCommand.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAppCommand), System.IntPtr.Zero);
		}
		
		public DSAppCommand()
		{
		}
	}
	
	[GuidAttribute("6d0e3d82-3076-4a23-b179-8b4c4e6d08e4")]
	public class DSConstructionLineAppCommand : _DSConstructionLineAppCommandClass
	{
		

		static DSConstructionLineAppCommand()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSConstructionLineAppCommand), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Parameterless; the unmanaged object is acquired during base construction through the
		/// registered callback.
		/// </summary>
		public DSConstructionLineAppCommand()
		{
		}
	}
	
	[GuidAttribute("c5c94062-68aa-4023-b95d-d1b86a77e5f3")]
	public class DSCommandFormatter : _DSCommandFormatterClass
	{
		

		static DSCommandFormatter()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// typeof must name DSCommandFormatter itself so the created object matches this
			// wrapper.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSCommandFormatter), System.IntPtr.Zero);
		}
		
		public DSCommandFormatter()
		{
		}
	}
	
	[GuidAttribute("6fb8c7fc-4dac-4ca1-8cd0-3b41385ea6a0")]
	public class DSAppCommands : _DSAppCommandsClass
	{
		

		static DSAppCommands()
		{
			// Registration applies to this type only; each wrapper in this file registers its own
			// callback.
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAppCommands), System.IntPtr.Zero);
		}
		
		public DSAppCommands()
		{
		}
	}
	
	[GuidAttribute("d32afbd6-a66e-4fac-9263-3693018c833f")]
	public class DSAppCommandContext : _DSAppCommandContextClass
	{
		

		static DSAppCommandContext()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// Same delegation as the other wrappers here, keyed by DSAppCommandContext.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAppCommandContext), System.IntPtr.Zero);
		}
		
		public DSAppCommandContext()
		{
		}
	}
	
	[GuidAttribute("18a37b88-22cd-4b30-94d4-dc890fc119ed")]
	public class DSTraceMappingImportArgs : _DSTraceMappingImportArgsClass
	{
		

		static DSTraceMappingImportArgs()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSTraceMappingImportArgs), System.IntPtr.Zero);
		}
		
		/// <summary>
		/// No arguments are taken, so field values can only be set after construction through
		/// members of the base class.
		/// </summary>
		public DSTraceMappingImportArgs()
		{
		}
	}
	
	[GuidAttribute("784e8e7d-9380-44b6-aaaa-0ab69c189ee7")]
	public class DSPythonExecutionResult : _DSPythonExecutionResultClass
	{
		

		static DSPythonExecutionResult()
		{
			global::System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
		}
		
		private static global::System.IntPtr ClassFactoryCreateObjectDelegate (global::System.IntPtr aggr)
		{
			// The result is handed back without checks; a zero pointer from AnsCoCreateInstance
			// would reach the runtime as is.
			return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSPythonExecutionResult), System.IntPtr.Zero);
		}
		
		public DSPythonExecutionResult()
		{
		}
	}
}
