/*
 * Declares a COM-imported class tied by its Guid to a COM object that implements
 * IDSScriptDefinedResultAuto, so managed code can read and set that object's properties and call
 * its methods. Creating an instance with new asks COM to create the object for that class ID.
 * Every member is extern with InternalCall, so none has a managed body and all work happens in the
 * COM server. Strings cross as BSTRs and object-typed members as IDispatch references, which
 * callers must cast or bind late. Each DispId ties a member to its dispatch identifier, and a
 * property's getter and setter share one.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// ComImport together with the Guid makes the Guid the class ID used when the class is
    /// instantiated, so changing it makes new create a different COM class.
    /// </summary>
    [ComImport()]
    [Guid("8B9F62C0-8A7E-4B49-B2D2-295617354663")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class _DSScriptDefinedResultAutoClass : IDSScriptDefinedResultAuto {
        /// <summary>
        /// Name and Text are the read-write strings of this class, and EvaluationText is read-only;
        /// BStr marshaling converts between a COM BSTR and a managed string in each direction.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// ID, Class, Parent, Children and State use DispIds 1 to 7, the same numbers that
        /// _DSScriptResultFolderAutoClass and _DSSimplorerPinAutoClass use for these members, while
        /// the members specific to this class start at 200.
        /// </summary>
        [DispId(2)]
        public extern virtual int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        public extern virtual int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Parent and Children come back as IDispatch references with the static type object, so
        /// code must cast them to an interface or use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        public extern virtual object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public extern virtual object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// AddImage returns an IDispatch object under DispId 206, while the folder class uses 16
        /// for its AddImage, so code that invokes members by DispId must take the number from this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddImage();
        
        [DispId(201)]
        public extern virtual object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddComment();
        
        [DispId(202)]
        public extern virtual object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(203)]
        public extern virtual object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(203)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddFigure();
        
        [DispId(200)]
        public extern virtual string Text {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [DispId(200)]
            set;
        }
        
        [DispId(207)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(207)]
            set;
        }
        
        /// <summary>
        /// GeometrySelection has a setter only, so C# code can assign an IDispatch object to it but
        /// cannot read it back.
        /// </summary>
        [DispId(209)]
        public extern virtual object GeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [DispId(209)]
            set;
        }
        
        /// <summary>
        /// ComponentSelection and SetNumber are unsigned 32-bit values, so a negative int cannot be
        /// assigned without an explicit cast.
        /// </summary>
        [DispId(208)]
        public extern virtual uint ComponentSelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(208)]
            set;
        }
        
        [DispId(210)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSSetDriverStyle SetDriver {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(210)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(210)]
            set;
        }
        
        [DispId(211)]
        public extern virtual double DisplayTime {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(211)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(211)]
            set;
        }
        
        [DispId(212)]
        public extern virtual uint SetNumber {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(212)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(212)]
            set;
        }
        
        /// <summary>
        /// Evaluate receives its progress argument as a COM interface pointer typed IAnsProgress
        /// rather than IDispatch, and [In] marshals it from caller to callee only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        public extern virtual void Evaluate([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Suppressed and IsSolved are bools, which COM interop marshals by default as
        /// VARIANT_BOOL; IsSolved has a getter only.
        /// </summary>
        [DispId(214)]
        public extern virtual bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(214)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(214)]
            set;
        }
        
        [DispId(215)]
        public extern virtual string EvaluationText {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(215)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(216)]
        public extern virtual int WorkflowId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(216)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(216)]
            set;
        }
        
        [DispId(217)]
        public extern virtual bool IsSolved {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(217)]
            get;
        }
        
        /// <summary>
        /// retrieveWithoutEvaluate takes no arguments and returns nothing, and unlike Evaluate it
        /// receives no progress interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void retrieveWithoutEvaluate();
    }
}
