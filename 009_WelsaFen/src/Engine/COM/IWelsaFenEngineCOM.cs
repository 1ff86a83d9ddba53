/*
 * Declares the COM interface of the engine object, whose methods cover rollmarks, root and
 * attached assemblies, component suppression, transforms and names, attributes, parameters,
 * assembly and part structure, a box primitive, and topology cells, frames, uses and bodies. Each
 * call crosses into native code, with strings marshaled as BSTRs, free-form values as VARIANTs and
 * flags as one-byte booleans. Most methods take or return reference objects, so a reference
 * returned by one call, such as the part reference from CreateEmptyPart or CreateDummyBox, is what
 * later calls like UpdateBoxPrimitive or CreateTopoCell accept.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelsaFen.Adapter.Configuration.COM;
using WelsaFen.RollmarkManager.Configuration.COM;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.AnsCoreObjects;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// As an IUnknown-based interface, calls bind by vtable slot in declaration order, so adding,
    /// removing or reordering members here breaks binding to the native object unless the native
    /// interface changes the same way; without PreserveSig, each failing HRESULT is thrown as an
    /// exception and each managed return value maps to the native trailing out-parameter.
    /// </summary>
    [ComImport]
    [Guid("28752d66-aa00-45b0-a99c-c2798e5a08cb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWelsaFenEngineCOM
    {
        /// <summary>
        /// CreateRollmark and GetCurrentRollmark both return a rollmark object, and SetToRollmark
        /// takes such an object back and returns a change summary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationRollmarkCOM CreateRollmark();

        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationRollmarkCOM GetCurrentRollmark();

        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationChangeSummaryCOM SetToRollmark([In, MarshalAs(UnmanagedType.Interface)]
                                                                IAnsConfigurationRollmarkCOM rollmark);

        /// <summary>
        /// Both names cross as BSTRs, and the returned configuration is of the same interface type
        /// that the _WelsaFenCOMClass factories taking IAnsConfigurationCOM accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationCOM CreateConfigurationWithRootAssembly([In, MarshalAs(UnmanagedType.BStr)] string assemblyInternalName,
                                                  [In, MarshalAs(UnmanagedType.BStr)] string assemblyDisplayName);

        /// <summary>
        /// AttachAssembly and AttachPMDB return the same configuration interface as
        /// CreateConfigurationWithRootAssembly, so their results can be passed wherever that one's
        /// can.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationCOM AttachAssembly([In, MarshalAs(UnmanagedType.BStr)] string plugInName,
                                                [In, MarshalAs(UnmanagedType.BStr)] string docName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationCOM AttachPMDB([In, MarshalAs(UnmanagedType.BStr)] string docName);

        /// <summary>
        /// UnmanagedType.I1 sends suppressed as a single byte instead of the four-byte Win32 BOOL
        /// that bool defaults to, so the native signature must use a one-byte boolean.
        /// </summary>
        void SetComponentSuppressionState([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOMColl references,
                                            [In, MarshalAs(UnmanagedType.I1)] bool suppressed);

        /// <summary>
        /// IAnsTransform carries no MarshalAs, but as an interface type it still crosses as an
        /// interface pointer by default.
        /// </summary>
        void SetComponentTransform([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentReference,
                                    [In] IAnsTransform transform);

        /// <summary>
        /// data is marshaled as a VARIANT, so a boxed double, int, string or bool becomes the
        /// matching VARIANT type; the returned attribute reference is what DeleteAttribute and the
        /// three SetAttribute methods below take.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenAttributeReferenceCOM CreateAndAttachAttribute([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentReference,
                                        [In, MarshalAs(UnmanagedType.BStr)] string name, [In] uint topoId,
                                        [In, MarshalAs(UnmanagedType.Struct)] object data);

        void DeleteAttribute([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAttributeReferenceCOM attributeReference);

        /// <summary>
        /// newValue crosses as a VARIANT in the same way as data in CreateAndAttachAttribute.
        /// </summary>
        void SetAttributeValue([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAttributeReferenceCOM attributeReference,
                                    [In, MarshalAs(UnmanagedType.Struct)] object newValue);

        void SetAttributeName([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAttributeReferenceCOM attributeReference,
                                [In, MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// topoId crosses as a plain 32-bit unsigned integer, the same type
        /// CreateAndAttachAttribute takes.
        /// </summary>
        void SetAttributeTopoId([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAttributeReferenceCOM attributeReference,
                                    [In] uint topoId);

        /// <summary>
        /// AttachParameter takes the parameter as an IPmParameter and returns a parameter
        /// reference; DeleteParameter and SetParameterValue take that reference together with the
        /// same kind of component reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenParameterReferenceCOM AttachParameter([In] IPmParameter parameter,
                                                    [In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentReference);

        void DeleteParameter([In, MarshalAs(UnmanagedType.Interface)] IMelvirenParameterReferenceCOM parameterReference,
                             [In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentReference);

        void SetParameterValue([In, MarshalAs(UnmanagedType.Interface)] IMelvirenParameterReferenceCOM parameterReference,
                                [In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentReference,
                                [In, MarshalAs(UnmanagedType.Struct)] object newValue);

        /// <summary>
        /// parentAssembly is an assembly reference such as one returned by an earlier
        /// CreateEmptyAssembly or GroupComponentsIntoNewAssembly call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenAssemblyReferenceCOM CreateEmptyAssembly([In, MarshalAs(UnmanagedType.BStr)] string internalName,
                                                     [In, MarshalAs(UnmanagedType.BStr)] string displayName,
                                                     [In, MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM parentAssembly);

        /// <summary>
        /// Here the parent assembly comes first, while CreateEmptyAssembly takes it last; arguments
        /// are positional at the COM boundary, so this order must match the native method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenPartReferenceCOM CreateEmptyPart([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM parentAssembly,
                                             [In] eUnitType partUnit,
                                             [In, MarshalAs(UnmanagedType.BStr)] string internalName,
                                             [In, MarshalAs(UnmanagedType.BStr)] string displayName);

        /// <summary>
        /// The components to group arrive as one collection of component references, and the new
        /// assembly comes back as an assembly reference under parentAssembly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenAssemblyReferenceCOM GroupComponentsIntoNewAssembly([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOMColl referencesToInclude,
                                                                [In, MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM parentAssembly);

        void ReParentComponent([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM component,
                                [In, MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM newParentAssembly);

        /// <summary>
        /// CreatePartInstance takes an existing part reference plus its own names, a transform and
        /// a parent assembly, and returns a separate part reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenPartReferenceCOM CreatePartInstance([In, MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM partToInstance,
                                                [In, MarshalAs(UnmanagedType.BStr)] string internalName,
                                                [In, MarshalAs(UnmanagedType.BStr)] string displayName,
                                                [In] IAnsTransform transform,
                                                [In, MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM parentAssembly);

        /// <summary>
        /// DeleteComponent and SetComponentName take the generic component reference, so either a
        /// part or an assembly reference type can be supplied only if it is also exposed as
        /// IMimeLixonentReferenceCOM.
        /// </summary>
        void DeleteComponent([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM component);

        void SetComponentName([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM component,
                                [In, MarshalAs(UnmanagedType.BStr)] string newName);

        /// <summary>
        /// CreateDummyBox takes assembly names rather than a part and returns a part reference that
        /// UpdateBoxPrimitive can take.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenPartReferenceCOM CreateDummyBox([In, MarshalAs(UnmanagedType.BStr)] string assemblyInternalName,
                                     [In, MarshalAs(UnmanagedType.BStr)] string assemblyDisplayName);

        /// <summary>
        /// Each point is passed as a pointer to a C-style double array declared with three
        /// elements, for example {0, 0, 0} and {10, 5, 2}.
        /// </summary>
        void UpdateBoxPrimitive([In, MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM partReference,
                                     [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point1,
                                     [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point2);

        /// <summary>
        /// The three In collections carry new, modified and deleted topology references alongside
        /// brepUpdater; the two out collections are assigned only when the call returns without an
        /// exception, and compareGeom crosses as one byte.
        /// </summary>
        void UpdateConfiguration(
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl newReferencesIn,
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl modReferencesIn,
            [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl delReferencesIn,
            [In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationUpdaterCOM brepUpdater,
            [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferenceCOMColl modReferencesOut,
            [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferenceCOMColl delReferencesOut,
            [MarshalAs(UnmanagedType.I1)] bool compareGeom);

        /// <summary>
        /// The native side receives only a pointer for each array, because these LPArray parameters
        /// have no SizeParamIndex, so it gets the lengths only from refKeySize, iSizeIntArray and
        /// iSizeDblArray; for a four-byte key, refKeySize is 4.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenTopologyReferenceCOM CreateTopoCell([In, MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM part,
                                                [In] uint refKeySize,
                                                [In, MarshalAs(UnmanagedType.LPArray)] byte[] refKey,
                                                [In] global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType eType,
                                                [In] int iSizeIntArray,
                                                [In, MarshalAs(UnmanagedType.LPArray)] int[] iArray,
                                                [In] int iSizeDblArray,
                                                [In, MarshalAs(UnmanagedType.LPArray)] double[] dArray,
                                                [In] IABrEvaluator piEval);

        /// <summary>
        /// The frame returned here is the kind of object CreateTopoUse takes as piFrame, linking a
        /// parent and child topology reference with an orientation flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTopoFrame CreateTopoFrame([In, MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM part,
                                        [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM piParent,
                                        [In] global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrFrameClass eClass);

        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTopoUse CreateTopoUse([In, MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM part,
                                    [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM piParent,
                                    [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM piChild,
                                    [In, MarshalAs(UnmanagedType.Interface)] IAnsTopoFrame piFrame,
                                    [In, MarshalAs(UnmanagedType.I1)] bool bOrientation,
                                    [In] global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrUseClass eClass);

        /// <summary>
        /// The out collection pairs each source body reference with the reference created for it in
        /// destPart.
        /// </summary>
        void CopyBodiesToPart([In, MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM destPart,
                                [In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl bodiesToBeCopied,
                                [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferencePairCOMColl srcToCreatedRefPairColl);

        void RemoveBodies([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl bodiesToBeRemoved);

        /// <summary>
        /// ShareTopology takes a collection of collections of topology references and returns
        /// source-to-shared reference pairs; UnShareTopology goes the other way from a flat
        /// collection.
        /// </summary>
        void ShareTopology([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMCollOfColl coiTopoRefColls,
                            [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferencePairCOMColl srcToSharedRefPairColl);

        void UnShareTopology([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOMColl sharedRefs,
                              [MarshalAs(UnmanagedType.Interface)] out IMelvirenTopologyReferencePairCOMColl srcToUnSharedRefPairColl);
    }
}
