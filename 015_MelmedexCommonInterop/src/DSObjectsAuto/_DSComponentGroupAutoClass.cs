/*
 * Declares a COM-imported class whose members have no managed bodies. Each property and method is
 * extern with InternalCall, so the runtime forwards every call to the COM object behind the GUID
 * below. The class implements IDSComponentGroupAuto and exposes no class interface of its own, so
 * callers reach it through that interface. Object-valued arguments and results cross as IDispatch
 * pointers and strings as BSTRs. Each DispId ties a member to the server's dispatch table.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    
    /// <summary>
    /// Because the class has ComImport and a Guid, creating it with new asks COM to create the
    /// object for that CLSID, and FCanCreate marks the type as creatable in the type library.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("dea9e963-e289-4b35-b950-d3b4911d1f8d")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _DSComponentGroupAutoClass : IDSComponentGroupAuto {
        
        /// <summary>
        /// Name can be read and written, and the BSTR crosses in both directions as a managed
        /// string. The same DispId is repeated on each accessor so that both map to one dispatch
        /// member.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID has only a getter, as does Class below, so neither can be assigned from managed code.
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
        /// Parent and the other collection-style properties are typed as object because they are
        /// marshaled as IDispatch. A caller must cast the result or use late binding to reach its
        /// members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(6)]
        public virtual extern object Parameters {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State returns the eObjectState enum, which crosses as its underlying integer.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// AddComment takes no arguments, as do AddFigure and AddImage, and each returns its result
        /// as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(9)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// piSelectMgr is passed in as an IDispatch pointer. AddHiddenFacesComponent,
        /// GoToNamedSelection and AddComponentForExtraMesh take a parameter of the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(10)]
        public virtual extern object AddComponent([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(11)]
        public virtual extern object AddFigure();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(12)]
        public virtual extern object AddComponentFromSelectedItemsInTree();
        
        [DispId(30)]
        public virtual extern object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(31)]
        public virtual extern object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(32)]
        public virtual extern object Components {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// ParameterSet uses DispId 8 although it is declared after members with higher IDs. The
        /// DispId attribute sets dispatch identity, and the declaration order does not.
        /// </summary>
        [DispId(8)]
        public virtual extern object ParameterSet {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(33)]
        public virtual extern object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(34)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// GenerateOnRefresh, GenerateOnRemesh, ShowAnnotations and RandomColors are read-write
        /// bool properties, which COM interop marshals as VARIANT_BOOL by default.
        /// </summary>
        [DispId(35)]
        public virtual extern bool GenerateOnRefresh {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// GenerateComponents passes a DS_NSScopeBasedType enum value and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void GenerateComponents(Melmedex.Common.Interop.DSObjectTypes.DS_NSScopeBasedType ScopeBasedType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(37)]
        public virtual extern object AddHiddenFacesComponent([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        [DispId(38)]
        public virtual extern bool GenerateOnRemesh {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            set;
        }
        
        [DispId(39)]
        public virtual extern bool ShowAnnotations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }
        
        [DispId(40)]
        public virtual extern bool RandomColors {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so together they form one indexed property that
        /// C# exposes as two methods. The index is an unsigned integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        public virtual extern string get_Tag([In] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag and RemoveTag each send one BSTR and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// get_IsTagInUse is a parameterized property getter declared as a method that takes the
        /// tag string and returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is an unsigned, read-only count.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        
        /// <summary>
        /// GoToNamedSelection returns IAnsUINTColl marshaled as a typed interface pointer rather
        /// than IDispatch, so the result needs no cast. doCommon crosses as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(53)]
        public virtual extern IAnsUINTColl GoToNamedSelection([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] bool doCommon);
        
        /// <summary>
        /// The file path goes across as a BSTR and solutionInfoId as an unsigned integer, and the
        /// method returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void addNamedSelectionByElementIDsUsingNDFile([MarshalAs(UnmanagedType.BStr)] string filePath, uint solutionInfoId);
        
        /// <summary>
        /// The ply collection is passed as a typed IAnsUINTColl interface pointer, and the result
        /// comes back as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(43)]
        public virtual extern object AddComponentFromAnalysisPly([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl AnalysisPlyColl);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(44)]
        public virtual extern object AddComponentFromSharedNodesAcrossParts();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(45)]
        public virtual extern object AddMultipleNamedSelectionsFromSelectedItemsInTree();
        
        /// <summary>
        /// The import takes a BSTR path and returns an IDispatch object, while the export below
        /// takes a path and returns a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(46)]
        public virtual extern object ImportNamedSelectionFromCDBFile([MarshalAs(UnmanagedType.BStr)] string filePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(47)]
        public virtual extern string ExportNamedSelectionToCDBFileFromCompGroup([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// pIds is typed as object and passed as an IDispatch pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(48)]
        public virtual extern object MergeSelectedComponents([In, MarshalAs(UnmanagedType.IDispatch)] object pIds);
        
        /// <summary>
        /// AddComponentForExtraMesh takes an unsigned mesh object ID first and the selection
        /// manager second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(50)]
        public virtual extern object AddComponentForExtraMesh([In] uint objIdExtraMesh, [In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// AddComponentsFromResultFile pairs a BSTR path with an unsigned extra-mesh ID and returns
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void AddComponentsFromResultFile([In, MarshalAs(UnmanagedType.BStr)] string filePath, [In] uint idExtraMesh);

        /// <summary>
        /// This overload adds an IAnsIntColl of indices, passed as an interface pointer. It is a
        /// signed-integer collection, unlike the IAnsUINTColl used elsewhere in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void AddComponentsFromResultFileByIndices([In, MarshalAs(UnmanagedType.BStr)] string filePath, [In] uint idExtraMesh, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piIndicesColl);
    }
}
