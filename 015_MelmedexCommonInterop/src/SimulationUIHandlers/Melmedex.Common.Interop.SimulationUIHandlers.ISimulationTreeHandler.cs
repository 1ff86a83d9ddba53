/*
 * Declares a dual COM interface for tree work keyed mostly by unsigned 32-bit object ids. Nodes
 * cross the boundary as IWBTreeNode interface pointers and domain objects as IDispatch pointers.
 * Several read-write bool properties and a few read-only values sit alongside the methods. Every
 * call goes through a runtime-supplied wrapper, and a failing HRESULT surfaces as a managed
 * exception. Because member order fixes the vtable, any new member has to be appended at the end.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.SimulationUIHandlers
{
 #pragma warning disable 1591 
 
  	/// <summary>
  	/// Slots start at 7 after IUnknown and IDispatch: TreeView's getter is 7 and its setter 8,
  	/// RefreshTree is 9, FillTree 10 and GetNode 11, so reordering members breaks binary calls.
  	/// </summary>
  	[ InterfaceType( 
  		ComInterfaceType.InterfaceIsDual)] 
  	[ GuidAttribute( 
  		"8d3b9b09-518b-4eda-9d3d-e591c8b02900")]
  
	[ ComImport ]
    public interface ISimulationTreeHandler
    {               
          /// <summary>
          /// The control travels as a typed interface pointer in both directions, not as a dispatch
          /// pointer.
          /// </summary>
          Melmedex.Common.Interop.WBControls.IWBTreeViewCtrl TreeView
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          [ 
          param: MarshalAs(UnmanagedType.Interface) ]
          
          set;
      }
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RefreshTree();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void FillTree();
          /// <summary>
          /// The node comes back as the [out, retval] value of the call, marshaled as an interface
          /// pointer.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          Melmedex.Common.Interop.WBControls.IWBTreeNode GetNode(
        		uint id
        	);
          /// <summary>
          /// The flag is marshaled as VARIANT_BOOL, as bool parameters are by default in COM
          /// interfaces.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void UpdateNodeState(
        		uint id,
        		bool vbUpdateContact
        	);
          /// <summary>
          /// Neither parameter carries [In], but by-value parameters are still marshaled caller to
          /// callee only.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void AddNodeAndChildren( 
        [ 
        param: MarshalAs(UnmanagedType.IDispatch) ]
        
        		object pObj,
        [ 
        param: MarshalAs(UnmanagedType.Interface) ]
        
        		Melmedex.Common.Interop.WBControls.IWBTreeNode pNode
        	);
          /// <summary>
          /// The tree node is typed object but marked Struct, so it travels as a VARIANT rather
          /// than as an interface pointer, while the relationship enum goes as its underlying
          /// integer.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RecursiveAddNodeAndChildren( 
        [ 
        param: In ]
        [ 
        param: MarshalAs(UnmanagedType.IDispatch) ]
        
        		object pObj,
        [ 
        param: In ]
        [ 
        param: MarshalAs(UnmanagedType.Struct) ]
        
        		object pTreeNode,
        		Melmedex.Common.Interop.WBControls.TreeRelationshipConstants tvwRelationship
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RemoveAndFillChildObjects(
        		uint parentID
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RemoveAndFillChildNodes( 
        [ 
        param: MarshalAs(UnmanagedType.Interface) ]
        
        		Melmedex.Common.Interop.WBControls.IWBTreeNode newVal
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void ExpandTree();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void ExpandBranch(
        		uint ulBottomId
        	);
          /// <summary>
          /// The state enum is passed as its integer value alongside the node's interface pointer.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void ChangeState( 
        [ 
        param: MarshalAs(UnmanagedType.Interface) ]
        
        		Melmedex.Common.Interop.WBControls.IWBTreeNode pNode,
        		Melmedex.Common.Interop.DSObjectTypes.eObjectState state
        	);
          /// <summary>
          /// The collection is passed as a typed interface pointer, not through IDispatch.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void UpdateCollectionState( 
        [ 
        param: MarshalAs(UnmanagedType.Interface) ]
        		Melmedex.Common.Interop.DSObjectsAuto.IDSCollectionAuto pCollection
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void UpdateNodeAndChildren(
        		uint ulObjId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void UpdateParentNodeState(
        		uint ulParentId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void ChangeActiveObject(
        		uint ulId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.Interface)]
          Melmedex.Common.Interop.WBControls.IWBTreeNode FindItem(
        		uint ulObjId
        	);
          /// <summary>
          /// The BSTR result is converted to a managed string on return.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.BStr)]
          string GetObjectClassName( 
        [ param: In ]
        		uint ulObjId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void UpdateIcon(
        		uint ulObjId,
        		bool vbCheckClass
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RefreshTreeState();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void CollapseToLevel(
        		uint clsid
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void InvokeContextSensitiveHelp( 
        [ 
        param: MarshalAs(UnmanagedType.IDispatch) ]
        
        		object pObj
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void InvokeHelpWithSpecificLocation( 
        [ 
        param: MarshalAs(UnmanagedType.BStr) ]
        
        		string bstrLocation
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.BStr)]
          string GetDisplayName( 
        [ param: In ]
        		uint ulObjId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RegisterImageDirectory( 
        [ 
        param: In ]
        [ 
        param: MarshalAs(UnmanagedType.BStr) ]
        
        		string imageDir
        	);
          /// <summary>
          /// With only a getter, managed code can read the filter but cannot replace it; it arrives
          /// as a plain object, so using it needs a cast or late binding.
          /// </summary>
          object Filter
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [return: MarshalAs(UnmanagedType.IDispatch)]
          get;
      }
          bool HideAllGroupingFolders
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          set;
      }
          bool SortAlphabetically
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          set;
      }
          /// <summary>
          /// This method, RemoveNodeColor and ClearNodeColors all work per object id or on all ids
          /// at once, each through its own vtable slot.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void AddNodeColor( 
        [ param: In ]
        		uint ulObjId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RemoveNodeColor( 
        [ param: In ]
        		uint ulObjId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void ClearNodeColors();
          bool SecondaryToolbarVisible
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          set;
      }
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void RefreshNodeName( 
        [ param: In ]
        		uint ulObjId
        	);
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void ExpandAllNodes();
          bool HandleNodeClick
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          set;
      }
          bool ReportGenerating
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          get;
          [ MethodImpl(MethodImplOptions.InternalCall)]
          [ 
          param: In ]
          set;
      }
          /// <summary>
          /// Read-only from managed code, returned as a 32-bit signed integer.
          /// </summary>
          int NodeCount
      {
          [ MethodImpl(MethodImplOptions.InternalCall)]
          get;
      }
          /// <summary>
          /// Suspend and Unsuspend are separate calls, and nothing in this interface ties one to
          /// the other.
          /// </summary>
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void Suspend();
          [ MethodImpl(MethodImplOptions.InternalCall)]
          void Unsuspend();
      
    }
 #pragma warning restore 1591 
}
