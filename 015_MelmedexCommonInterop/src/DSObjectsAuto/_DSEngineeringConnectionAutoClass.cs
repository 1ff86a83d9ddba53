/*
 * Exposes a COM object to managed code as a class whose members are all extern stubs with no
 * managed body, so the runtime forwards every call to the underlying COM object. Callers create or
 * obtain an instance, read and write its scalar settings, reach related objects through members
 * that return IDispatch pointers typed as object, and manage a list of string tags by position or
 * by value. A property's getter and setter each carry the same DispId, so they act as the get and
 * put halves of one dispatch member.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with the GUID below makes constructing this class with new activate the object
    /// through COM instead of allocating a managed instance. TypeLibType 2 is the FCanCreate flag.
    /// ClassInterfaceType.None means no class interface is generated, so managed callers should
    /// program against IDSEngineeringConnectionAuto.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("8584C32A-CDE5-485d-83D5-BD4EC7FF507A")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSEngineeringConnectionAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringConnectionAuto
    {
        /// <summary>
        /// Name is a read-write string carried as a BSTR in both directions. As with every member
        /// here, a failing HRESULT from the COM side surfaces as an exception rather than as a
        /// return code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name
        {
            // InternalCall together with extern is what lets the runtime supply the accessor body,
            // and giving an extern member a managed body does not compile.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute marshals the new string only toward the COM object, so nothing is
            // copied back into the caller's value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID has only a getter, so assigning it from C# is a compile-time error, and its integer
        /// value is decided entirely by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Class is read-only in the same way as ID, returning a plain integer with no managed
        /// mapping.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Parent comes back as an IDispatch pointer typed as object, so callers must cast it to an
        /// interop interface or use late binding, and a cast to an interface the object does not
        /// implement fails at runtime.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children follows the same IDispatch pattern as Parent and is read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State is marshalled as the underlying integer of eObjectState, so a value the enum does
        /// not name still arrives as that raw number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// GeometryDefineBy uses the same enum type for reading and writing, and its getter and
        /// setter share DispId 10.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// GeometrySelection has only a setter, so a value handed to the connection cannot be read
        /// back through this class, and it is passed as an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object GeometrySelection
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// AddComment takes no arguments and returns its result as an IDispatch pointer typed as
        /// object, which needs a cast or late binding before use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// AddFigure has the same shape as AddComment: no arguments and an IDispatch result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// Comments is getter-only, so callers cannot replace it, and it returns an IDispatch
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern object Comments
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Figures, like Comments, is a read-only IDispatch result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern object Figures
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Images follows the same read-only IDispatch pattern as Comments and Figures.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern object Images
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddImage completes the set of parameterless Add methods that return an IDispatch object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// The indexed Tag property appears as separate get_Tag and set_Tag methods because C#
        /// cannot declare a named property that takes an argument, and both share DispId 10006. The
        /// index is unsigned, so a negative number cannot be passed, and an index the COM object
        /// rejects comes back as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// set_Tag replaces the tag at the given index with newVal, which is marshalled one way as
        /// a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] uint index, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag identifies a tag by its string value, whereas get_Tag and set_Tag address tags by
        /// index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// RemoveTag also takes the tag's string value, marshalled in only as a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Despite its get_ prefix, get_IsTagInUse is an ordinary method, so it is called with the
        /// tag string as its argument rather than used like a property.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is unsigned, so a loop such as for (uint i = 0; i &lt; TagCount; i++) needs no
        /// conversion to int. Each read of TagCount is a separate call into the COM object, so
        /// caching it in a local avoids one round trip per iteration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }

        /// <summary>
        /// GenerateConnection takes and returns nothing, so its outcome is visible only through the
        /// object's other members or as an exception if the COM call fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void GenerateConnection();

        /// <summary>
        /// ScaffoldConstantSize is a read-write double passed by value. This stub does no
        /// validation, so any range check happens inside the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern double ScaffoldConstantSize
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ScaffoldAbsoluteDistanceTol repeats the read-write double pattern under DispId 30, with
        /// the In attribute marking the setter's value as input only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern double ScaffoldAbsoluteDistanceTol
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ScaffoldRelativeDistanceTol is the same kind of double setting under DispId 31.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern double ScaffoldRelativeDistanceTol
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ScaffoldWingRelativeTol is the last read-write double setting, under DispId 32, and like
        /// the others it carries no managed checks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern double ScaffoldWingRelativeTol
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
