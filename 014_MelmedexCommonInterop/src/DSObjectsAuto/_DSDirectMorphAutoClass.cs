/*
 * Exposes, as a COM-imported class, an object implementing IDSDirectMorphAuto. The object has a
 * name, ID, class, parent, children and state, a list of string tags addressed by uint index, and
 * settings for scoping method, geometry and component selection, suppression, displacement file
 * and scale factor. Each member is extern with InternalCall, so the runtime forwards every call to
 * the COM object. Strings cross as BSTRs and object-typed values as IDispatch pointers. DispId
 * attributes fix the dispatch number each member answers to, and late-bound callers depend on
 * those numbers staying stable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the CLSID the runtime uses to create the COM object when this class is
    /// constructed. Changing it binds the class to a different COM class, or to none.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("45c630f1-92dc-4cbe-aa1c-09eadf47459c")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSDirectMorphAutoClass : IDSDirectMorphAuto
    {
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, the usual IDispatch pattern for the get and put
        /// halves of one indexed property. The index is unsigned, so negative positions cannot be
        /// expressed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.In()] uint index);
        
        /// <summary>
        /// newVal is marshaled as a BSTR; a managed null reaches the COM side as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In()] uint index, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse address a tag by its string value rather than by
        /// index, at DispIds 10003 to 10005.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Takes the tag by value and answers with a bool; the check itself runs in the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Name is read-write and passed as a BSTR in both directions. DispId 1 is repeated on the
        /// property and on each accessor, so get and put answer to the same dispatch number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID and Class are get-only integers, so they cannot be assigned from managed code through
        /// this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
        
        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object, so callers must
        /// cast them or use late binding; neither has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
        }
        
        /// <summary>
        /// TagCount is unsigned, matching the uint index taken by get_Tag and set_Tag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10002)]
            get;
        }
        
        /// <summary>
        /// State is read-only and typed as the eObjectState enum from DSObjectTypes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }
        
        /// <summary>
        /// ScopingMethod is read-write and takes a DSGeometryDefineByType value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern DSGeometryDefineByType ScopingMethod
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// GeometrySelection has only a setter, so managed code can assign a selection, marshaled
        /// as IDispatch, but cannot read it back through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern object GeometrySelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ComponentSelection, Suppressed, DisplacementFile and ScaleFactor are read-write. Each
        /// repeats its DispId, 12 to 15 in order, on both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int ComponentSelection
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// DisplacementFile carries its string as a BSTR both ways; as with Name, assigning null
        /// sends a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern string DisplacementFile
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(14)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern double ScaleFactor
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// These three methods take an int parameter named dispid. The numbers declared on this
        /// class, such as 15 on ScaleFactor, are the dispatch numbers a caller has at hand. Adding
        /// MethodCodeType.Runtime to InternalCall still leaves the body to the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// The BSTR result is converted to a managed string; the method's own DispId is 19.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Same shape as get_UnitStringByDispid, at DispId 20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

    }
}
