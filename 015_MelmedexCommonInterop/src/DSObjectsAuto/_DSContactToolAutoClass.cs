/*
 * Binds managed code to a COM coclass, identified by the GUID below, that implements
 * IDSContactToolAuto. Every member is an extern InternalCall stub, so the runtime forwards each
 * call to the COM object and no logic runs in managed code. Creating an instance with new asks COM
 * to activate the coclass registered under that GUID, and a failing HRESULT reaches the caller as
 * an exception rather than a return value. Most members return child objects typed as object and
 * marshaled as IDispatch, which callers cast to the interface they expect or call late-bound.
 * Indexed COM properties appear as get_/set_ method pairs that share one DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    [ComImport]
    [Guid("4F9B21E1-75CF-4367-82A1-9985E68490F5")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSContactToolAutoClass : IDSContactToolAuto {
        /// <summary>
        /// Read-write string marshaled as a BSTR in both directions: the setter sends the managed
        /// string to the COM object, and the getter builds a managed string from the returned BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// ID, Class and State have getters only, so C# cannot assign them, and each read calls
        /// into the COM object because there is no managed field behind them.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        public virtual extern int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        /// <summary>
        /// Parent and Children return the related objects wrapped as IDispatch, so the caller must
        /// cast them or use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }
        [DispId(5)]
        public virtual extern object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }
        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and hand back the new child as an
        /// IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(10)]
        public virtual extern object AddComment();
        /// <summary>
        /// piSelectMgr must be a COM object reachable through IDispatch, and resType is a plain
        /// uint, so its allowed values are not checked on the managed side before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(11)]
        public virtual extern object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        /// <summary>
        /// Takes the same two arguments as AddResult plus a signed int responseType, and returns
        /// the created chart as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(17)]
        public virtual extern object AddResultChart([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType, [In] int responseType);
        [DispId(6)]
        public virtual extern object Parameters {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }
        [DispId(7)]
        public virtual extern eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(12)]
        public virtual extern object AddFigure();
        [DispId(13)]
        public virtual extern object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(13)]
            get;
        }
        [DispId(14)]
        public virtual extern object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            get;
        }
        [DispId(15)]
        public virtual extern object Results {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(15)]
            get;
        }
        [DispId(16)]
        public virtual extern object ResultCharts {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(16)]
            get;
        }
        /// <summary>
        /// The DSGeometryDefineByType value crosses to COM as its underlying integer, so any value
        /// cast to the enum is passed on unchecked.
        /// </summary>
        [DispId(20)]
        public virtual extern DSGeometryDefineByType ScopingMethod {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }
        /// <summary>
        /// Has only a setter, so the selection can be assigned but not read back through this
        /// class, and the assigned object is marshaled as IDispatch.
        /// </summary>
        [DispId(30)]
        public virtual extern object GeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(35)]
        public virtual extern DSContactSideScoping ContactSideScoping {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }
        [DispId(18)]
        public virtual extern object ResultTables {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(18)]
            get;
        }
        /// <summary>
        /// Follows the same pattern as AddResult, with resTableType as a raw uint and the created
        /// table returned as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(19)]
        public virtual extern object AddResultTable([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resTableType);
        [DispId(240)]
        public virtual extern int NumScopingContacts {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(240)]
            get;
        }
        /// <summary>
        /// Takes a signed int Index but returns a uint, the same type as the ContactId arguments of
        /// the scoped-contact members below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(245)]
        public virtual extern uint GetScopingContact([In] int Index);
        /// <summary>
        /// get_ScopedContactActive and set_ScopedContactActive share DispId 250 because they are
        /// the get and put halves of one COM property indexed by ContactId. C# cannot declare a
        /// named indexed property, so the pair is exposed as two methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(250)]
        public virtual extern bool get_ScopedContactActive([In] uint ContactId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(250)]
        public virtual extern void set_ScopedContactActive([In] uint ContactId, [In] bool newVal);
        /// <summary>
        /// Same pattern under DispId 270: reading and writing the side for one ContactId uses the
        /// DSContactSideScoping enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(270)]
        public virtual extern DSContactSideScoping get_ScopedContactSide([In] uint ContactId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(270)]
        public virtual extern void set_ScopedContactSide([In] uint ContactId, [In] DSContactSideScoping newVal);
        /// <summary>
        /// AddScopedContact and RemoveScopedContact return void, so a rejected ContactId can only
        /// show up as an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(255)]
        public virtual extern void AddScopedContact([In] uint ContactId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        public virtual extern void RemoveScopedContact([In] uint ContactId);
        /// <summary>
        /// The selection object is marshaled as IDispatch, and the DSToolScopingOperation value
        /// crosses as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(302)]
        public virtual extern void OperateOnSelection([In, MarshalAs(UnmanagedType.IDispatch)] object pSelection, [In] DSToolScopingOperation Operation);
        /// <summary>
        /// ApplyDefaultScoping and VerifyToolScoping take no arguments and return void, so whether
        /// the call throws is the only outcome a caller can observe directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(303)]
        public virtual extern void ApplyDefaultScoping();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(304)]
        public virtual extern void VerifyToolScoping();
        /// <summary>
        /// Receives contacts as a single BSTR instead of a selection object, with no managed
        /// parsing, so the string's format is whatever the COM object accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(305)]
        public virtual extern void OperateOnContactList([In, MarshalAs(UnmanagedType.BStr)] string contactList, [In] DSToolScopingOperation Operation);
        [DispId(8)]
        public virtual extern object ParameterSet {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }
        [DispId(306)]
        public virtual extern object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(306)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(307)]
        public virtual extern object AddImage();
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as one COM property indexed by a uint position,
        /// while AddTag, RemoveTag and get_IsTagInUse identify a tag by its text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        public virtual extern string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// Read-only uint count fetched from the COM object on each access.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
