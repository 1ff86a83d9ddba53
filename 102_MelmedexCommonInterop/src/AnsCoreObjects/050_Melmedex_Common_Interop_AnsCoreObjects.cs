#pragma warning disable 1591

namespace Melmedex.Common.Interop.AnsCoreObjects
{

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("891C2583-011B-412B-81FE-00223745E983")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsProgress
    {
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetProgress([System.Runtime.InteropServices.InAttribute()] uint uiProgress, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string uiMessage, uint uiSubProgress, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string uiSubMessage);
        ///<summary>
        ///Property Progress:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Progress
        {
            // InternalCall with no body means the runtime supplies the call stub, which forwards
            // to the matching vtable slot of the COM object. Because PreserveSig is not set, a
            // failing HRESULT is turned into a managed exception instead of being returned. The
            // success value arrives as a 32-bit unsigned integer, so it can hold values from 0 to
            // 4294967295 and can never be negative.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        ///<summary>
        ///Property Message:
        ///	PROPGET: Returns string.
        ///</summary>
        /// <returns>string</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Message
        {
            // The BStr return marshaling converts the BSTR handed back by the COM object into a
            // managed string and then frees that BSTR, so the caller never owns native string
            // memory. A null BSTR comes back as a null string rather than an empty one, so callers
            // should check for null before using the value.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        ///<summary>
        ///Property SubProgress:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        uint SubProgress
        {
            // Getters with DispIds 1 to 4 return a uint, a string, a uint and a string in that
            // order, the same type sequence as the four arguments of SetProgress above. Its DispId
            // of 50 has no bearing on its position, because the vtable slot follows declaration
            // order and SetProgress is declared first.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        ///<summary>
        ///Property SubMessage:
        ///	PROPGET: Returns string.
        ///</summary>
        /// <returns>string</returns>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string SubMessage
        {
            // Marshaled the same way as Message: the returned BSTR is copied into a managed string
            // and released, and a null BSTR becomes null. The getter's DispId must match the
            // property's DispId 4, or late-bound and early-bound callers would reach different
            // members.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update();
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop();
        ///<summary>
        ///Property OnProgress:
        ///	PROPGET: Returns Ans.ComponentSystem.Interop.IAnsDelegate.
        ///</summary>
        /// <returns>Ans.ComponentSystem.Interop.IAnsDelegate</returns>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        Ans.ComponentSystem.Interop.IAnsDelegate OnProgress
        {
            // The Interface marshaling wraps the returned COM pointer in a runtime callable
            // wrapper typed as IAnsDelegate, and a null pointer comes back as null. There is no
            // setter, so the delegate object itself cannot be replaced through this interface;
            // callers can only obtain it and work with it through IAnsDelegate.
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        ///<summary>
        ///Property OnStop:
        ///	PROPGET: Returns Ans.ComponentSystem.Interop.IAnsDelegate.
        ///</summary>
        /// <returns>Ans.ComponentSystem.Interop.IAnsDelegate</returns>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        Ans.ComponentSystem.Interop.IAnsDelegate OnStop
        {
            // Read-only like OnProgress and OnInterrupt, and marshaled the same way, as an
            // IAnsDelegate wrapper or null. Repeated reads may hand back the same wrapper when the
            // COM object returns the same pointer, because the runtime reuses one wrapper per COM
            // identity.
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        ///<summary>
        ///Property StopWaitHandle:
        ///	PROPGET: Returns System.IntPtr.
        ///</summary>
        /// <returns>System.IntPtr</returns>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        System.IntPtr StopWaitHandle
        {
            // An IntPtr return is passed through as a raw pointer-sized value with no marshaling,
            // so the runtime neither wraps it in a WaitHandle nor tracks its lifetime. Whoever
            // uses the value has to decide how long it stays valid and who releases it. Its size
            // follows the process, four bytes in a 32-bit process and eight in a 64-bit one.
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Interrupt();
        ///<summary>
        ///Property OnInterrupt:
        ///	PROPGET: Returns Ans.ComponentSystem.Interop.IAnsDelegate.
        ///</summary>
        /// <returns>Ans.ComponentSystem.Interop.IAnsDelegate</returns>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        Ans.ComponentSystem.Interop.IAnsDelegate OnInterrupt
        {
            // DispIds 30, 31 and 33 go to the three IAnsDelegate getters, while DispId 32 belongs
            // to StopWaitHandle declared between them. Late-bound callers resolve members only by
            // these numbers, so changing one would make script or IDispatch clients reach a
            // different member or fail to find it.
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        ///<summary>
        ///Property ProgressHandle:
        ///	PROPGET: Returns System.IntPtr.
        ///</summary>
        /// <returns>System.IntPtr</returns>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        System.IntPtr ProgressHandle
        {
            // Returned unmarshaled as IntPtr, like StopWaitHandle, so no conversion or cleanup
            // happens on the managed side. The reference members that follow mix types:
            // AddReference takes two uint ids and GetNumReferences returns a uint, while
            // GetReferencePart and GetReferenceTopo take an int index, so a loop up to the count
            // needs a cast between uint and int.
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearReferences();
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddReference([System.Runtime.InteropServices.InAttribute()] uint partId, [System.Runtime.InteropServices.InAttribute()] uint topoId);
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetNumReferences();
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetReferencePart([System.Runtime.InteropServices.InAttribute()] int index);
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetReferenceTopo([System.Runtime.InteropServices.InAttribute()] int index);
        ///<summary>
        ///Property Status:
        ///	PROPGET: Returns string.
        ///	PROPPUT: Parameters (string)
        ///</summary>
        /// <returns>string</returns>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        string Status
        {
            // Status is the only property of IAnsProgress with both a getter and a setter; the
            // getter converts the returned BSTR into a managed string, frees the BSTR, and turns a
            // null BSTR into null.
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The setter shares DispId 40 with the getter; IDispatch tells them apart by the
            // invoke flag, put versus get, not by number. The value is copied into a fresh BSTR
            // for the call and freed afterwards, and the In attribute marks it as flowing only
            // into the COM object. A null string is passed as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsPropertyChangeEventArgs
    ///</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("A00E6BE6-75D0-4DC0-8E72-0B00B9A6F45E")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsPropertyChangeEventArgs
    {
        ///<summary>
        ///Property DispID:
        ///	PROPGET: Returns uint.
        ///	PROPPUT: Parameters (uint)
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint DispID
        {
            // A typed call to this getter goes through the vtable slot for the property's get
            // accessor, which is declared before the setter; moving the set accessor above the get
            // would swap their slots and break early-bound callers.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The setter takes a uint by value, marked In, so nothing flows back to the caller;
            // the COM object receives the raw 32-bit value unchanged. Setter and getter share
            // DispId 1, the same number that names this property for late-bound callers.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsReference
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("580A50C3-4332-417D-BF58-BCF22BA85D8E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsReference
    {
        ///<summary>
        ///Property PartId:
        ///	PROPGET: Returns uint.
        ///	PROPPUT: Parameters (uint)
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint PartId
        {
            // The uint maps directly to a 32-bit unsigned COM value with no conversion, so any
            // value the object stores comes back bit for bit. A failing HRESULT from the object
            // surfaces as an exception because PreserveSig is not applied.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // Calls made through this typed interface use the vtable directly and never pass
            // through IDispatch, even though the interface is dual, so the DispId here only
            // matters for late-bound clients that look the member up by number.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        ///<summary>
        ///Property GeomReferenceId:
        ///	PROPGET: Returns uint.
        ///	PROPPUT: Parameters (uint)
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        uint GeomReferenceId
        {
            // Getter and setter are declared in that order, giving the getter the earlier vtable
            // slot; the same get-then-set order is kept for every read-write property in this
            // file, and the COM object's layout has to agree with it.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The value is passed In as a plain uint, so a managed caller cannot send a negative
            // number; a value computed as int must be converted, and a checked conversion throws
            // OverflowException for negatives.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        ///<summary>
        ///Property GeomReferenceType:
        ///	PROPGET: Returns uint.
        ///	PROPPUT: Parameters (uint)
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        uint GeomReferenceType
        {
            // Read like the other uint ids of IAnsReference, by a direct vtable call that returns
            // the 32-bit value with no marshaling work and raises an exception on a failing
            // HRESULT.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The setter's DispId 3 matches the getter and the property, so both put and get reach
            // the same member when called by number. The In attribute on the value keeps the call
            // one-way for the argument.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        ///<summary>
        ///Property Version:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        uint Version
        {
            // Version has only a getter, so this interface offers no way to assign it; of the five
            // IAnsReference properties it is the only read-only one, and removing or adding an
            // accessor would shift every vtable slot after it.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        ///<summary>
        ///Property AssemblyId:
        ///	PROPGET: Returns uint.
        ///	PROPPUT: Parameters (uint)
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        uint AssemblyId
        {
            // AssemblyId carries DispId 5 while Clone, declared last, uses DispId 6 and SaveData
            // and LoadData use 7 and 8; the vtable follows declaration order, so these numbers
            // matter only to late-bound callers.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // The uint value crosses as a 32-bit unsigned integer with no conversion. SaveData and
            // LoadData below take their stream as an Interface-marshaled argument marked In, so
            // the object receives a COM pointer for the length of the call and no new reference is
            // handed back to the caller.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Ans.ComponentSystem.Interop.IAnsMultiplatformStream pMPStream);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Ans.ComponentSystem.Interop.IAnsMultiplatformStream pMPStream);
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsReference</returns>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsReference Clone();
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("83909446-101D-464B-9557-58EA4DF2285B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsReferenceColl : System.Collections.IEnumerable
    {
        ///<summary>
        ///Property Count:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            // Count is a uint, the same type as the index taken by the default indexer, so an
            // index loop needs no sign conversion; when Count is zero such a loop runs no times.
            // The interface also derives from IEnumerable, so foreach is available through the
            // DispId -4 GetEnumerator, which the custom marshaler builds from the COM
            // IEnumVARIANT.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddReference([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsReference piReference);
        ///<summary>
        ///Property Default:
        ///	PROPGET: Returns Melmedex.Common.Interop.AnsCoreObjects.IAnsReference.
        ///</summary>
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsReference</returns>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsReference this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            // DispId 0 is the default member of an IDispatch interface, so late-bound callers can
            // index the collection directly without naming this member. The item comes back as an
            // IAnsReference wrapper, and a null pointer from the object becomes null.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <returns>System.Collections.IEnumerator</returns>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl</returns>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl Clone();
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsSingletonContainer
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("F8A8AAAA-FDB6-4696-8259-2418FC9BA4B5")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsSingletonContainer
    {
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TerminateSingleton();
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsSingletonManager
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("85C71B5F-36B6-4CD3-8DBA-1460339E67EB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsSingletonManager
    {
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddSingleton([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsSingletonContainer pIAnsSingletonContainer, [System.Runtime.InteropServices.InAttribute()] ref System.Guid pclsid);
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TermSingletons();
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsTensor
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("36F9DE1B-C6A4-4FB3-9130-DF025AB6AED9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTensor
    {
        ///<summary>
        ///Property At:
        ///	PROPGET: Returns double.
        ///	PROPPUT: Parameters (System.Int32, System.Int32, double)
        ///</summary>
        /// <returns>double</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);
        ///<summary>
        ///Property Symmetric:
        ///	PROPGET: Returns System.Boolean.
        ///	PROPPUT: Parameters (System.Boolean)
        ///</summary>
        /// <returns>System.Boolean</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Symmetric
        {
            // A bool in a COM interface is marshaled by default as VARIANT_BOOL, a 16-bit value
            // where true is -1 and false is 0, not as a 32-bit Win32 BOOL. The getter converts
            // that value back to a managed bool, with any nonzero value read as true.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            // On the way in, the setter turns the managed bool into a VARIANT_BOOL, true as -1 and
            // false as 0. It shares DispId 2 with the getter, and the element access at DispId 1
            // is handled by the separate get_At and set_At methods declared above.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform
    ///</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("9206122B-058F-4E4D-9B3C-8C78CEED6932")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransform
    {
        ///<summary>
        ///Property At:
        ///	PROPGET: Returns double.
        ///	PROPPUT: Parameters (System.Int32, System.Int32, double)
        ///</summary>
        /// <returns>double</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);
        ///<summary>
        ///Property Doubles:
        ///	PROPGET: Returns Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl.
        ///</summary>
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl Doubles
        {
            // The returned IAnsDoubleColl is a runtime callable wrapper; calling
            // Marshal.ReleaseComObject on it releases the COM reference for every managed
            // reference that shares the same wrapper, not just the local one.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ</returns>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ TransformXYZ([System.Runtime.InteropServices.InAttribute()] double dX, [System.Runtime.InteropServices.InAttribute()] double dY, [System.Runtime.InteropServices.InAttribute()] double dZ, [System.Runtime.InteropServices.InAttribute()] bool bUseTranslation);
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform</returns>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform PreMultiply([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piOther);
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform</returns>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform PostMultiply([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piOther);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitSimpleTransform([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.AnsCoreObjects.eAnsTransformType eType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData eAxis, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSimpleTransform(out Melmedex.Common.Interop.AnsCoreObjects.eAnsTransformType eType, out Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData eAxis, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object vtVal);
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform</returns>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform Clone();
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformColl
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("3826F622-84BE-451F-B870-240BF1DEEE6F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransformColl : System.Collections.IEnumerable
    {
        ///<summary>
        ///Property Count:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            // Count is read-only and a uint; Clear with DispId 10 and RemoveAt with DispId 7 are
            // declared after GetEnumerator, so their vtable slots follow that order regardless of
            // the DispId numbers. RemoveAt takes a uint index, so a negative index cannot be
            // passed without an explicit conversion.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTransform([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform piReference);
        ///<summary>
        ///Property Default:
        ///	PROPGET: Returns Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform.
        ///</summary>
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform</returns>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            // As the default DispId 0 member, this indexer lets late-bound callers write the
            // collection followed by an index; the result is wrapped as IAnsTransform, or null
            // when the object returns no pointer. AddTransform takes its item as an
            // Interface-marshaled pointer, so a managed implementation of IAnsTransform is passed
            // through a COM callable wrapper.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <returns>System.Collections.IEnumerator</returns>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAt([System.Runtime.InteropServices.InAttribute()] uint ulItemIdx);
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformIUO
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("0f651113-0b80-4cc0-afcd-dd5887ddafbb")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransformIUO
    {
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetAsArray([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutAsArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetAs2DArray([System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PutAs2DArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformableCoordinateSystem
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("61945F42-A198-4747-8DF7-E48C54BA5598")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsTransformableCoordinateSystem
    {
        ///<summary>
        ///Property BaseCoordinateSystem:
        ///	PROPGET: Returns Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem.
        ///	PROPPUT: Parameters (Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem)
        ///</summary>
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem BaseCoordinateSystem
        {
            // The getter returns the base coordinate system as an IAnsCoordinateSystem wrapper, or
            // null if the object returns a null pointer; the property has a setter as well, making
            // it the only writable member of this interface.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;

            // The setter passes the new value as a COM interface pointer marked In; a managed
            // object that is not itself a COM wrapper is exposed through a COM callable wrapper
            // for the call. Setter and getter share DispId 1 and are told apart by the put and get
            // invoke flags.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        ///<summary>
        ///Property TransformedCoordinateSystem:
        ///	PROPGET: Returns Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem.
        ///</summary>
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem TransformedCoordinateSystem
        {
            // This getter has no setter, so the transformed system can only be read; it comes back
            // as an IAnsCoordinateSystem wrapper or null, marshaled the same way as
            // BaseCoordinateSystem.
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        ///<summary>
        ///Property Transforms:
        ///	PROPGET: Returns Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformColl.
        ///</summary>
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformColl</returns>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformColl Transforms
        {
            // Transforms returns an IAnsTransformColl, whose AddTransform, RemoveAt and Clear
            // members are declared in this file. TransformCoordinateSystem below takes the number
            // of transforms to apply as a uint, so a negative count cannot be expressed from
            // managed code without an explicit conversion.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem</returns>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsCoordinateSystem TransformCoordinateSystem([System.Runtime.InteropServices.InAttribute()] uint iNumTransformsToApply);
        /// <returns>Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformableCoordinateSystem</returns>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformableCoordinateSystem Clone();
    }

    ///<summary>
    ///Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl
    ///</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("A65B3641-0E67-4E3D-9280-D1010A94DFB2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsUINTColl : System.Collections.IEnumerable
    {
        ///<summary>
        ///Property Count:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            // Count and the default indexer are both uint, and Add takes a uint, so values from 0
            // to 4294967295 pass unchanged; like the other collections here, the interface derives
            // from IEnumerable and gets foreach support from the DispId -4 GetEnumerator and its
            // custom marshaler.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        ///<summary>
        ///Property Default:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        uint this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            // DispId 0 makes this indexer the default member for late-bound callers, and it
            // returns the stored uint directly with no wrapper. get_FindItem is declared as a
            // method with DispId 3 because it takes an argument, and Clear with DispId 4 is
            // declared last, so it occupies the final vtable slot of this interface.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <returns>System.Collections.IEnumerator</returns>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] uint iNewVal);
        ///<summary>
        ///Property FindItem:
        ///	PROPGET: Returns uint.
        ///</summary>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint get_FindItem([System.Runtime.InteropServices.InAttribute()] uint bszItem);
        /// <returns>void</returns>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
    }
}

#pragma warning restore 1591
