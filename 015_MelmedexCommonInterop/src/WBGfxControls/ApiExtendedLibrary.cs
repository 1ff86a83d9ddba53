/*
 * Declares three COM interfaces through which managed code drives a native graphics component.
 * IWBGfxTriad covers an object that is drawn, positioned, styled and hit-tested;
 * IWBGfxTriadContainer is the host handed to it through SetSink; IWBGfxWindow is a window with
 * splits, standard properties and event-source objects. None has a managed body: ComImport makes
 * the runtime route each call through the native object's vtable via a runtime-callable wrapper,
 * which throws a failing HRESULT as an exception. The container links the other two, since
 * GetWindow yields an IWBGfxWindow and GetGStream and GetCamera yield untyped objects. Calls bind
 * by slot position, so member order inside each interface is part of the contract.
 */
namespace Melmedex.Common.Interop.WBGfxControls {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the interface id the runtime passes to QueryInterface when a COM object is cast
    /// to this type, and a mismatch makes that cast throw InvalidCastException. The interface is
    /// IUnknown-based, so its methods fill vtable slots after the three IUnknown slots in
    /// declaration order. The DispIds do not steer these calls, and inserting or reordering members
    /// would silently invoke the wrong native function.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("41ea5e22-96f2-40a7-a02f-cafa003070db")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGfxTriad {
        
        /// <summary>
        /// The container crosses as an IWBGfxTriadContainer interface pointer. If a managed object
        /// implementing that interface is passed, the runtime exposes it through a COM-callable
        /// wrapper, so native code can call its five methods back into managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSink(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                IWBGfxTriadContainer pContainer);
        
