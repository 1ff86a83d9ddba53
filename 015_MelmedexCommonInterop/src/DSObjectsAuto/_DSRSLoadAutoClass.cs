/*
 * Wraps a creatable COM class that implements IDSRSLoadAuto. It gives .NET code typed access to
 * one object's name, ID and Class, to its Parent and Children, and to its numeric, boolean and
 * string settings. It also covers suppression and state, attached comments, figures and images,
 * and a list of string tags. Each member is an extern stub that the runtime forwards to the COM
 * object created from the GUID below, and nothing is cached on this side. Related objects and
 * collections come back as IDispatch wrappers typed object, and tags are reached only through
 * index-based and text-based methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Declaration order does not follow DispId order (41 precedes 35, 50 comes last). Late-bound
    /// callers find each member by its DispId, so the number must stay fixed, not the position.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [Guid("C4B11219-CAA6-49EB-BF9B-07513E3B6C95")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSRSLoadAutoClass : IDSRSLoadAuto
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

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

        [DispId(4)]
        public virtual extern object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Children is exposed only as an IDispatch wrapper typed object; no .NET collection type
        /// is offered, so enumerating it needs a cast or late binding.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// No range check is made on the .NET side; whatever int is assigned goes straight to the
        /// COM object.
        /// </summary>
        [DispId(41)]
        public virtual extern int BoundaryConditionSelection
        {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both accessors marshal as IDispatch. The setter hands the COM object an IDispatch
        /// reference to the assigned value, and the getter returns one wrapped as object.
        /// </summary>
        [DispId(35)]
        public virtual extern object LoadData
        {
            [DispId(35)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The type comes from DSObjectTypes and carries no MarshalAs, so its default marshaling
        /// decides the COM representation.
        /// </summary>
        [DispId(36)]
        public virtual extern NormalOrientationType Direction
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(37)]
        public virtual extern string Location
        {
            [DispId(37)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The flag and its paired double are separate properties, and setting one here does not
        /// touch the other.
        /// </summary>
        [DispId(42)]
        public virtual extern bool MissingMassEffect
        {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// A double marshals directly as a COM double, so the value crosses the boundary unchanged,
        /// with no conversion or rounding.
        /// </summary>
        [DispId(43)]
        public virtual extern double MissingMassEffectZPA
        {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(44)]
        public virtual extern double ScaleFactor
        {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(45)]
        public virtual extern bool RigidResponseEffect
        {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(46)]
        public virtual extern double RigidResponseEffectZPA
        {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// FreqBegin and FreqEnd have independent setters, and no ordering between the two values
        /// is enforced on the .NET side.
        /// </summary>
        [DispId(47)]
        public virtual extern double RigidResponseEffectFreqBegin
        {
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(48)]
        public virtual extern double RigidResponseEffectFreqEnd
        {
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The property shares its name with its type. C# resolves the name to the property in
        /// member access and to the type in type positions, so both can coexist in this class.
        /// </summary>
        [DispId(49)]
        public virtual extern RigidResponseEffectType RigidResponseEffectType
        {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(38)]
        public virtual extern bool Suppressed
        {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Parameters, State and ParameterSet have only getters, so they can be read but not
        /// replaced through this wrapper.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        public virtual extern eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(31)]
        public virtual extern object Comments
        {
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes no input; whatever the COM object returns arrives as an IDispatch wrapper typed
        /// object, so callers cast it before use.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(34)]
        public virtual extern object Figures
        {
            [DispId(34)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(39)]
        public virtual extern object Images
        {
            [DispId(39)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, the form of the two accessors of one indexed
        /// property. They are written as plain methods because C# can declare an indexer but not a
        /// named indexed property.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// The tag text is passed in only, as a BSTR, together with the same unsigned index the
        /// getter takes.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag and RemoveTag address a tag by its text rather than by index, each passing the
        /// string in only as a BSTR.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Named like a property getter but declared as a method with a string argument; its bool
        /// result uses the default COM boolean mapping.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, matching the uint index that get_Tag and set_Tag take.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// AnsBCType has only a getter, so this wrapper can read the value but never assign it.
        /// </summary>
        [DispId(50)]
        public virtual extern int AnsBCType
        {
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
