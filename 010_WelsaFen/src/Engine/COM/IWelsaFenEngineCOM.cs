/*
 * Declares the native engine interface that managed code calls to take and restore rollmarks, read
 * and write part-manager preferences, attach assemblies, and edit attributes, named selections,
 * colors, parameters, planes, assemblies, parts, box primitives and topology. Because it is marked
 * ComImport with InterfaceIsIUnknown, each call goes through the native vtable by slot position.
 * The method order here must match the native declaration exactly, and inserting, removing or
 * reordering any method shifts every later slot. The Guid is the interface identifier used when a
 * native object is cast to this type. Model-manager references come back from the attach and
 * create calls as COM interface pointers and are passed back into the edit calls. Strings travel
 * as BSTRs and loosely typed values as VARIANTs.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;

using WelsaFen.RollmarkManager.Configuration.COM;
using WelsaFen.Adapter.Configuration.COM;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// IWelsaFenEngineCOM is the COM-visible Model Manager engine interface
    /// </summary>
    [Guid("28752D66-AA00-45B0-A99C-C2798E5A08CB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IWelsaFenEngineCOM
    {
        #region Rollmark

        //  create empty rollmark from scratch
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationRollmarkCOM CreateRollmark();

        /// <summary>
        /// Returns the same interface type that CreateRollmark returns and that SetToRollmark
        /// accepts, so a rollmark from either call can be handed back to SetToRollmark.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationRollmarkCOM GetCurrentRollmark();

        /// <summary>
        /// The rollmark is passed in only, as a COM interface pointer; a managed object that does
        /// not wrap or expose this interface cannot be passed here.
        /// </summary>
        void SetToRollmark([In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationRollmarkCOM rollmark);

        /// <summary>
        /// Returned as a plain 32-bit integer with no bool marshalling, so the native value reaches
        /// the caller unchanged and its interpretation is left to the caller.
        /// </summary>
        int HasChangesSinceLastRollmark();

        #endregion

        #region Core

        /// <summary>
        /// Marking an object parameter with UnmanagedType.Struct sends it as a VARIANT. The VARIANT
        /// type follows the boxed value's runtime type: a boxed int becomes VT_I4, a string VT_BSTR
        /// and a bool VT_BOOL. Callers must box the type the native side expects for the given
        /// preferenceType.
        /// </summary>
        void SetPartManagerPreference([In] ePrefType preferenceType, [MarshalAs(UnmanagedType.Struct), In] object preferenceValue);

        /// <summary>
        /// The returned VARIANT is converted back into a boxed managed object, and an empty VARIANT
        /// arrives as null. Callers must cast by the value's actual runtime type, not by what was
        /// passed to SetPartManagerPreference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPartManagerPreference([In] ePrefType preferenceType);

        #endregion

        #region Model Manager

        /// <summary>
        /// Both names go across as BSTRs; a null managed string becomes a null BSTR. Unlike
        /// AttachPMDB, the result is a single reference rather than a collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM AttachAssembly([In, MarshalAs(UnmanagedType.BStr)] string plugInName, [In, MarshalAs(UnmanagedType.BStr)] string docName);

        /// <summary>
        /// Takes only a document name and returns a collection of references, so callers iterate
        /// the result rather than expecting one root.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM AttachPMDB([In, MarshalAs(UnmanagedType.BStr)] string docName);

        /// <summary>
        /// The flag is marshalled as I1, a single byte, rather than the default four-byte Win32
        /// BOOL. A size mismatch with the native signature would misalign the arguments. One flag
        /// applies to every reference in the collection.
        /// </summary>
        void SetComponentSuppressionState(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM components,
            [MarshalAs(UnmanagedType.I1), In] bool suppressed);

        /// <summary>
        /// The transform carries no MarshalAs, so default interface marshalling applies to the
        /// IAnsTransform pointer.
        /// </summary>
        void SetComponentTransform(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component,
            [In] IAnsTransform transform);
        
        #endregion

        #region Attribute Edit

        /// <summary>
        /// The enum goes across as its underlying integer. The data VARIANT's type is chosen by the
        /// runtime type of the boxed object, so it must agree with attributeType. The new attribute
        /// is returned as a reference that the other attribute calls here accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreateAndAttachAssemblyAttribute(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM assembly,
	        /*[in]*/ [In]                                     ePMAttributeType      attributeType,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                name,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Struct)]    object                data);

        /// <summary>
        /// Differs from the assembly form by the extra topology reference, which names the piece of
        /// the part the attribute is bound to. Name and data follow the same BSTR and VARIANT
        /// rules.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreateAndAttachPartAttribute(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
            /*[in]*/ [In]                                     ePMAttributeType      attributeType,
            /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                name,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Struct)]    object                data);

	    /// <summary>
	    /// Takes an existing attribute reference instead of a type, name and data. The returned
	    /// reference is separate from the attribute passed in.
	    /// </summary>
	    [return: MarshalAs(UnmanagedType.Interface)]
	    IMelvirenModelerReferenceCOM CopyAndAttachPartAttribute(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM attribute,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

	    /// <summary>
	    /// The attribute is identified only by its reference, so a reference from the create or
	    /// copy calls above is what this expects.
	    /// </summary>
	    void DeleteAttribute([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM attribute);

        /// <summary>
        /// The value travels as a VARIANT, so its boxed runtime type decides the native type; see
        /// SetPartManagerPreference for examples.
        /// </summary>
        void SetAttributeValue(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM attribute,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Struct)]    object                newValue);

	    /// <summary>
	    /// Only the name changes; the attribute keeps its reference identity, so callers holding it
	    /// can keep using it.
	    /// </summary>
	    void SetAttributeName(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM attribute,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                newName);

	    /// <summary>
	    /// Rebinds an existing attribute to another topology reference, matching the topology
	    /// argument taken by CreateAndAttachPartAttribute.
	    /// </summary>
	    void SetAttributeTopology(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM attribute,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

	    #endregion
	        
	    #region Named Selection Edit

	    //  Create a set
        void CreateOrAddToNamedSelections(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
            [In, MarshalAs(UnmanagedType.BStr)]      string                name,
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM topologies);

	    //  Rename a set
        void ChangeNamedSelectionName(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
            [In, MarshalAs(UnmanagedType.BStr)]      string                oldName,
            [In, MarshalAs(UnmanagedType.BStr)]      string                newName);
	    
	    //  Edit set
        void AddTopologyToNamedSelection(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
            [In, MarshalAs(UnmanagedType.BStr)]      string                name,
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);
	    
        /// <summary>
        /// Mirrors AddTopologyToNamedSelection: the set is found by part plus name string, and one
        /// topology reference is passed per call.
        /// </summary>
        void RemoveTopologyFromNamedSelection(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
            [In, MarshalAs(UnmanagedType.BStr)]      string                name,
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);

	    //  Delete a set
        void RemoveNamedSelection(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
            [In, MarshalAs(UnmanagedType.BStr)]      string                name);

	    #endregion

	    #region ExtColors Attribute Edit
	    //  add extcolor to topology
	    //  red, green and blue: 0..255
	    void AddExtColorAttribute(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                name,
	        /*[in]*/ [In]                                     byte                  red,
	        /*[in]*/ [In]                                     byte                  green,
	        /*[in]*/ [In]                                     byte                  blue);

	    //  remove extcolor from topology
	    void RemoveExtColorAttribute(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology);
        #endregion

        #region Parameters

	    //  attach parameter
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM AttachParameter(
            /*[in]*/ [In] IPmParameter parameter,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component);

	    //  delete parameter
        void DeleteParameter(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parameter,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component);

        /// <summary>
        /// Both the parameter and the owning component are required, as in DeleteParameter.
        /// AttachParameter takes an IPmParameter but returns a reference, and that reference is the
        /// form used here. The new value is marshalled as a VARIANT.
        /// </summary>
        void SetParameterValue(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parameter,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component,
            /*[in]*/ [MarshalAs(UnmanagedType.Struct), In] object newValue);

        #endregion

        #region Construction Base Edit

	    //  create plane and attach to given assembly
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreateAndAddPlane(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component);

	    //  create plane based on other plane and attach to given assembly
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CopyAndAddPlane(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM copyPlane);

	    //  delete the indicated plane
        void DeletePlane(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeToDelete);


        /// <summary>
        /// Sets the plane's name; SetPlaneKey sets a separate key string through an identical
        /// signature, so the two are easy to swap by mistake.
        /// </summary>
        void SetPlaneName(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference,
            [In, MarshalAs(UnmanagedType.BStr)]      string                name);
	    
        /// <summary>
        /// The key is a BSTR passed separately from the name; a null string becomes a null BSTR.
        /// </summary>
        void SetPlaneKey(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference,
            [In, MarshalAs(UnmanagedType.BStr)]      string                key);

        /// <summary>
        /// AnsPlaneVector has no MarshalAs and is passed by value with default struct marshalling.
        /// Its managed layout must match the native one.
        /// </summary>
        void SetPlaneOrigin(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference,
            [In]                                     AnsPlaneVector        origin);
	    
        /// <summary>
        /// Takes the same vector type as SetPlaneOrigin, so origin and normal are told apart only
        /// by which method is called.
        /// </summary>
        void SetPlaneNormal(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference,
            [In]                                     AnsPlaneVector        normal);

	    #endregion

        #region Assembly Edit

	    /// <summary>
	    /// Takes an internal name and a display name as separate BSTRs, plus the parent assembly
	    /// reference. The result is a new component reference under that parent.
	    /// </summary>
	    [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreateEmptyAssembly(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                internalName,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                displayName,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parentAssembly);

	    #endregion

        #region Part Edit

	    //  Create an empty part in a given parent assembly
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreateEmptyPart(
            [In]                                     eUnitType             partUnit,
            [In, MarshalAs(UnmanagedType.BStr)]      string                internalName,
            [In, MarshalAs(UnmanagedType.BStr)]      string                displayName,
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parentAssembly);

	    //  Create a new alias assembly containing two or more components from a single parent assembly
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM GroupComponentsIntoNewAssembly(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM componentsToInclude,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM    parentAssembly);

	    //  Change component's parent assembly to another assembly
        void ReParentComponent(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM newParentAssembly);

        /// <summary>
        /// Combines the part reference to instance, both names, a placement transform with default
        /// interface marshalling, and the parent assembly. The returned reference is the new
        /// instance, not partToInstance.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreatePartInstance(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partToInstance,
            /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                internalName,
            /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                displayName,
            /*[in]*/ [In]                                     IAnsTransform         transform,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parentAssembly);

	    /// <summary>
	    /// Takes a single component reference; the reference passed in should not be reused after
	    /// this call.
	    /// </summary>
	    void DeleteComponent(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component);

        /// <summary>
        /// Only the name is passed as a BSTR; for parts and assemblies this sits beside the
        /// separate internal and display names given at creation.
        /// </summary>
        void SetComponentName(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM component,
            /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                newName);
        #endregion

	    #region Primitive Box

	    //  create box assembly and box part
	    [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM CreatePrimitiveBoxAssemblyAndPart(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                assemblyInternalName,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.BStr)]      string                assemblyDisplayName,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] point1,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] point2);

	    // update box dimensions
        void UpdateBoxPrimitive(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM                 boxPart,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] point1,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] point2);

	    #endregion

        #region Model Update

	    //  compare and update Topology adapter-side cache given collections of new, changed and deleted cells from an in-process query driver
	    void UpdateConfiguration(
	        /*[in]*/ [In,  MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM newReferencesIn,
	        /*[in]*/ [In,  MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM modReferencesIn,
	        /*[in]*/ [In,  MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM delReferencesIn,
	        /*[in]*/ [In,  MarshalAs(UnmanagedType.Interface)] IAnsConfigurationUpdaterCOM brepUpdater,
	        /*[out]*/     [MarshalAs(UnmanagedType.Interface)] out IMelvirenModelerReferenceCollCOM modReferencesOut,
	        /*[out]*/     [MarshalAs(UnmanagedType.Interface)] out IMelvirenModelerReferenceCollCOM delReferencesOut,
	        /*[in]*/ [MarshalAs(UnmanagedType.I1), In] bool compareGeom);

        /// <summary>
        /// The arrays are LPArray with no SizeConst or SizeParamIndex, so only a pointer reaches
        /// the native side. The explicit size arguments are its only length information and must
        /// equal the array lengths: an int[4] goes with intArraySize 4. The evaluator uses default
        /// interface marshalling.
        /// </summary>
        void UpdateTopoCellInfo(
	        /*[in]*/  [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
	        /*[in]*/  [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM topology,
	        /*[in]*/  [In] eABrTopoType eType,
	        /*[in]*/  [In] uint intArraySize,
	        /*[in]*/  [In, MarshalAs(UnmanagedType.LPArray)] int[] iArray,
	        /*[in]*/  [In] uint doubleArraySize,
	        /*[in]*/  [In, MarshalAs(UnmanagedType.LPArray)] double[] dArray,
	        /*[in]*/  [In] IABrEvaluator evaluator);

	    //  Create one topology cell
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM CreateTopoCell(
	        /*[in]*/  [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
	        /*[in]*/  [In] uint refKeySize,
	        /*[in]*/  [In, MarshalAs(UnmanagedType.LPArray)] byte[] refKey,
	        /*[in]*/  [In] eABrTopoType eType,
	        /*[in]*/  [In] uint intArraySize,
	        /*[in]*/  [In, MarshalAs(UnmanagedType.LPArray)] int[] iArray,
	        /*[in]*/  [In] uint doubleArraySize,
	        /*[in]*/  [In, MarshalAs(UnmanagedType.LPArray)] double[] dArray,
	        /*[in]*/  [In] IABrEvaluator evaluator);

	    //  Create a TopoFrame
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTopoFrame CreateTopoFrame(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parent,
	        /*[in]*/ [In] eABrFrameClass classification);

	    //  Create a TopoUse
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTopoUse CreateTopoUse(
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parent,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM child,
	        /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IAnsTopoFrame topoFrame,
	        /*[in]*/ [MarshalAs(UnmanagedType.I1), In] bool orientation,
	        /*[in]*/ [In] eABrUseClass eClass);

	    /// <summary>
	    /// Returns a collection map rather than a flat collection, pairing entries from the source
	    /// bodies with what was created in destPart.
	    /// </summary>
	    [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollMapCOM CopyBodiesToPart(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM destPart,
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM bodiesToBeCopied);

        /// <summary>
        /// Takes a collection of body references and returns another collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM DeleteBodies(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollCOM bodiesToBeRemoved);

        /// <summary>
        /// Takes a collection map that groups topology references, the same map interface that
        /// CopyBodiesToPart returns.
        /// </summary>
        void ShareTopology(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollMapCOM topologyGroups);

        /// <summary>
        /// Takes a collection map and returns a map of maps, a two-level result where ShareTopology
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceMapMapCOM UnShareTopology(
            /*[in]*/ [In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCollMapCOM sharedTopoToBodiesToUnShare);
        #endregion
    }
}
