/*
 * Gives managed code a COM-creatable surface coating object in which every member is an extern
 * InternalCall stub, so each property access or method call goes through COM to the native object
 * and no C# body runs. Members are identified by DispId, which also lets late-bound IDispatch
 * callers reach them. Any state, such as the tag list read through get_Tag and TagCount, is held
 * by the native object. The three ByDispid lookups take another member's DispId as their key,
 * which ties the unit and name queries to the properties declared here.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes new create the native class by that CLSID.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// through IDSSurfaceCoatingAuto or through late binding.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("0c6730ee-701d-4667-a00c-52d17860b0b1")]
    public class _DSSurfaceCoatingAutoClass : IDSSurfaceCoatingAuto
    {
        /// <summary>
        /// Both directions marshal the value as a BSTR, and the setter passes it in only.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// There is no setter, so assigning ID is a compile error rather than a runtime COM
        /// failure; the same holds for Class, Parent, Children, State and TagCount.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The native side returns an IDispatch pointer, which is surfaced as a plain object;
        /// callers must cast it to a known interface or use late binding to call into it.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The enum value crosses COM as its underlying integer, so its members must line up with
        /// the native definitions.
        /// </summary>
        [DispId(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Comments, Figures and Images each return their collection as an untyped IDispatch
        /// object, like Parent and Children.
        /// </summary>
        [DispId(23)]
        public virtual extern object Comments
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(24)]
        public virtual extern object Figures
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(25)]
        public virtual extern object Images
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Each call returns a new native object as IDispatch; AddFigure and AddImage follow the
        /// same pattern.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the getter and setter of a
        /// single indexed COM property. They are written as methods because C# cannot declare a
        /// named indexed property.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text itself as a BSTR, while get_Tag
        /// and set_Tag address tags by a uint index.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(26)]
        public virtual extern DSGeometryDefineByType GeometryDefineBy
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is write-only, so a selection assigned here cannot be read back through
        /// this class.
        /// </summary>
        [DispId(27)]
        public virtual extern object GeometrySelection
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(28)]
        public virtual extern uint ComponentSelection
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(29)]
        public virtual extern DSSurfaceStiffnessBehavior StiffnessBehavior
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(30)]
        public virtual extern string MaterialName
        {
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(31)]
        public virtual extern uint CoordinateSystemSelection
        {
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(31)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The unit of this value is not fixed here; it can be queried by passing 32, its DispId,
        /// to get_UnitTypeByDispid or get_UnitStringByDispid.
        /// </summary>
        [DispId(32)]
        public virtual extern double Thickness
        {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(33)]
        public virtual extern bool Suppressed
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes the DispId of another member as its key, for example 32 for Thickness, and returns
        /// an int unit code for it. The two methods below use the same key to return text instead.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
    }
}