        /// <summary>
        /// The stream crosses as a bare IUnknown pointer, so any COM object or wrapper compiles
        /// here. Any check of its real type happens only on the native side, and a failing HRESULT
        /// from that check reaches the caller as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
                object pStream3d);
        
        /// <summary>
        /// A plain 32-bit int crosses unchanged. The marshaler applies no boolean conversion, so
        /// what nonzero values other than one mean is up to the native implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetVisibility([System.Runtime.InteropServices.InAttribute()] int bVis);
        
        /// <summary>
        /// The native call writes the int and the marshaler copies it back after the call returns.
        /// If the call fails, the wrapper throws before the caller can read the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetVisibility(out int pbVis);
        
        /// <summary>
        /// Another int flag passed by value with no conversion, the same convention as
        /// SetVisibility.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Regen([System.Runtime.InteropServices.InAttribute()] int bDataOnly);
        
        /// <summary>
        /// The returned IUnknown becomes a runtime-callable wrapper typed only as object. To use
        /// it, cast it to a ComImport interface, which issues QueryInterface for that interface id.
        /// A null native pointer arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetDrawable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppDrawable);
        
        /// <summary>
        /// Only the address of xyz crosses the boundary, with no length. A caller supplying several
        /// coordinates passes ref to the first element of a contiguous array, for example ref
        /// coords[0]. That array must hold at least as many doubles as the native side reads from
        /// the address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPosition(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
                object pStream3d, 
                [System.Runtime.InteropServices.InAttribute()] int ipos, 
                [System.Runtime.InteropServices.InAttribute()] ref double xyz);
        
        /// <summary>
        /// The style is an int passed by value. Nothing on the managed side checks its range before
        /// the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetStyle([System.Runtime.InteropServices.InAttribute()] int istyle);
        
        /// <summary>
        /// x and y are plain ints and hit is copied back as an int after the call. The stream
        /// argument takes the same untyped form as Draw's, and nothing here checks that both calls
        /// are given the same object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HitDetect(
                [System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
                object strm, 
                [System.Runtime.InteropServices.InAttribute()] int x, 
                [System.Runtime.InteropServices.InAttribute()] int y, 
                out int hit);
        
        /// <summary>
        /// The int crosses by value, like SetStyle. Any validation of its value happens only
        /// natively and surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetView([System.Runtime.InteropServices.InAttribute()] int iview);
        
        /// <summary>
        /// Uses the same pointer-only convention as SetPosition: pass ref to the first element of a
        /// contiguous double buffer. The marshaler sends no count, so the buffer must be at least
        /// as long as what the native side reads from that address.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransformBy([System.Runtime.InteropServices.InAttribute()] ref double mtrx4x4);
        
        /// <summary>
        /// Takes no arguments and returns nothing to managed code. Only a failing HRESULT is
        /// visible, and it arrives as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ChangeCursor();
        
        /// <summary>
        /// The handle is a pointer-sized value passed as is, and the marshaler neither copies nor
        /// frees what it refers to. Its lifetime is therefore settled between the caller and the
        /// native side. CURSOR_TYPE crosses as its underlying integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddCursor(
                [System.Runtime.InteropServices.InAttribute()] CURSOR_TYPE cur, 
                [System.Runtime.InteropServices.InAttribute()] System.IntPtr handle);
        
        /// <summary>
        /// A wrapper obtained earlier from GetDrawable keeps its own COM reference until it is
        /// released on the managed side. This call does nothing to release that wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DestroyDrawable();
        
        /// <summary>
        /// Parameterless, paired with HideTextLabel in the next slot. Neither returns state, so
        /// managed code cannot read back whether the label is shown through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowTextLabel();
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HideTextLabel();
        
        /// <summary>
        /// An int flag passed by value, with no conversion to or from bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDynamicViewing([System.Runtime.InteropServices.InAttribute()] int bDynamicViewing);
        
        /// <summary>
        /// Parameterless, like ChangeCursor. Its slot sits between SetDynamicViewing and
        /// SetRotationSmoothMode, and that position alone binds it to the native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResetUpForAqwa();
        
        /// <summary>
        /// The last slot of IWBGfxTriad. Any member appended after it extends the vtable, while
        /// inserting one earlier shifts this slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRotationSmoothMode([System.Runtime.InteropServices.InAttribute()] int iSmooth);
    }
    
    /// <summary>
    /// Also IUnknown-based, with its own interface id. Any implementation, native or managed, must
    /// present these five methods in this exact order, because SetSink hands the object over as a
    /// raw interface pointer and calls land by slot.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("84f530c2-8e84-4958-92d7-d82b7fc53c1f")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGfxTriadContainer {
        
        /// <summary>
        /// The callee writes six doubles and the marshaler copies them back in parameter order: the
        /// three minimum coordinates, then the three maximums. Swapping arguments at a call site
        /// compiles silently, because all six have the same type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetModelBoundingBox(
                out double xMin, 
                out double yMin, 
                out double zMin, 
                out double xMax, 
                out double yMax, 
                out double zMax);
        
        /// <summary>
        /// Shares its name with IWBGfxTriad.Draw, but it is a separate slot on a separate
        /// interface. The int flag is passed by value without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw([System.Runtime.InteropServices.InAttribute()] int flag);
        
        /// <summary>
        /// Unlike the other getters on this interface, the result is typed: the pointer is wrapped
        /// as IWBGfxWindow, so callers get the window interface without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetWindow([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IWBGfxWindow ppWin);
        
        /// <summary>
        /// Returns an untyped wrapper, like GetDrawable. Cast it to a ComImport interface before
        /// calling it, and expect null if the native side returns a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetGStream([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppStream);
        
        /// <summary>
        /// Same untyped out-object form as GetGStream, so any specific interface is obtained only
        /// by casting, which issues QueryInterface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCamera([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppCamera);
    }
    
    /// <summary>
    /// A dual interface: its vtable starts after the seven IUnknown and IDispatch slots, and its
    /// DispIds are what late-bound IDispatch callers use. Both member order and DispIds must
    /// therefore match the native type. Negative ids fall in the range OLE Automation reserves for
    /// standard properties, which hosts can query by id alone.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("76cc465f-0c16-41f0-b7b0-f462fc9de364")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IWBGfxWindow {
        
        /// <summary>
        /// EditorBrowsable Never only hides the property from editor completion; it remains
        /// callable. The value is a pointer-sized integer passed without conversion, and the getter
        /// occupies the slot before the setter.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        System.IntPtr BackColor {
                [System.Runtime.InteropServices.DispIdAttribute(-501)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.InteropServices.DispIdAttribute(-501)]
                [param: System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        
        /// <summary>
        /// Read-only, so it takes a single getter slot. The value is returned as a raw
        /// pointer-sized integer that the runtime neither wraps nor releases.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-515)]
		System.IntPtr Window { [System.Runtime.InteropServices.DispIdAttribute(-515)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// On a COM interface, bool marshals by default as VARIANT_BOOL: two bytes, with true as
        /// -1. A native implementation must use that type, not a four-byte BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-516)]
        bool TabStop {
                [System.Runtime.InteropServices.DispIdAttribute(-516)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.InteropServices.DispIdAttribute(-516)]
                [param: System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        
        /// <summary>
        /// A plain int in both directions. Nothing here limits which values may be set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-521)]
        int MousePointer {
                [System.Runtime.InteropServices.DispIdAttribute(-521)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.InteropServices.DispIdAttribute(-521)]
                [param: System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        
        /// <summary>
        /// Like BackColor, hidden from completion and passed as a raw pointer-sized value. The
        /// marshaler does not reference-count any object it may point to.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.DispIdAttribute(-522)]
        System.IntPtr MouseIcon {
                [System.Runtime.InteropServices.DispIdAttribute(-522)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.InteropServices.DispIdAttribute(-522)]
                [param: System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        
        /// <summary>
        /// The only member of this interface without a DispIdAttribute. Its vtable position, right
        /// after MouseIcon's accessors, is what binds it for early-bound calls.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Let_MouseIcon();
        
        /// <summary>
        /// Getter only. The handle comes back as a pointer-sized value whose lifetime the marshaler
        /// does not manage.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
		System.IntPtr HDC { [System.Runtime.InteropServices.DispIdAttribute(1)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Read-only ints with no setters, so size changes cannot go through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
            int width { [System.Runtime.InteropServices.DispIdAttribute(2)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
            int height { [System.Runtime.InteropServices.DispIdAttribute(3)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Split state changes through Split, RemoveSplit and ActivateSplitWindow. It reads back
        /// through isSplit, CountSplits, HasVerticalSplit and HasHorizontalSplit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Split([System.Runtime.InteropServices.InAttribute()] int direction);
        
        /// <summary>
        /// Another raw pointer-sized handle like HDC, returned without wrapping or release.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
		System.IntPtr HWND { [System.Runtime.InteropServices.DispIdAttribute(5)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Parameterless and returns nothing. Afterwards, the split getters further down are the
        /// way to observe the resulting state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveSplit();
        
        /// <summary>
        /// Returned as an int, unlike HasVerticalSplit and HasHorizontalSplit, so no VARIANT_BOOL
        /// conversion applies to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
            int isSplit { [System.Runtime.InteropServices.DispIdAttribute(7)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Setter only: it has one vtable slot and no getter, so code that reads it does not
        /// compile. Callers that need the current value must track it themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
            int Splittable { [System.Runtime.InteropServices.DispIdAttribute(8)] [param: System.Runtime.InteropServices.InAttribute()] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The setter copies the string into a newly allocated BSTR for the call and frees it
        /// afterwards. The getter converts the returned BSTR to a managed string and frees the
        /// native copy. A null string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        string Caption {
                [System.Runtime.InteropServices.DispIdAttribute(9)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.InteropServices.DispIdAttribute(9)]
                [param: System.Runtime.InteropServices.InAttribute()]
                [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        
        /// <summary>
        /// A separate BSTR-taking method with its own DispId and its own slot after Caption's
        /// accessors. It is hidden from editor completion but still callable.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setCaption([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// Read-write bool, marshaled as VARIANT_BOOL like TabStop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool Use3DMotionController {
                [System.Runtime.InteropServices.DispIdAttribute(11)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.InteropServices.DispIdAttribute(11)]
                [param: System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        /// <summary>
        /// The window id is an int passed by value. Nothing on the managed side checks it against
        /// CountSplits.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ActivateSplitWindow([System.Runtime.InteropServices.InAttribute()] int winId);
        
        /// <summary>
        /// Takes any COM object as a bare IUnknown. A managed object passed here is exposed through
        /// a COM-callable wrapper that stays alive as long as the native side holds its reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPreferredListener(
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
                    object pUnkPreferedListener);
        
        /// <summary>
        /// Each event-named member from here to OnDoubleClick is a getter with no setter that
        /// returns an IAnsDelegate wrapper, so callers cannot replace the object through this
        /// interface. The first seven use DispIds from 0x500001 to 0x500007, and every one must
        /// match the native type exactly for late-bound access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x500001)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown {
                [System.Runtime.InteropServices.DispIdAttribute(0x500001)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x500002)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp {
                [System.Runtime.InteropServices.DispIdAttribute(0x500002)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x500003)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress {
                [System.Runtime.InteropServices.DispIdAttribute(0x500003)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x500004)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown {
                [System.Runtime.InteropServices.DispIdAttribute(0x500004)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x500005)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove {
                [System.Runtime.InteropServices.DispIdAttribute(0x500005)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x500006)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp {
                [System.Runtime.InteropServices.DispIdAttribute(0x500006)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(0x500007)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseWheel {
                [System.Runtime.InteropServices.DispIdAttribute(0x500007)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        /// <summary>
        /// DispIds return to the small sequence that SetPreferredListener left at 13, continuing
        /// from 14. Reusing any id already taken in this interface would make late-bound lookups
        /// ambiguous.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseLeave {
                [System.Runtime.InteropServices.DispIdAttribute(14)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate On3DMotion {
                [System.Runtime.InteropServices.DispIdAttribute(15)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRemoveSingleSplit {
                [System.Runtime.InteropServices.DispIdAttribute(16)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnResizeSplit {
                [System.Runtime.InteropServices.DispIdAttribute(17)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRepaintSplit {
                [System.Runtime.InteropServices.DispIdAttribute(18)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRemoveSplits {
                [System.Runtime.InteropServices.DispIdAttribute(19)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnFocusChanged {
                [System.Runtime.InteropServices.DispIdAttribute(20)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnWindowSplit {
                [System.Runtime.InteropServices.DispIdAttribute(21)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnLoaded {
                [System.Runtime.InteropServices.DispIdAttribute(22)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRepaint {
                [System.Runtime.InteropServices.DispIdAttribute(23)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnResize {
                [System.Runtime.InteropServices.DispIdAttribute(24)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        /// <summary>
        /// Same getter-only delegate form as its neighbours. It has its own DispId, separate from
        /// OnContextMenu's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnContextMenuInternal {
                [System.Runtime.InteropServices.DispIdAttribute(25)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnContextMenu {
                [System.Runtime.InteropServices.DispIdAttribute(26)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate On3DButtonUp {
                [System.Runtime.InteropServices.DispIdAttribute(27)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDoubleClick {
                [System.Runtime.InteropServices.DispIdAttribute(28)]
                [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
        
        /// <summary>
        /// Read-write bool marshaled as VARIANT_BOOL. Its getter slot precedes its setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        bool IsAnimating {
                [System.Runtime.InteropServices.DispIdAttribute(29)]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [System.Runtime.InteropServices.DispIdAttribute(29)]
                [param: System.Runtime.InteropServices.InAttribute()]
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                set;
            }
        /// <summary>
        /// Read-only int, the count to consult before calling ActivateSplitWindow.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
            int CountSplits { [System.Runtime.InteropServices.DispIdAttribute(30)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Read-only bools marshaled as VARIANT_BOOL. These last two getters close the vtable, so
        /// new members belong after them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
            bool HasVerticalSplit { [System.Runtime.InteropServices.DispIdAttribute(31)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
            bool HasHorizontalSplit { [System.Runtime.InteropServices.DispIdAttribute(32)] [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
