/*
 * Declares the COM interfaces through which managed code works with a parameter and attribute
 * server. It covers double arrays grouped in a bounded, scaled container, trees of attributes
 * shaped by templates, typed attribute values, int-valued boolean parameters and named
 * configurations. Each interface is a dual interface imported by GUID: early-bound calls go
 * through vtable slots in member order, and late-bound callers use the DispIds. Objects lead to
 * one another: a manager or collection yields attributes, an attribute yields its template and
 * values, and a value yields an IDispatch container that the caller casts to a concrete interface.
 * Failing HRESULTs are thrown as managed exceptions.
 */
namespace Melmedex.Common.Interop
{
    namespace ParameterManager
    {
        // Interface Declaration - IArrayBasedItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("16893830-3b45-40c1-bdf6-ceb9758d5fde")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IArrayBasedItf
        {
            /// <summary>
            /// The vtable slots follow the order of the members below. Moving, adding or removing a
            /// member shifts every later slot, so early-bound calls reach the wrong server method
            /// even though the DispIds still work for late binding. AddArray hands the server an
            /// IArrayItf interface pointer.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void AddArray([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.ParameterManager.IArrayItf pArray);

            /// <summary>
            /// Takes no arguments and returns nothing, so success or failure is visible only
            /// through the HRESULT, as an exception.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void ClearArrays();

            /// <summary>
            /// The per-index members below take a plain int whose base this declaration does not
            /// fix; NumArrays is the count to check such an index against.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            int NumArrays
            {
                // Only a getter is declared, so C# code that assigns NumArrays does not compile.
                [global::System.Runtime.InteropServices.DispId(3)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// get_Array, get_ArraySize and the get_/set_ pairs below are ordinary methods because
            /// only a DispId-0 property is imported as a C# indexer. Other parameterised COM
            /// properties become methods, and a pair sharing one DispId is the get and put side of
            /// the same indexed property.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Melmedex.Common.Interop.ParameterManager.IArrayItf get_Array([global::System.Runtime.InteropServices.In] int lIndex);

            /// <summary>
            /// Returns an int for lIndex directly, without first fetching the IArrayItf at that
            /// index.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            int get_ArraySize([global::System.Runtime.InteropServices.In] int lIndex);

            /// <summary>
            /// The getter half of the indexed Distribution property; it shares DispId 6 with
            /// set_Distribution and returns an interface pointer wrapped for managed use.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            global::Melmedex.Common.Interop.ParameterManager.IDistributionItf get_Distribution([global::System.Runtime.InteropServices.In] int lIndex);

            /// <summary>
            /// The setter half of DispId 6. The index comes first and the new value last, following
            /// the COM put convention in which the assigned value is the final parameter.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void set_Distribution([global::System.Runtime.InteropServices.In] int lIndex, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.ParameterManager.IDistributionItf newVal);

            /// <summary>
            /// UpperBound (DispId 7) uses the same per-index get/put pattern as Distribution, but
            /// with a double value.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            double get_UpperBound([global::System.Runtime.InteropServices.In] int lIndex);

            /// <summary>
            /// The put side of DispId 7, with the index first and the new double last.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void set_UpperBound([global::System.Runtime.InteropServices.In] int lIndex, [global::System.Runtime.InteropServices.In] double newVal);

            /// <summary>
            /// LowerBound (DispId 8) mirrors UpperBound as a per-index double.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            double get_LowerBound([global::System.Runtime.InteropServices.In] int lIndex);

            /// <summary>
            /// The put side of DispId 8; this declaration enforces no order between the two bounds.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void set_LowerBound([global::System.Runtime.InteropServices.In] int lIndex, [global::System.Runtime.InteropServices.In] double newVal);

            /// <summary>
            /// ScaleFactor and Offset take no index, so they are imported as normal C# properties
            /// with a get and a set under one DispId.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(9)]
            double ScaleFactor
            {
                [global::System.Runtime.InteropServices.DispId(9)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                // [In] on the setter value marks it as passed only toward the server, so no
                // marshaling back is requested.
                [global::System.Runtime.InteropServices.DispId(9)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                set;
            }

            /// <summary>
            /// Offset follows the same unindexed read/write shape as ScaleFactor, under DispId 10.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(10)]
            double Offset
            {
                [global::System.Runtime.InteropServices.DispId(10)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                [global::System.Runtime.InteropServices.DispId(10)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                set;
            }

            /// <summary>
            /// Nature and Access declare getters only, so managed code can read them but not change
            /// them through this interface.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(11)]
            global::Melmedex.Common.Interop.parameternature.ParameterNature Nature
            {
                [global::System.Runtime.InteropServices.DispId(11)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Returns the ParameterAccess enum, which crosses the boundary as its underlying
            /// integer.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(12)]
            global::Melmedex.Common.Interop.parameteraccess.ParameterAccess Access
            {
                [global::System.Runtime.InteropServices.DispId(12)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }
        }

        // Interface Declaration - IArrayItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("0ae8edce-4d1d-46be-90d3-328c34eb243a")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IArrayItf
        {
            /// <summary>
            /// IArrayItf is a read-only view of one array: a count, positional double values and an
            /// identifier. None of its members changes the array.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            int Count
            {
                [global::System.Runtime.InteropServices.DispId(1)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Each call returns one double, so reading n values costs n calls across the COM
            /// boundary. The parameter name marks the index as 0-based, which gives a loop from 0
            /// to Count − 1.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            double get_Value([global::System.Runtime.InteropServices.In] int lIndex0Based);

            /// <summary>
            /// ID has no setter, so it cannot be changed from managed code through this interface.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            string ID
            {
                // The marshaler turns the returned BSTR into a managed string and frees the BSTR.
                [global::System.Runtime.InteropServices.DispId(3)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                get;
            }
        }

        // Interface Declaration - IArrayTypeItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("15995f3c-0b4c-4a01-b496-2b64d85eb7fb")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IArrayTypeItf
        {
            /// <summary>
            /// IArrayTypeItf pairs an IAttributeItf with an attributetypes.Types code; both are
            /// getters only.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeItf ArrayValue
            {
                [global::System.Runtime.InteropServices.DispId(1)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// The Types code is marshaled as its underlying integer, so it must keep the same
            /// numbering as the server.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            global::Melmedex.Common.Interop.attributetypes.Types AttributeValueType
            {
                [global::System.Runtime.InteropServices.DispId(2)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }
        }

        // Interface Declaration - IAttributeCollectionItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("fa85f5d4-4ed9-4391-ba43-f85fd6e3059a")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IAttributeCollectionItf
        {
            /// <summary>
            /// DispId 0 is DISPID_VALUE, the default member, so late-bound clients can index the
            /// collection directly. IndexerName("Item") is the name under which the indexer appears
            /// outside C#.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(0)]
            [global::System.Runtime.CompilerServices.IndexerName("Item")]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeItf this[[global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vt_Idx0BasedOrID]
            {
                // The key is marshaled as a VARIANT (UnmanagedType.Struct on an object), so a
                // boxed int and a string reach the server as different VARIANT types and can be
                // told apart.
                [global::System.Runtime.InteropServices.DispId(0)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Count is read-only, with no setter.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            int Count
            {
                [global::System.Runtime.InteropServices.DispId(1)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Takes no arguments and returns the new attribute's interface. The caller then fills
            /// it in through IAttributeItf, for example by setting Name.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeItf AddAttribute();

            /// <summary>
            /// Clear takes no arguments; the bare HRESULT is its only result.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void Clear();

            /// <summary>
            /// Remove takes the same VARIANT key form as the Item indexer, so both positions and
            /// IDs can be passed as an object.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void Remove([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vt_Idx0BasedOrID);

            /// <summary>
            /// Filter returns another IAttributeCollectionItf, which has its own Filter, so filters
            /// can be chained: manager.Filter(f1, s1, false).Filter(f2, s2, true). A bool in a COM
            /// interface marshals as VARIANT_BOOL by default, so true crosses the boundary as -1.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(5)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeCollectionItf Filter([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.filterflags.FilterFlags flags, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSearchString, [global::System.Runtime.InteropServices.In] bool vbInverse);
        }

        // Interface Declaration - IAttributeItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("1ebc3849-7de4-4258-9234-9e98f2fe4c34")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IAttributeItf
        {
            /// <summary>
            /// IAttributeItf is one node in a tree: Parent leads upward, while AttributeTemplate
            /// and get_AttributeValue lead to the node's template and values. Name is read/write,
            /// with both directions marshaled as BSTR.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            string Name
            {
                [global::System.Runtime.InteropServices.DispId(1)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                // The setter marshals the managed string as a BSTR passed in only; the server
                // receives a copy and the managed string is untouched.
                [global::System.Runtime.InteropServices.DispId(1)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                set;
            }

            /// <summary>
            /// Count is a getter only.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            int Count
            {
                [global::System.Runtime.InteropServices.DispId(2)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Parent returns another IAttributeItf, so repeated reads climb the tree. A null
            /// interface pointer from the server arrives as null.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeItf Parent
            {
                [global::System.Runtime.InteropServices.DispId(3)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Takes no arguments and returns nothing, so failure shows up only as an exception
            /// from its HRESULT.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void CommitTemplate();

            /// <summary>
            /// The destination is passed in, not returned, so the caller must create it beforehand,
            /// for example with IAttributeCollectionItf.AddAttribute. The parameter name asks for
            /// an empty attribute.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void CopyTo([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.ParameterManager.IAttributeItf pEmptyAttributeTo);

            /// <summary>
            /// AttributeTemplate has only a getter; the template is changed through its own
            /// IAttributeTemplateItf methods, not by assigning a new one.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(6)]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeTemplateItf AttributeTemplate
            {
                [global::System.Runtime.InteropServices.DispId(6)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Takes a VARIANT key like the collection indexer. It is a plain method because this
            /// interface has no DispId-0 default member to be imported as an indexer.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(7)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeValueItf get_AttributeValue([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vtIndex0BasedOrValueName);

            /// <summary>
            /// Unlike Name, ID declares no setter.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(8)]
            string ID
            {
                [global::System.Runtime.InteropServices.DispId(8)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }
        }

        // Interface Declaration - IAttributeManagerItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("f54d8061-829d-4648-929b-7db634cf80d0")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IAttributeManagerItf
        {
            /// <summary>
            /// IAttributeManagerItf is shaped like a reduced collection: a default Item indexer,
            /// Filter and Count. It declares no AddAttribute, Clear or Remove; those are declared
            /// on the IAttributeCollectionItf that Filter returns.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(0)]
            [global::System.Runtime.CompilerServices.IndexerName("Item")]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeItf this[[global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vt_Idx0BasedOrID]
            {
                // Uses the same VARIANT key marshaling as IAttributeCollectionItf's indexer, and
                // DispId 0 again makes it the default member.
                [global::System.Runtime.InteropServices.DispId(0)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// The DispIds differ from IAttributeCollectionItf: Filter is 1 here and 5 there, and
            /// Count is 2 here and 1 there. Late-bound code must look up ids per interface instead
            /// of reusing them.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            global::Melmedex.Common.Interop.ParameterManager.IAttributeCollectionItf Filter([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.filterflags.FilterFlags flags, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSearchString, [global::System.Runtime.InteropServices.In] bool vbInverse);

            /// <summary>
            /// Count is read-only, here under DispId 2.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            int Count
            {
                [global::System.Runtime.InteropServices.DispId(2)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }
        }

        // Interface Declaration - IAttributeTemplateItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("182e3c79-400c-4798-b516-e545203d278d")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IAttributeTemplateItf
        {
            /// <summary>
            /// IAttributeTemplateItf holds positional entries, each a Types code with a BSTR name.
            /// AddAttributeValueType supplies both halves of one entry at once.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void AddAttributeValueType([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.attributetypes.Types t, [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);

            /// <summary>
            /// The two halves of an entry are read by separate calls at the same position.
            /// Enumerating means looping i from 0 to Count − 1 and calling both getters, which
            /// costs two calls per entry.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            global::Melmedex.Common.Interop.attributetypes.Types get_AttributeValueType([global::System.Runtime.InteropServices.In] int lIndex0Based);

            /// <summary>
            /// The marshaler converts the returned BSTR to a managed string and frees it.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            string get_AttributeValueName([global::System.Runtime.InteropServices.In] int lIndex0Based);

            /// <summary>
            /// Count is the upper limit for the lIndex0Based parameters on this interface; it
            /// declares a getter only.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(4)]
            int Count
            {
                [global::System.Runtime.InteropServices.DispId(4)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Clear and RemoveAttributeValueType change the entries. Any position remembered from
            /// before such a call should be checked against a fresh Count.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void Clear();

            /// <summary>
            /// Removes by 0-based position, not by name, so the caller locates a name by scanning
            /// get_AttributeValueName first.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void RemoveAttributeValueType([global::System.Runtime.InteropServices.In] int lIndex0Based);
        }

        // Interface Declaration - IAttributeValueItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("65beb535-4d3d-4d72-9a8c-e85e6e1060f1")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IAttributeValueItf
        {
            /// <summary>
            /// IAttributeValueItf: Name is read/write, AttributeValueType is read-only, and the
            /// data itself sits behind ValueContainer.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            string Name
            {
                [global::System.Runtime.InteropServices.DispId(1)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                [global::System.Runtime.InteropServices.DispId(1)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                set;
            }

            /// <summary>
            /// The getter returns the Types code as its underlying integer; no setter is declared,
            /// so the type cannot be changed here.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            global::Melmedex.Common.Interop.attributetypes.Types AttributeValueType
            {
                [global::System.Runtime.InteropServices.DispId(2)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// ValueContainer comes back as an IDispatch pointer typed as object. Casting it to a
            /// COM interface such as IBooleanItf performs a QueryInterface and throws
            /// InvalidCastException if the object does not implement that interface.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            object ValueContainer
            {
                [global::System.Runtime.InteropServices.DispId(3)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }
        }

        // Interface Declaration - IBooleanItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("a2695372-3b0f-4de5-8414-3d2c6dabcdc9")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IBooleanItf
        {
            /// <summary>
            /// All four values are int rather than bool, so the interface leaves the encoding of
            /// each value to the server. FirstValue, SecondValue, CurrentValue and InitialValue are
            /// each read/write under their own DispId.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            int FirstValue
            {
                [global::System.Runtime.InteropServices.DispId(1)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                // [In] on the value means it is passed to the server only; no marshaling back is
                // requested.
                [global::System.Runtime.InteropServices.DispId(1)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                set;
            }

            [global::System.Runtime.InteropServices.DispId(2)]
            int SecondValue
            {
                [global::System.Runtime.InteropServices.DispId(2)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                [global::System.Runtime.InteropServices.DispId(2)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                set;
            }

            /// <summary>
            /// CurrentValue and InitialValue are separate properties, so writing one does not write
            /// the other through this interface.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            int CurrentValue
            {
                [global::System.Runtime.InteropServices.DispId(3)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                [global::System.Runtime.InteropServices.DispId(3)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                set;
            }

            [global::System.Runtime.InteropServices.DispId(4)]
            int InitialValue
            {
                [global::System.Runtime.InteropServices.DispId(4)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
                [global::System.Runtime.InteropServices.DispId(4)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                [param: global::System.Runtime.InteropServices.In]
                set;
            }

            /// <summary>
            /// Nature and Access have the same getter-only shape as on IArrayBasedItf, but with
            /// DispIds 5 and 6 instead of 11 and 12.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(5)]
            global::Melmedex.Common.Interop.parameternature.ParameterNature Nature
            {
                [global::System.Runtime.InteropServices.DispId(5)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            [global::System.Runtime.InteropServices.DispId(6)]
            global::Melmedex.Common.Interop.parameteraccess.ParameterAccess Access
            {
                [global::System.Runtime.InteropServices.DispId(6)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }
        }

        // Interface Declaration - IConfigurationManagerItf
        [global::System.Runtime.InteropServices.ComImport]
        [global::System.Runtime.InteropServices.Guid("bfbc17f0-1eff-4db3-82eb-a489cd792753")]
        [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
        public interface IConfigurationManagerItf
        {
            /// <summary>
            /// NewConfiguration is a getter with no setter that returns a BSTR, the same string
            /// type ActivateConfiguration accepts as bsConfigId.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(1)]
            string NewConfiguration
            {
                [global::System.Runtime.InteropServices.DispId(1)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// The id is marshaled as a BSTR passed in only. If the server rejects it with a
            /// failing HRESULT, the call throws.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void ActivateConfiguration([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsConfigId);

            /// <summary>
            /// Takes no arguments, so it acts on whatever state the server holds as current. The
            /// interface does not enforce any order among the configuration calls.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void SaveCurrentConfiguration();

            /// <summary>
            /// ActiveConfiguration is read-only; selecting a configuration happens only through
            /// ActivateConfiguration.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(4)]
            string ActiveConfiguration
            {
                [global::System.Runtime.InteropServices.DispId(4)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
                get;
            }

            /// <summary>
            /// Like SaveCurrentConfiguration, it takes no arguments and reports only through its
            /// HRESULT.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            void RestoreBaseConfiguration();
        }
    }
}
