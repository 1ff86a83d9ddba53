/*
 * Declares managed views of two existing COM interfaces, one for a single tree node and one for a
 * collection of nodes, so .NET code can call a COM tree component through interop. The node
 * interface links to other nodes through properties typed as IWBTreeNode itself. Its members pass
 * strings as BSTRs, flags as bools and loosely typed values as VARIANTs. The collection interface
 * adds, indexes, removes and enumerates those nodes, and its enumerator is converted from the COM
 * side into a .NET IEnumerator. Both interfaces are dual, so each member is reachable by vtable
 * slot or by its DispId through IDispatch.
 */
namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface instead of
    /// defining a new one. For an imported interface the runtime assigns vtable slots in
    /// declaration order, so members must not be reordered, inserted or removed, or calls land on
    /// the wrong native slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("5CD2D99C-82A6-46cd-94DA-AE5EA3092739")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBTreeNode
    {
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, so a late-bound reference to the node
        /// object with no member name reads or writes this string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string _ObjectDefault
        {
            // Each accessor repeats its property's DispId, so a get and a set through IDispatch
            // resolve to the same dispatch member. The BStr marshaling converts between a managed
            // string and a COM BSTR in both directions.
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Child and the other IWBTreeNode-typed links return interface pointers that the runtime
        /// wraps in runtime callable wrappers. Walking the tree therefore creates a managed wrapper
        /// for each native node reached.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        IWBTreeNode Child
        {
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Declared as a settable 32-bit int. The marshaling attributes add no conversion, so the
        /// value crosses as a plain integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int Children
        {
            [System.Runtime.InteropServices.DispId(2)]
            get;
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A bool in a COM interface is marshaled by default as a VARIANT_BOOL, where true is -1.
        /// That default also covers the other flags declared below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        bool Expanded
        {
            [System.Runtime.InteropServices.DispId(3)]
            get;
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so any managed value is
        /// accepted here. Which kinds the COM side accepts for an image is not enforced by this
        /// declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object ExpandedImage
        {
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(5)]
        IWBTreeNode FirstSibling
        {
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(6)]
        string FullPath
        {
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispId(7)]
        object Image
        {
            [System.Runtime.InteropServices.DispId(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Index is a plain int on the node itself. The collection's indexers below instead take an
        /// object that is wrapped in a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        int Index
        {
            [System.Runtime.InteropServices.DispId(8)]
            get;
            [System.Runtime.InteropServices.DispId(8)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Key crosses as a BSTR. Any rule on its uniqueness or format is up to the COM
        /// implementation, not this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        string Key
        {
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispId(10)]
        IWBTreeNode LastSibling
        {
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(11)]
        IWBTreeNode Next
        {
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(12)]
        IWBTreeNode Parent
        {
            [System.Runtime.InteropServices.DispId(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(12)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(13)]
        IWBTreeNode Previous
        {
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(14)]
        IWBTreeNode Root
        {
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(14)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(15)]
        bool Selected
        {
            [System.Runtime.InteropServices.DispId(15)]
            get;
            [System.Runtime.InteropServices.DispId(15)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        [System.Runtime.InteropServices.DispId(16)]
        object SelectedImage
        {
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(16)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(17)]
        bool Sorted
        {
            [System.Runtime.InteropServices.DispId(17)]
            get;
            [System.Runtime.InteropServices.DispId(17)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The Tag getter and setter and the Let_Tag method further down all carry DispId 18.
        /// Late-bound callers therefore reach one dispatch member, while early-bound callers use
        /// separate vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        object Tag
        {
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.InteropServices.DispId(18)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        [System.Runtime.InteropServices.DispId(19)]
        string Text
        {
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(19)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.InteropServices.DispId(20)]
        bool Visible
        {
            [System.Runtime.InteropServices.DispId(20)]
            get;
            [System.Runtime.InteropServices.DispId(20)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The result is marshaled as an IDispatch pointer and surfaces as object, so callers get a
        /// late-bound COM object rather than a typed interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object CreateDragImage();

        /// <summary>
        /// PreserveSig is not applied, so a failing HRESULT from this or any other member becomes a
        /// managed exception. The bool is the method's return value, not a status code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        bool EnsureVisible();

        /// <summary>
        /// BackColor is hidden from IntelliSense by EditorBrowsable Never but still occupies its
        /// vtable slot, so it must stay declared here. Its value crosses as a raw pointer-sized
        /// integer with no color conversion applied.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        System.IntPtr BackColor
        {
            [System.Runtime.InteropServices.DispId(23)]
            get;
            [System.Runtime.InteropServices.DispId(23)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        [System.Runtime.InteropServices.DispId(24)]
        bool Bold
        {
            [System.Runtime.InteropServices.DispId(24)]
            get;
            [System.Runtime.InteropServices.DispId(24)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        [System.Runtime.InteropServices.DispId(25)]
        bool Checked
        {
            [System.Runtime.InteropServices.DispId(25)]
            get;
            [System.Runtime.InteropServices.DispId(25)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Like BackColor, ForeColor is hidden from IntelliSense and passed as a raw pointer-sized
        /// value. It keeps its position so the slots after it, Let_Tag, NextSelected and get_Rect,
        /// stay aligned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        System.IntPtr ForeColor
        {
            [System.Runtime.InteropServices.DispId(26)]
            get;
            [System.Runtime.InteropServices.DispId(26)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Let_Tag takes its value as an in-only VARIANT and returns nothing. Its position after
        /// ForeColor, not next to Tag, fixes which vtable slot it calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        void Let_Tag(
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            object pvTag
        );

        /// <summary>
        /// The link returns another IWBTreeNode, so a caller can follow it from node to node. When
        /// the chain ends is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        IWBTreeNode NextSelected
        {
            [System.Runtime.InteropServices.DispId(27)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(27)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This is declared as a method rather than a property because it takes an argument. The
        /// argument is passed by reference as a VARIANT, so the caller must supply a variable, not
        /// a literal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBRect get_Rect(
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object pbTextOnly
        );
    }

    /// <summary>
    /// IWBTreeNodes derives from IEnumerable so managed code can use foreach over the collection.
    /// The enumeration itself comes from the DispId -4 member at the end of the interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3B780E30-63D8-43f9-A039-B47012C4132A")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBTreeNodes : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is declared settable like the node properties. Nothing in this declaration ties
        /// its value to the result of Add, Remove or Clear.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count
        {
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This indexer is the collection's default member (DispId 0). Its index is an object
        /// marshaled as a VARIANT, so an int or a string both compile, and the COM side decides
        /// which kinds it resolves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        IWBTreeNode this[
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            object Index
        ]
        {
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// All six arguments are ref VARIANTs, so each must be passed as a variable even when the
        /// caller has no value for it. With [In] on a ref parameter, marshaling runs only from
        /// caller to callee, so the callee's changes to the VARIANTs are not copied back. The node
        /// is returned as a typed IWBTreeNode.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBTreeNode Add(
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Relative,
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Relationship,
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Key,
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Text,
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Image,
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object SelectedImage
        );

        /// <summary>
        /// Clear takes no arguments and returns nothing. Failures surface only as exceptions raised
        /// from the returned HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        void Clear();

        /// <summary>
        /// get_Item uses DispId 4, separate from the default indexer's DispId 0, and takes its
        /// index by reference. Callers reaching it through its own vtable slot must pass a variable
        /// holding the index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWBTreeNode get_Item(
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Index
        );

        /// <summary>
        /// set_Item shares DispId 4 with get_Item, so late-bound access treats the pair as one
        /// dispatch member. The node argument crosses as an interface pointer while the index is a
        /// ref VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        void set_Item(
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Index,
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            IWBTreeNode ppNode
        );

        /// <summary>
        /// The index goes in as a ref VARIANT, like the one in get_Item, so the same kinds of
        /// values apply. Whether an unknown index raises an error is up to the COM implementation
        /// and would surface as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        void Remove(
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Index
        );

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The EnumeratorToEnumVariantMarshaler wraps the COM
        /// IEnumVARIANT as a managed IEnumerator, and the new modifier lets this declaration stand
        /// in for IEnumerable.GetEnumerator, so foreach goes through it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
