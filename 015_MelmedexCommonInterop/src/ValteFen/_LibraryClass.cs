/*
 * Gives managed code a creatable COM class: `new _LibraryClass()` activates the COM object whose
 * class ID is the Guid below, and the runtime forwards every member call to that object through
 * ILibrary. No member has a managed body; the attributes only say how each argument and result
 * crosses the boundary, as BSTR strings, IDispatch or interface pointers, or VARIANTs for the
 * Struct-marshaled objects. The members form parallel groups for materials, convections, load
 * variations and beam sections. Each group has a read-only collection property and add,
 * get-by-name, name-uniqueness, match, Read and Write members; materials and convections also have
 * remove and Open...ForRead. All state lives in the COM object, so properties read and write that
 * object rather than managed fields.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with FCanCreate lets the constructor activate the COM object by the Guid's class
    /// ID. ClassInterfaceType.None means COM clients see only the implemented interface, not an
    /// interface built from this class. No member sets PreserveSig, so a failing HRESULT from the
    /// COM object is thrown as a managed exception rather than returned.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("F3147804-E83C-4133-A57F-B5D073C1AFAA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _LibraryClass : ILibrary
    {
        /// <summary>
        /// Each DispId is the number a late-bound IDispatch caller uses to reach this member, so it
        /// must stay paired with the same member. Changing one sends those callers to a different
        /// member. A bool here crosses as a COM VARIANT_BOOL, not a one-byte value.
        /// </summary>
        [DispId(1)]
        public virtual extern bool Dirty { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] set; }
        
        /// <summary>
        /// The getter returns a BSTR that the interop layer copies into a managed string and frees.
        /// The setter passes the managed string as a BSTR.
        /// </summary>
        [DispId(2)]
        public virtual extern string EDDBLocation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Typed as object but marshaled as an IDispatch pointer, so any value assigned must be a
        /// COM-visible object that exposes IDispatch.
        /// </summary>
        [DispId(3)]
        public virtual extern object ParameterManager { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        /// <summary>
        /// The argument crosses as an IDispatch pointer, so any managed object passed must expose
        /// IDispatch. The collection it is removed from is decided entirely by the COM object.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void removeItem([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// Unlike most members, this uses an interface type from the WBUtils interop namespace,
        /// marshaled as a plain interface pointer.
        /// </summary>
        [DispId(5)]
        public virtual extern Melmedex.Common.Interop.WBUtils.IWBStringTable StringTable { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        
        [DispId(6)]
        public virtual extern int UnitSystemID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In] set; }
        
        /// <summary>
        /// Clear, SourceValidation and RemoveMaterials take no arguments and return nothing. Their
        /// only effects are on the COM object's state, and any failure arrives as an exception.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The two parameter names carry no meaning. The first crosses as an unsigned 32-bit value
        /// and the second as a signed one, and the result is returned as an IDispatch-backed
        /// object.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object getVariableByID([In()] uint _BIDL_NAME_0000, [In()] int _BIDL_NAME_0001);
        
        /// <summary>
        /// The first argument crosses as IDispatch and the second as a BSTR. A null string crosses
        /// as a null BSTR.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsObjectInUse([In()] [MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000, [In()] [MarshalAs(UnmanagedType.BStr)] string bsQueryingApplet);
        
        /// <summary>
        /// The event type is passed by its enum value. That value must match what the COM side
        /// defines for kEDEventType.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateLibrary([In()] [MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000, [In()] kEDEventType eEventType);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SourceValidation();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveMaterials();
        
        /// <summary>
        /// DefaultFieldMaterial and DefaultMaterial are separate properties, and each holds its own
        /// IMaterial reference inside the COM object.
        /// </summary>
        [DispId(13)]
        public virtual extern IMaterial DefaultFieldMaterial { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        
        [DispId(14)]
        public virtual extern IMaterial DefaultMaterial { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// This property has only a getter, so the collection itself can't be replaced. Items
        /// change only through addMaterial, removeMaterial and ReadMaterials.
        /// </summary>
        [DispId(15)]
        public virtual extern IMaterials Materials { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// The first argument is marshaled as a VARIANT, so whatever managed value is passed is
        /// converted to a VARIANT first. The force flag is an int here, a 32-bit integer. The
        /// matching flags in addConvection, addLoadVariation and addBeamSection are bool, which
        /// crosses as VARIANT_BOOL.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMaterial addMaterial([In()] [MarshalAs(UnmanagedType.Struct)] object vMaterial, [In()] int bForceMaterial);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMaterial getMaterial([In()] [MarshalAs(UnmanagedType.BStr)] string bstrMatName);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsMaterialNameUnique([In()] [MarshalAs(UnmanagedType.BStr)] string _BIDL_NAME_0000);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMaterial matchMaterial([In()] [MarshalAs(UnmanagedType.Interface)] IMaterial pIMatl);
        
        /// <summary>
        /// The path parameter has no [In] attribute, but as a by-value string it still crosses one
        /// way as a BSTR.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OpenMaterialForRead([MarshalAs(UnmanagedType.BStr)] string bstrPath);
        
        /// <summary>
        /// ReadMaterials and WriteMaterials exchange XML through a VARIANT argument. What shape of
        /// value is accepted depends on the COM object.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadMaterials([In()] [MarshalAs(UnmanagedType.Struct)] object vXML);
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void removeMaterial([In()] [MarshalAs(UnmanagedType.Interface)] IMaterial pVal);
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteMaterials([MarshalAs(UnmanagedType.Struct)] object vXML);
        
        /// <summary>
        /// Convections uses the same ILoadVariations and ILoadVariation types as the LoadVariations
        /// group. The two collections share an item type but are reached through different members.
        /// </summary>
        [DispId(24)]
        public virtual extern ILoadVariations Convections { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(25)]
        public virtual extern ILoadVariation DefaultConvection { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// The flag is named bForceMaterial even though this adds a convection. It is marshaled as
        /// bool, unlike the int flag of addMaterial.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation addConvection([In()] [MarshalAs(UnmanagedType.Struct)] object vConvection, [In()] bool bForceMaterial);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation getConvection([In()] [MarshalAs(UnmanagedType.BStr)] string bstrMatName);
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsConvectionNameUnique([In()] [MarshalAs(UnmanagedType.BStr)] string newName);
        
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation matchConvection([In()] [MarshalAs(UnmanagedType.Interface)] ILoadVariation pIMatl);
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OpenConvectionForRead([MarshalAs(UnmanagedType.BStr)] string bstrPath);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadConvections([In()] [MarshalAs(UnmanagedType.Struct)] object vXML);
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void removeConvection([In()] [MarshalAs(UnmanagedType.Interface)] ILoadVariation pVal);
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteConvections([MarshalAs(UnmanagedType.Struct)] object vXML);
        
        /// <summary>
        /// This group has no remove or Open...ForRead member, unlike materials and convections.
        /// Items are changed through addLoadVariation and ReadLoadVariations.
        /// </summary>
        [DispId(34)]
        public virtual extern ILoadVariations LoadVariations { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// The first argument crosses as a VARIANT and the flag as VARIANT_BOOL. The returned
        /// interface is whatever item the COM object produces or chooses.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation addLoadVariation([In()] [MarshalAs(UnmanagedType.Struct)] object vLoadVariation, [In()] bool bForce);
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation getLoadVariation([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName);
        
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsLoadVariationNameUnique([In()] [MarshalAs(UnmanagedType.BStr)] string _BIDL_NAME_0000);
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILoadVariation matchLoadVariation([In()] [MarshalAs(UnmanagedType.Interface)] ILoadVariation pIMatl);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadLoadVariations([In()] [MarshalAs(UnmanagedType.Struct)] object vXML);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteLoadVariations([MarshalAs(UnmanagedType.Struct)] object vXML);
        
        /// <summary>
        /// The argument crosses as an IDispatch pointer. The parameter has no [In] attribute, but a
        /// by-value object still crosses one way.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetApplet([MarshalAs(UnmanagedType.IDispatch)] object _BIDL_NAME_0000);
        
        /// <summary>
        /// BeamSections is read-only and, like load variations, has no remove member. Its items
        /// change only through addBeamSection and ReadBeamSections.
        /// </summary>
        [DispId(42)]
        public virtual extern IBeamSections BeamSections { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// The item crosses as a VARIANT and vbForce as VARIANT_BOOL.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBeamSection addBeamSection([In()] [MarshalAs(UnmanagedType.Struct)] object vItem, [In()] bool vbForce);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBeamSection getBeamSection([In()] [MarshalAs(UnmanagedType.BStr)] string bsName);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsBeamNameUnique([In()] [MarshalAs(UnmanagedType.BStr)] string _BIDL_NAME_0000);
        
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBeamSection matchBeamSection([In()] [MarshalAs(UnmanagedType.Interface)] IBeamSection pIBeamSection);
        
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadBeamSections([In()] [MarshalAs(UnmanagedType.Struct)] object vXML);
        
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteBeamSections([MarshalAs(UnmanagedType.Struct)] object vXML);
        
        /// <summary>
        /// CurrentUniqueSet is a plain 32-bit integer read from and written to the COM object. No
        /// range is checked on the managed side.
        /// </summary>
        [DispId(49)]
        public virtual extern int CurrentUniqueSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(49)] [param: In] set; }
        
        /// <summary>
        /// OnNotifyChange has only a getter, so callers can get the delegate object from the COM
        /// side but can't assign one through this property.
        /// </summary>
        [DispId(50)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNotifyChange { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(50)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
