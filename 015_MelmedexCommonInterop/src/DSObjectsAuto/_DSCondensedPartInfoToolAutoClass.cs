/*
 * Exposes a native COM class to managed code as a runtime callable wrapper with no managed logic
 * of its own. Each property and method is an extern InternalCall stub that the runtime routes to
 * the native object through the IDSCondensedPartInfoToolAuto interface it implements. Strings
 * cross the boundary as BSTRs, and object-typed members come back as IDispatch pointers wrapped as
 * object, so callers cast them or bind late. The dispatch IDs tie each member to its IDispatch
 * entry, and the two Tag methods share one ID so that together they form one indexed property.
 */
using Melmedex.Common.Interop.DSObjectTypes;
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID lets new create the native object through COM. TypeLibType value 2
    /// is TypeLibTypeFlags.FCanCreate. ClassInterface value 0 is ClassInterfaceType.None, so the
    /// runtime builds no class interface and calls go only through the implemented interface.
    /// </summary>
    [ComImport()]
    [GuidAttribute("c103852c-79da-4af4-ba22-056c3918dad2")]
    [TypeLibTypeAttribute(((short)(2)))]
    [ClassInterfaceAttribute(((short)(0)))]
    public class _DSCondensedPartInfoToolAutoClass : IDSCondensedPartInfoToolAuto {
        
        /// <summary>
        /// Both accessors share DispId 1, as a COM property's get and put do. The setter's argument
        /// is in-only, so nothing is marshaled back through it.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID and Class declare only a getter, so assigning to them fails at compile time.
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
        
        [DispIdAttribute(3)]
        public virtual extern int Class {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// Parent, Children, Parameters, ParameterSet, Comments and Images all return IDispatch as
        /// plain object. This declaration does not fix the type behind them, so callers must cast
        /// or use dynamic.
        /// </summary>
        [DispIdAttribute(4)]
        public virtual extern object Parent {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispIdAttribute(5)]
        public virtual extern object Children {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State carries dispatch ID 7 yet comes before Parameters with ID 6. Late binding matches
        /// on the IDs, so the order of declaration has no effect on it.
        /// </summary>
        [DispIdAttribute(7)]
        public virtual extern eObjectState State {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
        }
        
        [DispIdAttribute(6)]
        public virtual extern object Parameters {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The native object checks the index, not this wrapper. A failing HRESULT reaches the
        /// caller as an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispIdAttribute(10006)]
        public virtual extern string get_Tag([In()] uint index);
        
        /// <summary>
        /// Uses the same DispId 10006 as get_Tag, which makes it the put half of the indexed Tag
        /// property.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Named like a property accessor but declared as a method that takes the tag string. The
        /// check happens entirely on the native side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(10002)]
            get;
        }
        
        [DispIdAttribute(8)]
        public virtual extern object ParameterSet {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and hands back whatever IDispatch object the native side returns.
        /// AddImage follows the same pattern.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispIdAttribute(10)]
        public virtual extern object AddComment();
        
        [DispIdAttribute(11)]
        public virtual extern object Comments {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispIdAttribute(12)]
        public virtual extern object Images {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispIdAttribute(13)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// A double whose units and valid range the native object decides. Both accessors share
        /// DispId 14.
        /// </summary>
        [DispIdAttribute(14)]
        public virtual extern double UpdateInterval {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Has no argument and no result, so a call can only succeed silently or throw from a
        /// failing HRESULT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        public virtual extern void RefreshOutputText();
        
        [DispIdAttribute(16)]
        public virtual extern bool IsSolving {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(17)]
        public virtual extern string Text {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Source and SourceCondensedPart are read-write unsigned integers passed by value. Their
        /// valid values are checked, if at all, by the native object.
        /// </summary>
        [DispIdAttribute(18)]
        public virtual extern uint Source {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(18)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(19)]
        public virtual extern uint SourceCondensedPart {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(19)]
            [param: In()]
            set;
        }
    }
}
