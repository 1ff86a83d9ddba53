/*
 * Eighteen more managed subclasses of COM classes join the same namespace, and each takes control
 * of how its unmanaged base object is created. On the first use of a class, its static constructor
 * registers a callback with ExtensibleClassFactory. Every later construction of an instance makes
 * the runtime invoke that callback, which calls MiniCom.AnsCoCreateInstance with the class's own
 * type and IntPtr.Zero and returns the resulting pointer. No state is shared between the classes,
 * and none declares an instance constructor, so each is built through its implicit parameterless
 * one.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.WBStartPage
{
	/// <summary>
	/// Guid here is the interop GuidAttribute. These classes join the WBStartPage namespace used by
	/// the start page file.
	/// </summary>
	[Guid("a854770b-e72c-4208-a7e3-e07815d0a7d2")]
	public class WBDB : _WBDBClass
	{
		/// <summary>
		/// Runs once, before the first WBDB is created; the registration has to happen here,
		/// because ExtensibleClassFactory accepts it only from the class constructor.
		/// </summary>
		static WBDB()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}

		/// <summary>
		/// The runtime invokes this during each WBDB construction, not managed code; aggr carries
		/// the managed object's IUnknown and goes unused.
		/// </summary>
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			// The runtime takes the returned pointer as the unmanaged base object of the new WBDB.
			return MiniCom.AnsCoCreateInstance( typeof( WBDB ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// WBProjects and WBProject are separate classes with separate callbacks, and each callback
	/// names its own type, so neither is ever created through the other's registration.
	/// </summary>
	[Guid( "30a8ad43-e28d-4733-89c0-5965caeeae00" )]
	public class WBProjects : _WBProjectsClass
	{		
		static WBProjects()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate( ClassFactoryCreateObjectDelegate ) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBProjects ), IntPtr.Zero );
		}
	}

	[Guid("fc015cc8-3c52-4eb9-93e4-037e06b21f9c")]
	public class WBProject : _WBProjectClass
	{		
		static WBProject()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}

		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBProject ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// WBProjectItems follows the same pattern; the spaces inside the Guid attribute's parentheses
	/// do not change its value.
	/// </summary>
	[Guid( "cd211454-2501-41a6-864e-8900a6937008" )]
	public class WBProjectItems : _WBProjectItemsClass
	{		
		static WBProjectItems()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}

		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBProjectItems ), IntPtr.Zero );
		}
	}

    /// <summary>
    /// This attribute differs from its neighbours only in indentation whitespace, and the class
    /// takes the same registration and creation steps.
    /// </summary>
    [Guid("6f71f8f9-adbd-468a-84ef-8d77966ce3e7")]
    public class WBProjectItem : _WBProjectItemClass
	{		
		static WBProjectItem()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBProjectItem ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// WBExternalDataSet and WBExternalData register independently: creating one does not run the
	/// other's static constructor, so each callback is registered only on first use of its own
	/// class.
	/// </summary>
	[Guid("62da2705-5d2d-4f78-a087-d77e8c7b400b")]
	public class WBExternalDataSet : _WBExternalDataSetClass
	{		
		static WBExternalDataSet()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBExternalDataSet ), IntPtr.Zero );
		}
	}

	[Guid("12ded3b3-41c3-4331-9de8-1ad07a795209")]
	public class WBExternalData : _WBExternalDataClass
	{
		static WBExternalData()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBExternalData ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// WBLinks relies only on the runtime calling its callback, and nothing in the class keeps the
	/// created pointer itself.
	/// </summary>
	[Guid("790ecd14-b538-424d-826c-3686575468da")]
	public class WBLinks : _WBLinksClass
	{		
		static WBLinks()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBLinks ), IntPtr.Zero );
		}
	}

	[Guid("145c9216-1644-415b-92f1-dbb3955fbbb0")]
	public class WBLink : _WBLinkClass
	{		
		static WBLink()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBLink ), IntPtr.Zero );
		}
	}

	[Guid("a9ec80f6-aadc-4373-89d0-bd55fe63b89c")]
	public class WBDBMembers : _WBDBMembersClass
	{
		static WBDBMembers()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBDBMembers ), IntPtr.Zero );
		}
	}

	[Guid("3c61c788-5809-4ddf-a5af-d7d4c7eb027a")]
	public class WBContextTask : _WBContextTaskClass
	{		
		static WBContextTask()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBContextTask ), IntPtr.Zero );
		}
	}

	[Guid("ad54a7e9-0676-4abc-b353-fa4243882051")]
	public class WBContextTasks : _WBContextTasksClass
	{		
		static WBContextTasks()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBContextTasks ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// WBContextDriver sits between the task and task-group classes but depends on neither, so each
	/// class here can be constructed on its own.
	/// </summary>
	[Guid("973e8787-3660-4963-b58b-97ead5da82d5")]
	public class WBContextDriver : _WBContextDriverClass
	{		
		static WBContextDriver()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}

		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBContextDriver ), IntPtr.Zero );
		}
	}

	[Guid("d765373d-7f1e-4986-a49f-7297c727569d")]
	public class WBContextTaskGroup : _WBContextTaskGroupClass
	{		
		static WBContextTaskGroup()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBContextTaskGroup ), IntPtr.Zero );
		}
	}

	[Guid("40d3b93e-480e-45c7-bb9e-cd20924435be")]
	public class WBContextTaskGroups : _WBContextTaskGroupsClass
	{		
		static WBContextTaskGroups()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBContextTaskGroups ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// For WBCADGeometryOptions, the callback again passes IntPtr.Zero rather than aggr as the
	/// second argument to MiniCom.AnsCoCreateInstance.
	/// </summary>
	[Guid("50b8936b-f73b-4e66-8047-10fd38d0f5be")]
	public class WBCADGeometryOptions : _WBCADGeometryOptionsClass
	{		
		static WBCADGeometryOptions()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBCADGeometryOptions ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// When adding a class like WBStartPageGUIState, three things must agree: the class name, its
	/// matching COM base class, and the typeof inside the callback.
	/// </summary>
	[Guid( "d948e6da-9fe0-4434-b3fc-d763c02e04ab" )]
	public class WBStartPageGUIState : _WBStartPageGUIStateClass
	{
		static WBStartPageGUIState()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate( ClassFactoryCreateObjectDelegate ) );
		}
		
		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			return MiniCom.AnsCoCreateInstance( typeof( WBStartPageGUIState ), IntPtr.Zero );
		}
	}

	/// <summary>
	/// WBStartPageHistory follows the same order as every class above: static registration first,
	/// then the callback on each construction.
	/// </summary>
	[Guid( "5c610dd8-3438-42b0-8278-5caa47b4f9fd" )]
	public class WBStartPageHistory : _WBStartPageHistoryClass
	{
		static WBStartPageHistory()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback( new ObjectCreationDelegate( ClassFactoryCreateObjectDelegate ) );
		}

		private static IntPtr ClassFactoryCreateObjectDelegate( IntPtr aggr )
		{
			// typeof(WBStartPageHistory) must match the enclosing class, and the result goes back
			// to the runtime unchanged.
			return MiniCom.AnsCoCreateInstance( typeof( WBStartPageHistory ), IntPtr.Zero );
		}
	}
}
