/*
 * Declares a COM-imported class tied by its Guid to a COM object that implements
 * IDSScriptResultFolderAuto, with every member extern and InternalCall so that each call goes to
 * the COM server. It shares the Name, ID, Class, Parent, Children and State members at DispIds 1
 * to 7. It also lists images, comments and figures with an Add method for each, and adds
 * AddScriptDefinedResult and CalculateScriptableResults. Object results arrive as IDispatch
 * references typed object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    [ComImport()]
    [Guid("07F5FECD-115B-4E6B-9D56-907F883534E8")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class _DSScriptResultFolderAutoClass : IDSScriptResultFolderAuto {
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
        /// The folder's own members use DispIds 11 to 19, so the names it shares with
        /// _DSScriptDefinedResultAutoClass map to different dispatch IDs, and code that invokes by
        /// DispId must use this class's numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddImage();
        
        [DispId(11)]
        public extern virtual object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddComment();
        
        [DispId(12)]
        public extern virtual object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(13)]
        public extern virtual object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddFigure();
        
        /// <summary>
        /// AddScriptDefinedResult takes its argument as an IDispatch pointer marshaled in only and
        /// returns an IDispatch object, both typed object, so the compiler checks the type of
        /// neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddScriptDefinedResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// CalculateScriptableResults receives an IAnsProgress interface pointer rather than
        /// IDispatch, so the argument must implement that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public extern virtual void CalculateScriptableResults([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Suppressed is a read-write bool, which COM interop marshals by default as VARIANT_BOOL,
        /// and both of its accessors share DispId 19.
        /// </summary>
        [DispId(19)]
        public extern virtual bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(19)]
            set;
        }
    }
}
