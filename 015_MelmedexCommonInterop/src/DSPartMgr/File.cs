/*
 * Declares managed views of native COM interfaces for a part manager's object model, so .NET code
 * can hold and call COM objects directly. The runtime binds each interface to a native object by
 * its Guid and routes each call through the object's virtual table in declaration order. The
 * interfaces fall into groups: collections with Count, item access, Add, Remove and Clear;
 * cursor-style enumerators with Next, Skip, Reset and Clone; and data interfaces for extended
 * color attributes, their collection and container, and named selections. None of them holds
 * managed state, and every call crosses into native code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// With ComImport, the runtime binds this interface by its Guid and calls members by their slot
    /// in the native virtual table, so the declaration order must match the native layout:
    /// reordering, inserting or removing a member shifts every later call onto the wrong native
    /// method. Because the type is IUnknown-only, the DispIds here are never used to bind calls.
    /// </summary>
    [ComImport()]
    [Guid("9ad678da-4d9b-43f5-936f-f6473a3bb8dc")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmComponentColl
    {

        /// <summary>
        /// The count is unsigned, so a loop over it should use a uint index, otherwise a signed
        /// comparison or a cast can cause problems.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Item access is a plain method here rather than an indexer, and this collection declares
        /// no GetEnumerator, so callers loop over Count and call this method rather than using
        /// foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return:MarshalAs(UnmanagedType.Interface)]
        IPmComponent get_Item([In] uint uiNum);

        /// <summary>
        /// The component is passed as a COM interface pointer, so the argument must be a COM object
        /// that implements IPmComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);

        /// <summary>
        /// Without PreserveSig, a failing HRESULT from this or any other member here is thrown as a
        /// COMException instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Clear();
    }


    /// <summary>
    /// Follows the usual COM enumerator pattern: an internal cursor that Next advances, Skip jumps
    /// over, Reset rewinds and Clone duplicates.
    /// </summary>
    [ComImport]
    [Guid("23ed3347-970c-4449-bbbd-a37b9b14c830")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAssemblies
    {

        /// <summary>
        /// Hands back the next assembly through ppiAsm and reports in puiFetched how many were
        /// produced. The HRESULT is not returned, and S_FALSE counts as success and raises no
        /// exception, so a caller must check puiFetched to detect the end rather than wait for an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAssembly ppiAsm, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        /// <summary>
        /// Rewinds the cursor so that the next call to Next starts again from the first element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        /// <summary>
        /// By COM enumerator convention, the clone has its own cursor at the current position, so
        /// advancing one enumerator does not move the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAssemblies ppiEnumAssemblies);
    }


    [ComImport]
    [Guid("eb017397-9d51-4084-b1b8-64d04e716a96")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAttributes
    {

        /// <summary>
        /// The fetched count is the only end-of-sequence signal visible to managed code; a loop
        /// such as "do { Next(1, out a, out n); } while (n == 1)" must not use the element from the
        /// call that reports n as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAttribute ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAttributes ppiEnumParams);
    }


    /// <summary>
    /// Enumerates IPmColorAttributeCOM objects with the same cursor protocol as the other
    /// enumerators in this namespace.
    /// </summary>
    [ComImport]
    [Guid("86ac7579-b7cd-4205-ad96-5cddda71e256")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumColorAttributeCOM
    {

        /// <summary>
        /// Each element fetched arrives as a new runtime-callable wrapper; releasing it early with
        /// Marshal.ReleaseComObject is the caller's choice, not something the enumerator does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmColorAttributeCOM ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumColorAttributeCOM ppiEnumParams);
    }


    [ComImport]
    [Guid("c565b305-035e-4283-bbcb-342be4f606dc")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumComponents
    {

        /// <summary>
        /// When uiNum is 1, puiFetched is 1 if a component was produced and 0 at the end of the
        /// sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmComponent ppiComps, out uint puiFetched);

        /// <summary>
        /// Moves the cursor forward by uiNum elements without returning them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumComponents ppiEnumComps);
    }


    [ComImport]
    [Guid("72a341fa-4c9c-40eb-8059-7b083912628e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumExtColorAttributeCOM
    {

        /// <summary>
        /// Yields the same IPmExtColorAttributeCOM type that IPmExtColorAttributeCollCOM holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmExtColorAttributeCOM ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumExtColorAttributeCOM ppiEnumParams);
    }


    [ComImport]
    [Guid("c0b62070-1d9e-44a1-89ad-97266f24db8a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelectionCOM
    {

        /// <summary>
        /// Elements here are IPmNamedSelectionCOM objects, which are a separate interface with its
        /// own Guid from the IPmNamedSelection objects of IPmEnumNamedSelections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmNamedSelectionCOM ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumNamedSelectionCOM ppiEnumParams);
    }


    [ComImport]
    [Guid("74e0be5d-af53-4baf-95a2-a09cd46e5887")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelections
    {

        /// <summary>
        /// Elements here are IPmNamedSelection objects, whose Name can be written and which expose
        /// Selections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmNamedSelection ppiVals, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumNamedSelections ppiEnumSels);
    }


    [ComImport]
    [Guid("a81263e5-dcec-4c38-85ff-474448463827")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParameters
    {

        /// <summary>
        /// The managed declaration has a single out slot, so whatever uiNum is, at most one
        /// parameter object comes back to managed code per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmParameter ppiParams, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParameters ppiEnumParams);
    }


    [ComImport]
    [Guid("01e9ab86-8071-458a-8143-e82dec21ace0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParts
    {

        /// <summary>
        /// The fetched-count parameter is named puiFetch here rather than puiFetched; only the slot
        /// position matters to the runtime, so the name has no effect on binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmPart ppiPart, out uint puiFetch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParts ppiEnumParts);
    }


    [ComImport]
    [Guid("7473abba-5b3b-4e8b-ac94-85dd069482d7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumPlanes
    {

        /// <summary>
        /// Yields one IPmPlane per call, with the fetched count showing whether a plane was
        /// produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmPlane ppiPlane, out uint puiFetch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumPlanes ppiEnumPlanes);
    }


    [ComImport]
    [Guid("cbb0ae34-020a-4216-ae49-cbebea25b0be")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumSelections
    {

        /// <summary>
        /// Yields IPmSelection objects with the same Next, Skip, Reset and Clone protocol.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmSelection ppiVals, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumSelections ppiEnumSels);
    }


    /// <summary>
    /// A dual interface, so it can be called through its virtual table or late-bound through
    /// IDispatch using these DispIds. For the virtual table, the runtime places the four IDispatch
    /// methods before the members declared here.
    /// </summary>
    [ComImport]
    [Guid("6d700cbc-beec-4596-a890-ec1a82436f9d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCOM
    {

        /// <summary>
        /// The marshaler converts the returned BSTR into a managed string and frees the native
        /// copy.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
        }


        /// <summary>
        /// The topology ids come back as a collection object from AnsCoreObjects, not as a managed
        /// array.
        /// </summary>
        [DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
        }


        /// <summary>
        /// Returns all three channels in one native call, while Red, Green and Blue below each need
        /// a call of their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void GetColor(out byte pucRed, out byte pucGreen, out byte pucBlue);

        /// <summary>
        /// Each channel is a byte, so its values range from 0 to 255.
        /// </summary>
        [DispId(4)]
        byte Red
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }


        [DispId(5)]
        byte Green
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }


        [DispId(6)]
        byte Blue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

    }


    /// <summary>
    /// Inheriting IEnumerable lets C# foreach work over this collection through GetEnumerator
    /// below, as well as through the Count and indexer pair.
    /// </summary>
    [ComImport]
    [Guid("53ec0695-b1e4-4f31-b712-24129995bc89")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCollCOM : IEnumerable
    {

        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }


        /// <summary>
        /// DispId 0 marks this indexer as the default member for late-bound callers.
        /// </summary>
        [DispId(0)]
        IPmExtColorAttributeCOM this[[In] uint uiNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
        }


        /// <summary>
        /// DispId -4 is the standard new-enumerator id; the custom marshaler wraps the native
        /// IEnumVARIANT that is returned in a managed IEnumerator, so each item foreach yields has
        /// to be cast to IPmExtColorAttributeCOM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return:MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In][MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clear();
    }


    [ComImport]
    [Guid("87f7ad7d-09ff-4323-a5a4-65c88083a6ce")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeContainerCOM
    {

        /// <summary>
        /// Takes a name, a single topology id and three color bytes in one call, and returns the
        /// resulting IPmExtColorAttributeCOM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return:MarshalAs(UnmanagedType.Interface)]
        IPmExtColorAttributeCOM CreateOrAddTopoIdToColorAttribute([In][MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint uiTopoId, [In] byte ucRed, [In] byte ucGreen, [In] byte ucBlue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Clear();

        /// <summary>
        /// Looks up an attribute by one topology id; the result is an interface reference the
        /// caller should check for null before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return:MarshalAs(UnmanagedType.Interface)]
        IPmExtColorAttributeCOM GetColorAttributeFromTopoId([In] uint uiTopoId);

        /// <summary>
        /// Takes only a topology id, not an attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RemoveTopoId([In] uint uiTopoId);

        /// <summary>
        /// Gives access to the held attributes as an IPmExtColorAttributeCollCOM, which supports
        /// Count, indexing and foreach.
        /// </summary>
        [DispId(5)]
        IPmExtColorAttributeCollCOM ColorAttributes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }


    [ComImport]
    [Guid("3c2e891a-755c-45ee-b204-ba021099cbfe")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelection
    {

        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
            // Unlike the Name of IPmNamedSelectionCOM, this name can be written; the managed
            // string is sent to the native side as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param:In]
            [param:MarshalAs(UnmanagedType.BStr)]
            set;
        }


        /// <summary>
        /// Each selection entry is a pair of a part id and a topology id, both passed as unsigned
        /// integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddSelection([In] uint uiPartId, [In] uint uiTopoId);

        [DispId(3)]
        IPmSelectionColl Selections
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
        }


        /// <summary>
        /// Dimension is a signed int, unlike the unsigned ids and counts used elsewhere in these
        /// interfaces.
        /// </summary>
        [DispId(4)]
        int Dimension
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

    }


    [ComImport]
    [Guid("8acef9f5-99c1-4803-a0a7-92b6202e50b7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelectionCOM
    {

        /// <summary>
        /// Exposes topology ids only, with no part ids, unlike AddSelection in IPmNamedSelection.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return:MarshalAs(UnmanagedType.Interface)]
            get;
        }


        [DispId(2)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return:MarshalAs(UnmanagedType.BStr)]
            get;
        }


        /// <summary>
        /// OrderId is the only writable member of this interface; its setter takes the value as an
        /// input-only uint.
        /// </summary>
        [DispId(3)]
        uint OrderId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param:In]
            set;
        }
    }
}
