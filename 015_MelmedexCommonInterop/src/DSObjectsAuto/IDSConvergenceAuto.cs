/*
 * Declares the managed view of a COM dual interface with settable Criteria and TargetChange values
 * beside read-only LastChange and IsConverged results. It repeats the identity, hierarchy,
 * comment, image and tag members of IDSConvectionAuto, but several DispIds differ. For example,
 * DispId 16 is Images on IDSConvectionAuto but AddComment here, so a late-bound caller cannot
 * reuse DispIds across the two types. Only the tag members share numbers, 10002 to 10006.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// A cast to this type succeeds only if the object answers QueryInterface for this IID.
    /// Matching member names on another interface do not make it castable.
    /// </summary>
    [ComImport()]
    [Guid("f70aec74-757a-4f0f-a899-833cf4e25c1d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSConvergenceAuto {
        
        [DispId(1)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 10. Criteria crosses with no MarshalAs, in the
        /// default marshalling of its DSObjectTypes type.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSConvergence Criteria {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }
        
        [DispId(11)]
        double TargetChange {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }
        
        [DispId(12)]
        double LastChange {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        
        /// <summary>
        /// IsConverged has no setter and no MarshalAs, so it is read through the proxy as a
        /// VARIANT_BOOL and converted to a managed bool.
        /// </summary>
        [DispId(13)]
        bool IsConverged {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }
        
        /// <summary>
        /// Unlike the IDispatch members, DataSet comes back as a VARIANT unboxed into object. Its
        /// runtime type depends on what the COM object stores, so callers should check it before
        /// casting. NodeElemDataSet is returned the same way.
        /// </summary>
        [DispId(14)]
        object DataSet {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// AddComment is declared before Comments even though its DispId is higher. Vtable slots
        /// follow declaration order, so swapping the two would break early-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        [DispId(15)]
        object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(6)]
        object Parameters {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        [DispId(17)]
        object NodeElemDataSet {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(8)]
        object ParameterSet {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(18)]
        object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// UnitString has no setter. Its BSTR is copied into a managed string and freed by the
        /// marshaller.
        /// </summary>
        [DispId(20)]
        string UnitString {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// As in IDSConvectionAuto, the indexed Tag property is split into get_Tag and set_Tag,
        /// which share DispId 10006 as IDispatch's get and put pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        
        /// <summary>
        /// Figures and AddFigure appear in neither IDSConvectionAuto nor IDSConvectionLoadAuto.
        /// Members added after them keep every earlier vtable slot in place, while members inserted
        /// above them would shift the slots.
        /// </summary>
        [DispId(21)]
        object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
    }
}
