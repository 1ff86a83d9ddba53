/*
 * Declares managed wrappers for a set of COM classes: references and reference collections,
 * transforms and transform collections, a tensor, a transformable coordinate system,
 * unsigned-integer and VARIANT collections, a singleton manager and per-column worksheet settings.
 * Each class carries ComImport and a Guid, so `new` asks COM to create the object with that class
 * ID. Every extern member marked InternalCall is routed by the runtime to the matching member of
 * the COM interface the class implements. No fields exist on the managed side, so all data lives
 * in the native object, and a failing HRESULT surfaces as an exception. The types hand each other
 * out: a transformable coordinate system exposes a transform collection of transforms, and
 * worksheet columns use the VARIANT collection for dropdown items.
 */
using Ans.ComponentSystem.Interop;
namespace Melmedex.Common.Interop.AnsCoreObjects {
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// Creatable coclass whose members all forward to IAnsReference. FCanCreate records that the
    /// type library allows creation. ClassInterfaceType.None stops the runtime from generating a
    /// class interface, so callers reach the object only through the interface listed after the
    /// colon.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("974AF4F5-9DCF-401B-80D0-0153B05D4212")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AnsReferenceClass : IAnsReference {
        
        /// <summary>
        /// Read-write dispatch property 1. The uint crosses as a 4-byte unsigned value (U4), so the
        /// full range 0 to 4294967295 passes with no sign change in either direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint PartId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // The setter repeats DispId 1 from the getter, which pairs the two as the get and put
            // halves of one dispatch property. In marks the value as flowing only into the native
            // object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Each get or set is a separate call across the COM boundary. Code that reads this in a
        /// tight loop pays that cost on every iteration, so copy it to a local when it is used
        /// repeatedly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern uint GeomReferenceId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Typed as a plain uint rather than an enum, so any 32-bit value compiles here. Which
        /// values are accepted is decided by the native object, and a rejected value comes back as
        /// an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern uint GeomReferenceType {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so managed code cannot assign this through the class. PartId,
        /// GeomReferenceId, GeomReferenceType and AssemblyId all have setters; this one is
        /// read-only here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern uint Version {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }

