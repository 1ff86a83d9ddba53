/*
 * Declares a dual COM interface mixing several kinds of member: read-only accessors for helper
 * objects such as PartManager, StringTable, Messages and ParaMeshCore; an assembly list read
 * through AssemblyCount and get_AssemblyItem, with a read-write ActiveAssembly; and action methods
 * addressed by BSTR names, such as DeleteObject and ExecuteContextMenuAction. Each call is
 * forwarded to the native side, return values arrive through the COM out-retval slot, and a
 * failing HRESULT surfaces as an exception. The DispIds are not in declaration order, and the
 * vtable slots follow the declaration order, not the DispIds, so neither may change independently
 * of the component.
 */
namespace Melmedex.Common.Interop.ParaMeshAddin {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The GUID is the interface ID used in QueryInterface; casting a COM object to this interface
    /// succeeds only if the native object answers that IID.
    /// </summary>
    [ComImport()]
    [Guid("60ec9ff0-e679-4323-abfa-4edafb317406")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IParaMeshAddinObj {
        /// <summary>
        /// WB2Handler is declared first although its DispId is 20, so it takes the first slot after
        /// the IDispatch methods; late-bound callers still reach it as 20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        IWB2ParaMeshAddinHandler WB2Handler {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The IDispatch pointer comes back wrapped in a runtime-callable wrapper typed as object,
        /// so callers must cast it or use late binding to reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        object PartManager {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        object StringTable {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Unlike PartManager and StringTable, this returns a typed IParaMeshMessages interface
        /// pointer, so no cast is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IParaMeshMessages Messages {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The IDispatch argument is input only and goes to the native object; nothing is returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateAssociativity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pAssociatedMesh);

        /// <summary>
        /// Takes two IDispatch objects in the order given; because both are typed object, swapping
        /// them would still marshal without complaint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConvertIDs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pGeomAssembly, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pAssociatedMesh);

        /// <summary>
        /// Marshalled as IUnknown rather than IDispatch, so the wrapper is built from a plain
        /// IUnknown pointer and must be cast to an interface the object supports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object OnProgress {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }

        /// <summary>
        /// DispId 17 sits between 6 and 7 in the declaration, and that position, not the number,
        /// sets its vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateActiveAssembly();

        /// <summary>
        /// Read-write: the getter and setter share DispId 7, and the setter passes the new value in
        /// only, as an IDispatch pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        object ActiveAssembly {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// This read-only count pairs with get_AssemblyItem below. The native side decides which
        /// index range get_AssemblyItem accepts, and if it returns a failing HRESULT for an index,
        /// the call throws.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int AssemblyCount {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A parameterised property getter declared as a plain method, because a C# interface
        /// cannot declare a named indexed property; callers write get_AssemblyItem(index).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_AssemblyItem([System.Runtime.InteropServices.InAttribute()] int lIndex);

        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool NewAssembly {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Both handles are passed as BSTRs, and a null string becomes a null BSTR; the result
        /// arrives as an IDispatch-backed object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object get_GenerateButtonMenuPopup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsToolbarHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsButtonHandle);

        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsObjectNameFromTreenode);

        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DuplicateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsObjectNameFromTreenode);

        /// <summary>
        /// The node is identified by both its name and its integer position, and the result is the
        /// native enum value cast to _eParaMeshObjectState.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.ParaMeshDefines._eParaMeshObjectState get_ParaMeshObjectState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsParaMeshObjectTreeNodeName, [System.Runtime.InteropServices.InAttribute()] int lTreeNodePosition);

        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PropertyItemChanged();

        /// <summary>
        /// This read-only IDispatch property, DispId 18, comes after PropertyItemChanged (15),
        /// another place where the vtable order departs from the DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        object ParaMeshCore {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExecuteContextMenuAction([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsActionNameForCurrentObject);

        /// <summary>
        /// The file argument travels as a BSTR, input only; the managed side does no path handling
        /// of its own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExportParasolidFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsParasolidFile);

        /// <summary>
        /// Read-only string with DispId 16, declared after 21; the marshaller converts the returned
        /// BSTR to a managed string and frees it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        string ParaMeshParameterSetID {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Declared last with the highest DispId, 22, and takes no arguments, so only its HRESULT
        /// can report a problem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConnectToFEModeler();
    }
}
