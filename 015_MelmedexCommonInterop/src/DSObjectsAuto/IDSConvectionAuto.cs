/*
 * Declares the managed view of a COM dual interface, so .NET code can reach one COM object's
 * properties and methods either through its vtable or by DispId through IDispatch. Every member is
 * implemented by the runtime's COM proxy. Strings cross as BSTRs, and object-typed members come
 * back as IDispatch objects. Because no member uses PreserveSig, a failed HRESULT is raised as an
 * exception. Early-bound calls depend on the declaration order and late-bound calls depend on the
 * DispIds, so both must keep matching the COM type's definition.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The runtime uses this GUID as the interface ID when a COM object is cast to this type. If
    /// the object does not answer QueryInterface for it, the cast throws InvalidCastException.
    /// </summary>
    [ComImport()]
    [Guid("9d205db1-91c4-4eb0-90bb-bef808a361a7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSConvectionAuto {
        
        [DispId(1)]
        string Name {
            // The marshaller copies the returned BSTR into a managed string and frees it, so the
            // caller holds no native memory.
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
        
        /// <summary>
        /// Parent is typed only as object over an IDispatch pointer. Callers reach its members
        /// either by casting to a matching imported interface or by late binding through dynamic or
        /// reflection.
        /// </summary>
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
        
        [DispId(9)]
        string Description {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The getter and setter share DispId 10, which IDispatch treats as one read-write
        /// property. No MarshalAs is given, so the value crosses in the default marshalling for its
        /// DSObjectTypes type.
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.COEFFICIENT_EVAL_TYPE EvaluationType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }
        
        [DispId(11)]
        double FilmCoefficient {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }

        
        [DispId(12)]
        object FilmCoefficientTable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(50)]
        string FileName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This method returns void, so the runtime checks the COM HRESULT itself. Any failing
        /// result surfaces as a COMException or a mapped .NET exception rather than as a return
        /// code; the same holds for SaveTo, Save and Refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void LinkTo([In()] [MarshalAs(UnmanagedType.BStr)] string filePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void SaveTo([In()] [MarshalAs(UnmanagedType.BStr)] string filePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void Save();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        void Refresh();
        
        [DispId(55)]
        int FileStatus {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
        }
        
        [DispId(56)]
        object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Parameters and State carry DispIds 6 and 7 but are declared after DispId 56. Vtable
        /// slots follow declaration order, not DispId, so moving these members would shift every
        /// later slot and break early-bound calls.
        /// </summary>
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
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        [DispId(151)]
        object MemberDataHandeler {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(16)]
        object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// C# cannot declare a property that takes an index argument. The indexed Tag property is
        /// therefore written as the get_Tag and set_Tag methods, which share DispId 10006 the way
        /// IDispatch pairs a property's get and put. The tag members use DispIds 10002 to 10006,
        /// the same numbers as in IDSConvergenceAuto.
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
        
        /// <summary>
        /// This bool return has no MarshalAs, so in a COM interface method it is marshalled as a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
