/*
 * Declares a managed view of a native COM dual interface that extends IDSAppCommand with
 * construction-line command members. Initialize takes an id, an IAnsDelegate, an operation value
 * and a ushort by reference. Submit takes an IDSAppCommands object. RegionType and Content can be
 * read and written. Description, UndoAction, CanUndo and OperationData have only getters, so
 * managed code can read them but not write them through this view. Every member carries a DispId
 * for IDispatch callers as well as its vtable slot.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("718ff4ea-df5a-478e-9556-c7c1212ba3ff")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSConstructionLineAppCommand : Melmedex.Common.Interop.DSWBApplet.IDSAppCommand
    {

		
        /// <summary>
        /// RegionType crosses as the underlying integer of DSAppCommandRegionType, so the managed
        /// and native enum definitions have to agree value for value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.DSWBApplet.DSAppCommandRegionType RegionType
        {
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(1)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    /// <summary>
	    /// Content is a read-write BSTR. A null managed string is sent as a null BSTR, and a
	    /// returned BSTR is copied into a managed string and then freed.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(2)]
        string Content
        {
			[System.Runtime.InteropServices.DispId(2)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
	        
			[System.Runtime.InteropServices.DispId(2)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[param: System.Runtime.InteropServices.In]
	         set;

		}
    
	
	    /// <summary>
	    /// Only a get accessor is declared, so this view has no put slot for Description and
	    /// managed code can only read it.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(3)]
        string Description
        {
			[System.Runtime.InteropServices.DispId(3)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    /// <summary>
	    /// UndoAction returns an interface pointer that the runtime wraps as an IAnsDelegate, and a
	    /// null pointer comes back as null.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(4)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate UndoAction
        {
			[System.Runtime.InteropServices.DispId(4)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	
	    /// <summary>
	    /// CanUndo is a bool, which COM interop marshals as a VARIANT_BOOL by default rather than
	    /// as a 4-byte BOOL.
	    /// </summary>
	    [System.Runtime.InteropServices.DispId(5)]
        bool CanUndo
        {
			[System.Runtime.InteropServices.DispId(5)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}


        /// <summary>
        /// Takes no arguments. As with the other members here, PreserveSig is not set, so a failing
        /// HRESULT from the native call is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void WrapInTransactionBlock();

        /// <summary>
        /// The Content setter takes one string, but this method passes a whole IAnsBSTRColl as an
        /// interface pointer, so the native side receives a reference to that collection and not a
        /// copy of its strings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetContent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pVal);

        /// <summary>
        /// DispIds 100 to 102 are numbered apart from 1 to 7. The operation argument crosses as the
        /// integer value of DsConstructionLinePythonOperation. The ref ushort description argument
        /// hands the native side a pointer to the caller's variable rather than its value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Initialize([System.Runtime.InteropServices.In] int construction_line_id, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate construction_line_delegate, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSLines.DsConstructionLinePythonOperation operation, [System.Runtime.InteropServices.In] ref ushort description);

        /// <summary>
        /// The IDSAppCommands argument is passed as an interface pointer, and a null argument
        /// reaches the native side as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Submit([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSWBApplet.IDSAppCommands command_center);



        /// <summary>
        /// OperationData has only a getter and returns an IDSConstructionLinePythonOperationData
        /// interface pointer wrapped for managed use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(102)]
        Melmedex.Common.Interop.DSLines.IDSConstructionLinePythonOperationData OperationData
        {
			[System.Runtime.InteropServices.DispId(102)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	         get;
        

		}
    
	}
}