        /// <summary>
        /// The DispIds do not follow declaration order further down: SaveData uses 7, LoadData 8
        /// and Clone 6. Late-bound callers find members by these IDs, not by their position, so
        /// keep them unchanged when members are reordered.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern uint AssemblyId {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Takes a caller-supplied stream as a COM interface pointer. In means no replacement
        /// reference comes back, so the caller's variable still refers to its own stream after the
        /// call. LoadData takes the same stream interface type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SaveData(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        
        /// <summary>
        /// Same parameter shape as SaveData but DispId 8, so mixing the two up compiles without
        /// complaint; only the native code behind each ID tells them apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void LoadData(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// Returns the result typed as the IAnsReference interface rather than as this class.
        /// Whether it is a distinct native object is decided by the native implementation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsReference Clone();
    }
    
    /// <summary>
    /// COM collection of IAnsReference items. Besides IAnsReferenceColl it implements IEnumerable,
    /// so `foreach` over an instance calls GetEnumerator, which the runtime maps to the native
    /// DispId -4 enumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("213D8ED0-C2D8-4DC0-92FF-DEC8F3A40AF0")]
    public class _AnsReferenceCollClass : IAnsReferenceColl, IEnumerable {
        
        /// <summary>
        /// Read-only count typed as uint. When looping with the indexer, keep the loop variable
        /// uint as well, because an int cast to uint wraps: for example -1 becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// The interface parameter has no explicit In attribute, but by-value parameters default to
        /// in-only marshaling. The call therefore cannot replace the caller's variable, and the
        /// native side receives a pointer to the caller's object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void AddReference(
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsReference piReference);
        
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound clients can index the collection
        /// directly. The uint index is passed through unchanged. Whether numbering starts at 0 or
        /// 1, and what an out-of-range index does, are decided natively; a failure surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IAnsReference this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator ID. The native member returns an IEnumVARIANT,
        /// and the EnumeratorToEnumVariantMarshaler named here wraps it as a managed IEnumerator.
        /// Each element therefore arrives as an object converted from a VARIANT and must be cast to
        /// the expected type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, 
            MarshalCookie="", 
            MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
                "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// Returns the collection interface, not this class type. Whether the items inside are
        /// shared with the source collection is decided by the native implementation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsReferenceColl Clone();
    }

    /// <summary>
    /// Creatable coclass for IAnsSingletonManager. Unlike the other classes here, neither of its
    /// members carries a DispId attribute. Calls reach the native object through the interface it
    /// implements.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1B5933F9-220F-45D1-AE30-A3EFFCBDCF9D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AnsSingletonManagerClass : IAnsSingletonManager {

        /// <summary>
        /// Takes a container interface and a class ID. The Guid is passed by ref, so it crosses as
        /// a pointer to a GUID, the form COM uses for class IDs. The caller must therefore pass a
        /// variable or field, not a temporary expression.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSingleton(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsSingletonContainer pIAnsSingletonContainer, 
                        [System.Runtime.InteropServices.InAttribute()] ref System.Guid pclsid);
        
        /// <summary>
        /// Has no parameters and no result, so it acts on whatever the manager already holds. Any
        /// ordering rule relative to AddSingleton is enforced, if at all, by the native object and
        /// reported as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TermSingletons();
    }
    
    /// <summary>
    /// Coclass for IAnsTensor. C# cannot declare named properties that take parameters, so the
    /// indexed COM property over row and column appears as the get_At and set_At method pair.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("52A86061-DE67-4F62-8E99-0B5100B441C4")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AnsTensorClass : IAnsTensor {
        /// <summary>
        /// get_At and set_At share DispId 1, which makes them the get and put halves of a single
        /// indexed property. Row and col are signed int, so any range check, including on negative
        /// indices, happens natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// With no MarshalAs, a bool in a COM interface crosses as VARIANT_BOOL, where true is -1
        /// and false is 0. The runtime converts in both directions, so managed code sees an
        /// ordinary true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern bool Symmetric {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
    }
    
    /// <summary>
    /// Coclass for IAnsTransform. It provides element access through get_At and set_At, a Doubles
    /// collection, point transformation, composition with another transform, simple-transform setup
    /// and readback, and Clone.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("46B59800-DC66-4ED0-AC9E-67980265A25F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AnsTransformClass : IAnsTransform {
        
        /// <summary>
        /// Shares DispId 1 with set_At below, forming one indexed property over row and col exactly
        /// as in the tensor class. The indices are signed int and are checked natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern double get_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void set_At([System.Runtime.InteropServices.InAttribute()] int row, [System.Runtime.InteropServices.InAttribute()] int col, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// No setter is declared, so the collection reference cannot be replaced from managed code.
        /// The getter returns an IAnsDoubleColl interface reference obtained from the native
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern IAnsDoubleColl Doubles {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Takes the point as three doubles plus a flag and returns a new IAnsXYZ interface
        /// reference. bUseTranslation crosses as VARIANT_BOOL, the same way Symmetric does on the
        /// tensor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsXYZ TransformXYZ(
                       [System.Runtime.InteropServices.InAttribute()] double dX, [System.Runtime.InteropServices.InAttribute()] double dY, 
                       [System.Runtime.InteropServices.InAttribute()] double dZ, [System.Runtime.InteropServices.InAttribute()] bool bUseTranslation);
        
        /// <summary>
        /// The result comes back as an interface reference. Use the returned value rather than
        /// assuming the receiver or piOther changed, because the signature alone does not show
        /// which object holds the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransform PreMultiply(
                       [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piOther);
        
        /// <summary>
        /// Has the same signature as PreMultiply and differs only by DispId (5 versus 4) and the
        /// native code behind it. Swapping one call for the other therefore compiles with no
        /// warning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransform PostMultiply(
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piOther);
        
        /// <summary>
        /// vtVal is object marshaled as UnmanagedType.Struct, which means a VARIANT. The boxed
        /// managed type decides what the native side receives: 90 boxes as int and becomes VT_I4,
        /// while 90.0 boxes as double and becomes VT_R8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void InitSimpleTransform(
                        [System.Runtime.InteropServices.InAttribute()] eAnsTransformType eType, 
                        [System.Runtime.InteropServices.InAttribute()] eAnsCSysData eAxis, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);
        
        /// <summary>
        /// Its three out parameters match the three inputs of InitSimpleTransform. vtVal comes back
        /// as a VARIANT converted to object, so a VT_R8 arrives as a boxed double and must be
        /// unboxed with exactly that type; unboxing it as float throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] out object vtVal);

        /// <summary>
        /// Returns the IAnsTransform interface of the result. Whether it shares any state with this
        /// object is decided by the native implementation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransform Clone();
    }
    
    /// <summary>
    /// Collection of IAnsTransform items offering Count, an indexer, enumeration, AddTransform,
    /// Clear and RemoveAt. It is the type returned by the Transforms property of the transformable
    /// coordinate system below.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("9F5D8BEC-1FBE-4C36-986C-C3130846F4D7")]
    public class _AnsTransformCollClass : IAnsTransformColl, IEnumerable {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Appends through an interface pointer. The by-value parameter defaults to in-only, so the
        /// native side receives a pointer to the caller's transform object rather than a copy of
        /// its values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void AddTransform(
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsTransform piReference);
        
        /// <summary>
        /// DispId 0 default member with a read-only getter. Items are replaced only by removing and
        /// adding them through the collection's methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IAnsTransform this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Uses the same DispId -4 enumerator bridge as the reference collection. Items arrive as
        /// objects and must be cast to IAnsTransform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, 
            MarshalCookie="", 
            MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
                "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Clear uses DispId 10 and RemoveAt uses 7, not numbers that follow AddTransform's 2.
        /// Late-bound code must use these IDs rather than member positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Takes a uint index, like the indexer. Reread Count after the call instead of caching it,
        /// because Count is a live COM property of the native collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void RemoveAt([System.Runtime.InteropServices.InAttribute()] uint ulItemIdx);
    }
    
    /// <summary>
    /// Pairs a base coordinate system with a transform collection. BaseCoordinateSystem is
    /// read-write, TransformedCoordinateSystem and Transforms are read-only, and
    /// TransformCoordinateSystem takes a count of transforms to apply.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("827AD68C-6DBE-4C05-9577-21DBA972473D")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AnsTransformableCoordinateSystemClass : IAnsTransformableCoordinateSystem {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern IAnsCoordinateSystem BaseCoordinateSystem {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // The setter marks the value In and Interface, so the native object receives an
            // interface pointer to the caller's coordinate system object, not a copy of its
            // values.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Has a getter only; this result cannot be assigned from managed code, unlike
        /// BaseCoordinateSystem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern IAnsCoordinateSystem TransformedCoordinateSystem {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns the collection interface. AddTransform, RemoveAt and Clear then act on the
        /// collection object returned here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern IAnsTransformColl Transforms {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// iNumTransformsToApply is uint, so a count of 2 passes as 2, but an int holding -1 cast
        /// to uint becomes 4294967295. How counts above Transforms.Count are handled is decided by
        /// the native code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsCoordinateSystem TransformCoordinateSystem([System.Runtime.InteropServices.InAttribute()] uint iNumTransformsToApply);
        
        /// <summary>
        /// Returns the IAnsTransformableCoordinateSystem interface of the result. Whether its base
        /// system and transforms are shared with this object is decided natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsTransformableCoordinateSystem Clone();
    }
    
    
    /// <summary>
    /// Collection of unsigned 32-bit values. Unlike the transform collection it has Add, Clear and
    /// get_FindItem but no RemoveAt, and its indexer is read-only.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0268CBF1-D764-4D09-814B-C6C1459005E0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AnsUINTCollClass : IAnsUINTColl, IEnumerable {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// The DispId 0 indexer returns the element as a U4 uint directly, with no VARIANT
        /// conversion. Enumeration, by contrast, goes through VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern uint this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;
        }
        
        /// <summary>
        /// Elements arrive through the VARIANT-based enumerator as object. A `foreach` with a uint
        /// loop variable works only if each boxed value is exactly uint; a boxed int would fail the
        /// unboxing cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, 
            MarshalCookie="", 
            MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
                "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// Appends one uint value, marshaled without sign change. Whether duplicates are allowed is
        /// decided by the native collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] uint iNewVal);
        
        /// <summary>
        /// Takes a uint and returns a uint, both marshaled as U4. What the returned value means
        /// when no match exists is decided natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern uint get_FindItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] uint bszItem);
        
        /// <summary>
        /// Clears the native collection. Count and any earlier indices no longer describe its
        /// contents after this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// Collection whose elements are VARIANTs seen as object. It has a read-write indexer plus Add,
    /// RemoveAt, Clear, Modify and Insert, and it is the type get_DropdownItems returns for a
    /// worksheet column.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("3D2BA4E5-C655-40B0-82AC-CF6FF69FAECD")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _AnsVARIANTCollClass : IAnsVARIANTColl, IEnumerable {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Count {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Both accessors marshal the value as UnmanagedType.Struct, that is, a VARIANT, so the
        /// boxed type matters. Assigning 1 sends an int VARIANT and assigning 1u sends a uint one;
        /// reading back yields whatever type the native object holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern object this[[System.Runtime.InteropServices.InAttribute()] uint lNum] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Uses the same DispId -4 enumerator bridge as the other collections. Each element comes
        /// back as a VARIANT-converted object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, 
            MarshalCookie="", 
            MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
                "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// Like the indexer setter, the value becomes a VARIANT based on its boxed managed type.
        /// Passing null sends an empty VARIANT (VT_EMPTY), not a null interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object iNewVal);

        /// <summary>
        /// The index has no In attribute, but as a by-value uint it still flows only into the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void RemoveAt(uint Index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void Clear();

        /// <summary>
        /// Modify (DispId 5) and Insert (DispId 6) have the same parameter list of a uint index and
        /// a VARIANT value. Swapping one for the other compiles silently; only the native code
        /// distinguishes them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void Modify(
                        [System.Runtime.InteropServices.InAttribute()] uint index, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntValue);

        /// <summary>
        /// Passing null for vntValue sends an empty VARIANT (VT_EMPTY). The valid range for index,
        /// including whether it may equal Count, is checked natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void Insert(
                        [System.Runtime.InteropServices.InAttribute()] uint index, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntValue);
    }

    /// <summary>
    /// Holds per-column settings addressed by a signed int column index: header text, column type,
    /// text alignment and dropdown items. Each setting is a get_/set_ method pair sharing one
    /// DispId, which is how indexed COM properties appear in C#.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("63F8C0D8-20A4-4BE0-B223-FF068492E7B6")]
    public class _AnsWorksheetColumnDataClass : IAnsWorksheetColumnData {
        
        /// <summary>
        /// The header crosses as a BSTR. The runtime builds a managed string from it and frees the
        /// native copy, and a null BSTR becomes a null string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Header([System.Runtime.InteropServices.InAttribute()] int column);
        
        /// <summary>
        /// The managed string is copied into a new BSTR for the call and freed when the call
        /// returns. The native object must therefore copy the text if it keeps it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void set_Header(
                        [System.Runtime.InteropServices.InAttribute()] int column, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Enum values cross as their underlying integer. A value outside the declared members
        /// still comes back typed as the enum, with no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern _eAnsWorksheetColumnTypes get_Type([System.Runtime.InteropServices.InAttribute()] int column);
        
        /// <summary>
        /// Shares DispId 2 with get_Type, forming the put half of the indexed Type property. Any
        /// int cast to the enum compiles here and is checked only natively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void set_Type(
                        [System.Runtime.InteropServices.InAttribute()] int column, 
                        [System.Runtime.InteropServices.InAttribute()] _eAnsWorksheetColumnTypes newVal);
        
        /// <summary>
        /// Typed with _eWorksheetColumnItems, a different enum from the one get_Type uses. Values
        /// from the two cannot be mixed without an explicit cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern _eWorksheetColumnItems get_TextAlignment([System.Runtime.InteropServices.InAttribute()] int column);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void set_TextAlignment(
                        [System.Runtime.InteropServices.InAttribute()] int column, 
                        [System.Runtime.InteropServices.InAttribute()] _eWorksheetColumnItems newVal);
        
        /// <summary>
        /// Returns an IAnsVARIANTColl interface reference for the given column. Items are read
        /// through its indexer or enumerator as VARIANT-converted objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IAnsVARIANTColl get_DropdownItems([System.Runtime.InteropServices.InAttribute()] int column);
        
        /// <summary>
        /// Passes an interface pointer to a VARIANT collection, such as a _AnsVARIANTCollClass
        /// filled with Add. The native side receives a reference to that same object, so later
        /// calls on it act on the object the native side was given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void set_DropdownItems(
                        [System.Runtime.InteropServices.InAttribute()] int column, 
                        [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsVARIANTColl pNewVal);
    }
}
