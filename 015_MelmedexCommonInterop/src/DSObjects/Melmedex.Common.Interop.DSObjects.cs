using Microsoft.Win32.SafeHandles;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AsmFramework;
using Melmedex.Common.Interop.DSAppObjects;
using Melmedex.Common.Interop.DSCADObjects;
using Melmedex.Common.Interop.DSEmagObjects;
using Melmedex.Common.Interop.DSExtensibility;
using Melmedex.Common.Interop.DSMeshingObjects;
using Melmedex.Common.Interop.DSMiscObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.ModelAssembly;
using Melmedex.Common.Interop.NotificationServices;
using Melmedex.Common.Interop.SimulationFramework;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Interface for managing the load group data associated with a field of windings body. 
    /// </summary>
    [Guid("037A3738-ED3D-4E0F-AA78-B9750E20F085")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public partial interface IDSLoadGroup
    {
        /// <summary>
        /// IDSLoadGroup::isSuppressedState
        /// </summary>
        /// <return>pbIsSuppressed:  Suppression state, 1 = suppressed, 0 = not.</return>
        void isSuppressed(ref System.SByte pbIsSuppressed);

        /// <summary>
        /// IDSLoadGroup::setSuppressedState
        /// </summary>
        /// <param name="bIsSuppressed">bIsSuppressed: Input value.</param>
        void setSuppressedState(System.SByte bIsSuppressed);

        /// <summary>
        /// IDSLoadGroup::isOnWindingBody
        /// </summary>
        /// <return>pbIsOnWire:  Whether it is assigned to a wire of winding or not, 1 = yes, 0 = no.</return>
        void isOnWindingBody(ref System.SByte pbIsOnWire);

        /// <summary>
        /// IDSLoadGroup::setAutomatic
        /// </summary>
        /// <param name="pbIsAuto">pbIsAuto: Input value.</param>
        void setAutomatic(System.SByte pbIsAuto);

        /// <summary>
        /// IDSLoadGroup::getAutomatic
        /// </summary>
        /// <param name="pbIsAuto">pbIsAuto: Output value.</param>
        void getAutomatic(ref System.SByte pbIsAuto);

        /// <summary>
        /// IDSLoadGroup::getNumTurns
        /// </summary>
        /// <return>pVal: number of turns</return>
        void getNumTurns(ref uint pVal);

        /// <summary>
        /// IDSLoadGroup::getCoilCurrent
        /// </summary>
        /// <return>pVal: coil current.</return>
        void getCoilCurrent(ref double pVal);

        /// <summary>
        /// IDSLoadGroup::getPhaseAngle
        /// </summary>
        /// <return>pVal: phase angle, in deg.</return>
        void getPhaseAngle(ref double pVal);

        /// <summary>
        /// IDSLoadGroup::getSourceConductorType
        /// </summary>
        /// <return>pVal: Solid, Stranded, or Litz (0, 1, 2)</return>
        void getSourceConductorType(ref uint pVal);

        /// <summary>
        /// IDSLoadGroup::getSymmetryMultiplier
        /// </summary>
        /// <return>pVal: symmetry multiplier.</return>
        void getSymmetryMultiplier(ref uint pVal);

        /// <summary>
        /// IDSLoadGroup::getConductingArea
        /// </summary>
        /// <return>pVal: conducting area.</return>
        void getConductingArea(ref double pVal);

        /// <summary>
        /// IDSLoadGroup::getCoilResistanceTotal
        /// </summary>
        /// <return>pVal: total coil resistance.</return>
        void getCoilResistanceTotal(ref double pVal);

        /// <summary>
        /// IDSLoadGroup::getCoilLengthTotal
        /// </summary>
        /// <return>pVal: total coil length.</return>
        void getCoilLengthTotal(ref double pVal);

        /// <summary>
        /// IDSLoadGroup::getWindingPropertyType
        /// </summary>
        /// <return>pVal: solid, stack, or compressible&nbsp;</return>
        void getWindingPropertyType(ref uint pVal);

        /// <summary>
        /// IDSLoadGroup::getExternalDataIdentifier
        /// </summary>
        /// <return>pbstrVal: current identifier</return>
        [return: MarshalAs(UnmanagedType.BStr)]
        string getExternalDataIdentifier();

        /// <summary>
        /// Remove external link id if load group is not external data driven any more
        /// </summary>
        void RemoveExternalLinkInfo();
    }
}

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Controls interactions related to mapping using data transfer to the model.
    /// / <para/>
    /// It is not intended for direct use.
    /// </summary>
    [Guid("d15d5fd1-d6e4-4347-a965-72f4772ff5cb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public partial interface IDSMappingValidation
    {
        /// <summary>
        /// Gets the information needed to display a mapping validation point.
        /// </summary>
        /// <param name="ppXYZs"></param>
        /// <param name="ppValues"></param>
        void GetDisplayData([MarshalAs(UnmanagedType.Interface)] out IAnsXYZColl ppXYZs, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);

        /// <summary>
        /// Updates the validation point overlay after a resume has occurred.
        /// </summary>
        void UpdateAfterResume();

        /// <summary>
        /// Displays the validation point overlay in the parent 
        /// (typically the geometry or sheet metal flat pattern).
        /// </summary>
        void DisplayInParent([In] sbyte _value);

        /// <summary>
        /// Collects skin data used for solid mapping
        /// </summary>
        void GetSkinData([MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemTypes, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodesPerElement, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppXYZs, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppVariableData, out int pDataType);

        /// <summary>
        /// The skin used for mapping
        /// </summary>
        object Skin { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The first skin copy used for mapping
        /// </summary>
        object SkinCopy { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Holds 3D values with associated mask
    /// </summary>
    [Guid("637B26D7-0382-4633-91C8-9E1BB9FE0849")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public partial interface IDSMaskedVector
    {
        /// <summary>
        /// Get the value
        /// </summary>
        void getValue(out double v1, out double v2, out double v3, out int mask);

        /// <summary>
        /// Set the value
        /// <param name="v1">in,first value</param>
        /// <param name="v2">in,second value</param>
        /// <param name="v3">in,third value</param>
        /// <param name="mask">in, mask</param>
        /// </summary>
        void setValue([In] double v1, [In] double v2, [In] double v3, [In] int mask);
    }
}

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Interface for accessing material properties, visual info, and 'special features'
    /// </summary>
    [Guid("b5f60d41-aea2-401b-bfa9-1c7f4a8a274a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public partial interface IDSMaterial
    {
        /// <summary>
        /// Obtain a property based on the property's specific definition, such as 
        /// Property Type Name = Electrical Resistivity
        /// Property Data Type Name = Tensor
        /// Property Data Definition Method = Anisotropic
        /// Property Data Behavior = Graduated
        /// Property Variable Type Name = Temperature
        /// Returns the first value in the provided temperature vector.
        /// <param name="propertyType">in, property type</param>
        /// <param name="propertyDataType">in, optional</param>
        /// <param name="definitionMethod">in, optional</param>
        /// <param name="behavior">in, optional</param>
        /// <param name="variableType">in, optional</param>
        /// <param name="unitSystem">in, optional</param>		
        /// </summary>
        void getFullyQualifiedValue([MarshalAs(UnmanagedType.BStr)] string propertyType, [MarshalAs(UnmanagedType.BStr)] string propertyDataType, [MarshalAs(UnmanagedType.BStr)] string definitionMethod, [MarshalAs(UnmanagedType.BStr)] string behavior, [MarshalAs(UnmanagedType.BStr)] string variableType, [MarshalAs(UnmanagedType.BStr)] string unitSystem, ref double _value);

        /// <summary>
        /// Get the value of a certain property as a string
        /// <param name="type">in, material property</param>
        /// <param name="bs">inout, value</param>
        /// </summary>
        void getPropertyString(DSMaterialProperty type, [MarshalAs(UnmanagedType.BStr)] ref string bs);

        /// <summary>
        /// Set the value of a certain property as a string
        /// <param name="type">in, material property</param>
        /// <param name="bs">in, value</param>
        /// </summary>
        void setPropertyString(DSMaterialProperty type, [MarshalAs(UnmanagedType.BStr)] string bs);

        /// <summary>
        /// Obtain the material's name in the data model.
        /// <param name="ps">out, name</param>
        /// </summary>
        void getName([MarshalAs(UnmanagedType.BStr)] ref string ps);

        /// <summary>
        /// Obtain the material type for Prireza magnetics materials
        /// <param name="matType">out, material type</param>
        /// </summary>
        void getEmagMaterialType(ref DSEmagMaterialType matType);

        /// <summary>
        /// Obtain an IDispatch pointer the the Electronics Desktop material object
        /// <param name="ppObj">out, material object</param>
        /// </summary>
        void getEDAMaterialObject([MarshalAs(UnmanagedType.IUnknown)] ref object ppObj);

        /// <summary>
        /// Check if the material has Hyperelasticity physics.
        /// <param name="pFlag">out, material object</param>
        /// </summary>
        void hasHyperElasticity(ref bool pFlag);

        /// <summary>
        /// Checks whether a material has all of the required properties to be completely defined.
        /// </summary>
        /// <param name="idEnv">in, The analysis environment under which to check the material's completeness.</param>
        /// <param name="iAType">in, The analysis type under which to check the material's properties.</param>
        /// <param name="bsErrMsg">out, Empty if the material is complete, otherwise it contains a list of missing properties.</param>
        /// <param name="vbComplete">out, The completeness error code.</param>
        void CheckMaterialCompleteness(uint idEnv, int iAType, [MarshalAs(UnmanagedType.BStr)] ref string bsErrMsg, ref bool vbComplete);

        /// <summary>
        /// Returns whether or not a particular material is nonlinear.
        /// </summary>
        /// <param name="idEnv">in, The analysis environment under which to check the material.</param>
        /// <param name="iAType">in, The analysis type (e.g., structural, masstransport, etc.) within the analysis environment for which to check the material.</param>
        /// <param name="vbTabularDataAsLinear">in, Whether or not to consider tabular data with a tabular type of Linear as possibly nonlinear.</param>
        /// <param name="vbIsNonLinear">out, Whether or not the material is nonlinear.</param>
        void isNonLinear(uint idEnv, int iAType, bool vbTabularDataAsLinear, ref bool vbIsNonLinear);

        /// <summary>
        /// Check if the material has a ConstantDampingRatio physics appearing in structural dynamics analysis.
        /// <param name="pFlag">out, flag</param>
        /// </summary>
        void hasConstantDampingRatio(ref bool pFlag);

        /// <summary>
        /// Obtain a property based on the property's specific definition, such as 
        /// Property Type Name = Electrical Resistivity
        /// Property Data Type Name = Tensor
        /// Property Data Definition Method = Anisotropic
        /// Property Data Behavior = Graduated
        /// Property Variable Type Name = Temperature
        /// Returns the full temperature vector in the passed _bstrMaterialVector string.
        /// <param name="referenceTemperatureValue">in, reference temp value</param>
        /// <param name="propertyTypeName">in, property type name</param>
        /// <param name="propertyDataTypeName">in, property data type name</param>
        /// <param name="propertyDataDefinitionMethod">in, property data definition method</param>
        /// <param name="propertyDataBehavior">in, property data behavior</param>
        /// <param name="variableTypeName">in, variable type name</param>
        /// <param name="iRequestSystem">in, request system</param>
        /// <param name="pVal">out, value</param>		
        /// </summary>
        void GetValueAtReferenceTemperature(double referenceTemperatureValue, [MarshalAs(UnmanagedType.BStr)] string propertyTypeName, [MarshalAs(UnmanagedType.BStr)] string propertyDataTypeName, [MarshalAs(UnmanagedType.BStr)] string propertyDataDefinitionMethod, [MarshalAs(UnmanagedType.BStr)] string propertyDataBehavior, [MarshalAs(UnmanagedType.BStr)] string variableTypeName, int iRequestSystem, ref double pVal);

        /// <summary>
        /// Obtain whether the material has a given property based on a property's definition, such as
        /// Property Type Name = Electrical Resistivity
        /// Property Data Type Name = Tensor
        /// Property Data Definition Method = Anisotropic
        /// Property Data Behavior = Graduated
        /// Property Variable Type Name = Temperature
        /// It does not check if the associated property value is zero or not.
        /// </summary>
        bool hasMaterialProperty([MarshalAs(UnmanagedType.BStr)] string propertyTypeName, [MarshalAs(UnmanagedType.BStr)] string propertyDataTypeName, [MarshalAs(UnmanagedType.BStr)] string propertyDataDefinitionMethod, [MarshalAs(UnmanagedType.BStr)] string propertyDataBehavior, [MarshalAs(UnmanagedType.BStr)] string variableTypeName);

        /// <summary>
        /// Check if the material has a non-zero ConstantDampingRatio physics appearing in structural dynamics analysis.
        /// <param name="pFlag">out, non-zero flag</param>
        /// </summary>
        void hasNonZeroConstantDampingRatio(ref bool pFlag);

        /// <summary>
        /// Check if the material has a non-zero ConstantDampingRatioSDCO physics appearing in structural dynamics analysis.
        /// <param name="pFlag">out, flag</param>
        /// </summary>
        void hasNonZeroConstantStructuralDampingCoefficient(ref bool pFlag);

        /// <summary>
        /// Check if the material has a Beta DampingCoefficient physics defined 
        /// appearing in structural dynamics analysis.
        /// <param name="pFlag">out, flag</param>
        /// </summary>
        void hasBetaDampingCoefficient(ref bool pFlag);

        /// <summary>
        /// Check if the material has a non-zero Beta DampingCoefficient physics defined 
        /// appearing in structural dynamics analysis.
        /// <param name="pFlag">out, flag</param>
        /// </summary>
        void hasNonZeroBetaDampingCoefficient(ref bool pFlag);

        /// <summary>
        /// Check if the material has a Alpha DampingCoefficient physics defined 
        /// appearing in structural dynamics analysis.
        /// <param name="pFlag">out, flag</param>
        /// </summary>
        void hasAlphaDampingCoefficient(ref bool pFlag);

        /// <summary>
        /// Check if the material has a non-zero Alpha DampingCoefficient physics defined 
        /// appearing in structural dynamics analysis.
        /// <param name="pFlag">out, flag</param>
        /// </summary>
        void hasNonZeroAlphaDampingCoefficient(ref bool pFlag);

        /// <summary>
        /// Check if the material has Plasticity physics.
        /// <param name="pFlag">out, material object</param>
        /// </summary>
        void hasPlasticity(ref bool pFlag);

        /// <summary>
        /// Check if the material has Viscoelasticity physics.
        /// <param name="pFlag">out, material object</param>
        /// </summary>
        void hasViscoelasticity(ref bool pFlag);

        /// <summary>
        /// Obtain the active qualifier option of certain material property based on the specified property and existing qualifier option type representing the specific designed property.
        /// <param name="propertyTypeName">in, property type name</param>
        /// <param name="propertyDataTypeName">in, property data type name</param>
        /// <param name="propertyDataDefinitionMethod">in, property data defintion method name</param>
        /// <param name="propertyDataBehavior">in, property data behavior name</param>
        /// <param name="propertyQualifier">in, property qualifier name</param>
        /// <param name="activeOption">out, active option name</param>		
        /// </summary>
        void getActiveQualifierOptionByProperty([MarshalAs(UnmanagedType.BStr)] string propertyTypeName, [MarshalAs(UnmanagedType.BStr)] string propertyDataTypeName, [MarshalAs(UnmanagedType.BStr)] string propertyDataDefinitionMethod, [MarshalAs(UnmanagedType.BStr)] string propertyDataBehavior, [MarshalAs(UnmanagedType.BStr)] string propertyQualifier, [MarshalAs(UnmanagedType.BStr)] ref string activeOption);
    }
}

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Contains material mapping between objects and controls other objects that may interact with the material.
    /// </summary>
    [Guid("440136FF-A4EA-43F4-A0A8-F96F2BE43FC4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public partial interface IDSMaterialAssignment
    {
        /// <summary>
        /// Get the material object this class applies
        /// <param name="materialId">out, material id</param>
        /// </summary>
        void getMaterialId(ref uint materialId);

        /// <summary>
        /// getUseReferenceTemperature
        /// <param name="pvbVal">out, value</param>	
        /// </summary>
        void getUseReferenceTemperature(ref System.SByte pvbVal);

        /// <summary>
        /// getReferenceTemperature
        /// <param name="pdVal">out, value</param>	
        /// </summary>
        void getReferenceTemperature(ref double pdVal);

        /// <summary>
        /// getNonlinearMaterialEffects
        /// <param name="pvbVal">out, value</param>	
        /// </summary>
        void getNonlinearMaterialEffects(ref System.SByte pvbVal);

        /// <summary>
        /// getThermalStrainCalculation
        /// <param name="pvbVal">out, value</param>	
        /// </summary>
        void getThermalStrainCalculation(ref System.SByte pvbVal);

        /// <summary>
        /// getFieldCoordinateSystemId
        /// <param name="pVal">out, value</param>	
        /// </summary>
        void getFieldCoordinateSystemId(ref uint pVal);

        /// <summary>
        /// Get the initial gap for Gasket material.
        /// If setting of the initial gap is invalid, return 0.
        /// <param name="pdVal">out, value</param>	
        /// </summary>
        void getGasketInitialGap(ref double pdVal);

        /// <summary>
        ///   <para>Get the list of element IDs this assignment applies to</para>
        /// <param name="pRefList">out, list</param>
        /// </summary>
        void getElementIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRefList);

        /// <summary>
        ///   <para>Get the list of element IDs this assignment applies to</para>
        /// <param name="pRefList">out, list</param>
        /// </summary>
        void getElementRefs([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRefList);

        /// <summary>
        ///   <para>Get the list of component IDs assigned to</para>
        /// <param name="pRefList">out, material body id list</param>
        /// </summary>
        void getBodyRefIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pRefList);

        /// <summary>
        ///   <para>Get list of all sub-material assignment items</para>
        /// <return>Materail Assignment List</return>
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIDispColl getSubMaterialAssignments();
    }
}

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("D736A773-97E3-4717-BDA0-D4F2162D75B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public partial interface IDSMaterialPlot
    {
        /// <summary>
        /// IDSMaterialPlot::isSuppressed
        /// </summary>
        /// <return>pbIsSuppressed:  Suppression state, 1 = suppressed, 0 = not.</return>
        void isSuppressed(ref System.SByte pbIsSuppressed);

        /// <summary>
        /// IDSMaterialPlot::setSuppressedState
        /// </summary>
        /// <param name="bIsSuppressed">bIsSuppressed: Input value.</param>
        void setSuppressedState(System.SByte bIsSuppressed);
    }
}

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Manages merging for project data with other databases.
    /// </summary>
    [Guid("d80ed60f-9925-434d-b2cc-b1ad6f03fd0c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public partial interface IDSMergeHelper
    {
        /// <summary>
        /// Sets up for merging. Currently this is only used for model assembly.
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.initialize(
        ///   pFileOption As Object,
        ///   pAssemblyOptions As Object
        ///)</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>pFileOption</dt><dd>In this case, this is an IModelAssemblyFileOption object.</dd>
        /// <dt>pAssemblyOptions</dt><dd>In this case, this is an IModelAssemblyOptions object.</dd>
        /// </dl>
        /// </summary>
        void initialize([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOption pFileOption, [In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyOptions pAssemblyOptions);

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.establishHierarchy()</code></p>
        /// </summary>
        void establishHierarchy();

        /// <summary>
        /// This function is responsible for setting new reference values so that objects are referencing on objects in target database instead of source database.
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.fixReferences()</code></p>
        /// </summary>
        void fixReferences();

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Function IDSMergeHelper.needToLoadObjectForMerge( _
        ///   objClsid As Long  _
        ///) As Byte</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>objClsid</dt><dd>The value is of data type Index.</dd>
        /// </dl>
        /// </summary>
        sbyte needToLoadObjectForMerge([In] uint objClsid);

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.doSpecialResumeIfNeeded( _
        ///   objClsid As Long,  _
        ///   pMPStream As Object,  _
        ///   iVersion As Long  _
        ///)</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>objClsid</dt><dd>The value is of data type Index.</dd>
        /// <dt>pMPStream</dt><dd>In this case, this is an IAnsMultiplatformStream object.</dd>
        /// <dt>iVersion</dt><dd>The value is of data type Integer, or Long.</dd>
        /// </dl>
        /// </summary>
        void doSpecialResumeIfNeeded([In] uint objClsid, [In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream, [In] int iVersion);

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Function IDSMergeHelper.mergeObject( _
        ///   sourceObjectId As Long,  _
        ///   targetObjectId As Long  _
        ///) As Object</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>sourceObjectId</dt><dd>The value is of data type Index.</dd>
        /// <dt>targetObjectId</dt><dd>The value is of data type Index.</dd>
        /// </dl>
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSListWrapper mergeObject([In] uint sourceObjectId, [In] uint targetObjectId);

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Function IDSMergeHelper.needToCacheObjectIdForMerge( _
        ///   objClsid As Long  _
        ///) As Byte</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>objClsid</dt><dd>The value is of data type Index.</dd>
        /// </dl>
        /// </summary>
        sbyte needToCacheObjectIdForMerge([In] uint objClsid);

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.addOldNewIdPair( _
        ///   oldId As Long,  _
        ///   newId As Long  _
        ///)</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>oldId</dt><dd>The value is of data type Long.</dd>
        /// <dt>newId</dt><dd>The value is of data type Long.</dd>
        /// </dl>
        /// </summary>
        void addOldNewIdPair([In] uint oldId, [In] uint newId);

        /// <summary>
        /// IDSMergeHelper::cleanup
        /// </summary>
        /// <remarks>
        /// 	<p>Design System Automation | IDSMergeHelper::cleanup</p>
        /// 	<h2>Syntax</h2>
        /// 	<pre>void cleanup(
        ///                [in]  IDSListWrapper* pCleanupList
        ///                );</pre>
        /// 	<h2>Parameters</h2>
        /// 	<table>
        /// 		<thead>
        /// 			<th>Type</th>
        /// 			<th>Name</th>
        /// 		</thead>
        /// 		<tr>
        /// 			<td>[in] IDSListWrapper*</td>
        /// 			<td>pCleanupList</td>
        /// 		</tr>
        /// 	</table>
        /// </remarks>
        void cleanup([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pCleanupList);

        /// <summary>
        /// IDSMergeHelper::prepareForMergingDatabases
        /// </summary>
        /// <remarks>
        /// 	<p>Design System Automation | IDSMergeHelper::prepareForMergingDatabases</p>
        /// 	<h2>Syntax</h2>
        /// 	<pre>void prepareForMergingDatabases(
        ///                [in]  IModelAssemblyOptions* pAssemblyOptions,
        ///                [in]  VARIANT_BOOL vbResetSources
        ///                );</pre>
        /// 	<h2>Parameters</h2>
        /// 	<table>
        /// 		<thead>
        /// 			<th>Type</th>
        /// 			<th>Name</th>
        /// 		</thead>
        /// 		<tr>
        /// 			<td>[in] IModelAssemblyOptions*</td>
        /// 			<td>pAssemblyOptions</td>
        /// 		</tr>
        /// 		<tr>
        /// 			<td>[in] VARIANT_BOOL</td>
        /// 			<td>vbResetSources</td>
        /// 		</tr>
        /// 	</table>
        /// 	<h2>Example</h2>
        /// 	<pre title="Visual Basic Script" class="cnet:codesnippet">dsHelper = designModule.CreateObject("DSMergeHelper")
        /// dsHelper.initialize(fileOptions, assemblyOptions)
        /// dsHelper.addModelAssemblySource(fileOptions)    
        /// Set fileOptionColl = designModule.CreateObject("AsmModelAssemblyFileOptionColl")
        /// fileOptionColl.Add(fileOptions)  
        /// dsHelper.prepareForMergingDatabases(assemblyOptions, False)
        /// dsHelper.assembleDatabases(fileOptionColl, assemblyOptions, progress)
        /// dsHelper.establishHierarchy        
        /// dsHelper.mergeDatabases
        /// dsHelper.fixReferences
        /// dsHelper.establishHierarchy        
        /// ' Always restore before cleanup to maintain targetSrcDB.
        /// dsHelper.cleanupAfterMergingDatabases(assemblyOptions, progress)
        /// Set cleanupList = designModule.CreateObject("DSListWrapper")
        /// dsHelper.cleanup(cleanupList)</pre>
        /// </remarks>
        void prepareForMergingDatabases([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyOptions pAssemblyOptions, [In] bool vbResetSources);

        /// <summary>
        /// IDSMergeHelper::cleanupAfterMergingDatabases
        /// </summary>
        /// <remarks>
        /// 	<p>Design System Automation | IDSMergeHelper::cleanupAfterMergingDatabases</p>
        /// 	<h2>Syntax</h2>
        /// 	<pre>void cleanupAfterMergingDatabases(
        ///                [in]  IModelAssemblyOptions* pAssemblyOptions,
        ///                [in]  IAnsProgress* iProgress
        ///                );</pre>
        /// 	<h2>Parameters</h2>
        /// 	<table>
        /// 		<thead>
        /// 			<th>Type</th>
        /// 			<th>Name</th>
        /// 		</thead>
        /// 		<tr>
        /// 			<td>[in] IModelAssemblyOptions*</td>
        /// 			<td>pAssemblyOptions</td>
        /// 		</tr>
        /// 		<tr>
        /// 			<td>[in] IAnsProgress*</td>
        /// 			<td>iProgress</td>
        /// 		</tr>
        /// 	</table>
        /// 	<h2>Example</h2>
        /// 	<pre title="Visual Basic Script" class="cnet:codesnippet">dsHelper = designModule.CreateObject("DSMergeHelper")
        /// dsHelper.initialize(fileOptions, assemblyOptions)
        /// dsHelper.addModelAssemblySource(fileOptions)    
        /// Set fileOptionColl = designModule.CreateObject("AsmModelAssemblyFileOptionColl")
        /// fileOptionColl.Add(fileOptions)  
        /// dsHelper.prepareForMergingDatabases(assemblyOptions, False)
        /// dsHelper.assembleDatabases(fileOptionColl, assemblyOptions, progress)
        /// dsHelper.establishHierarchy        
        /// dsHelper.mergeDatabases
        /// dsHelper.fixReferences
        /// dsHelper.establishHierarchy        
        /// ' Always restore before cleanup to maintain targetSrcDB.
        /// dsHelper.cleanupAfterMergingDatabases(assemblyOptions, progress)
        /// Set cleanupList = designModule.CreateObject("DSListWrapper")
        /// dsHelper.cleanup(cleanupList)</pre>
        /// </remarks>
        void cleanupAfterMergingDatabases([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyOptions pAssemblyOptions, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        /// <summary>
        /// IDSMergeHelper::addModelAssemblySource
        /// </summary>
        /// <remarks>
        /// 	<p>Design System Automation | IDSMergeHelper::addModelAssemblySource</p>
        /// 	<h2>Syntax</h2>
        /// 	<pre>void addModelAssemblySource(
        ///                [in]  IModelAssemblyFileOption* pFileOption
        ///                );</pre>
        /// 	<h2>Parameters</h2>
        /// 	<table>
        /// 		<thead>
        /// 			<th>Type</th>
        /// 			<th>Name</th>
        /// 		</thead>
        /// 		<tr>
        /// 			<td>[in] IModelAssemblyFileOption*</td>
        /// 			<td>pFileOption</td>
        /// 		</tr>
        /// 	</table>
        /// 	<h2>Example</h2>
        /// 	<pre title="Visual Basic Script" class="cnet:codesnippet">dsHelper = designModule.CreateObject("DSMergeHelper")
        /// dsHelper.initialize(fileOptions, assemblyOptions)
        /// dsHelper.addModelAssemblySource(fileOptions)    
        /// Set fileOptionColl = designModule.CreateObject("AsmModelAssemblyFileOptionColl")
        /// fileOptionColl.Add(fileOptions)  
        /// dsHelper.prepareForMergingDatabases(assemblyOptions, False)
        /// dsHelper.assembleDatabases(fileOptionColl, assemblyOptions, progress)
        /// dsHelper.establishHierarchy        
        /// dsHelper.mergeDatabases
        /// dsHelper.fixReferences
        /// dsHelper.establishHierarchy        
        /// ' Always restore before cleanup to maintain targetSrcDB.
        /// dsHelper.cleanupAfterMergingDatabases(assemblyOptions, progress)
        /// Set cleanupList = designModule.CreateObject("DSListWrapper")
        /// dsHelper.cleanup(cleanupList)</pre>
        /// </remarks>
        void addModelAssemblySource([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOption pFileOption);

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Function IDSMergeHelper.hasMultipleModelAssemblySources() As Byte</code></p>
        /// </summary>
        bool hasMultipleModelAssemblySources();

        /// <summary>
        /// IDSMergeHelper::removeUnusedModelAssemblySources
        /// </summary>
        /// <remarks>
        /// 	<p>Design System Automation | IDSMergeHelper::removeUnusedModelAssemblySources</p>
        /// 	<h2>Syntax</h2>
        /// 	<pre>void removeUnusedModelAssemblySources(
        ///                );</pre>
        /// 	<h2>Example</h2>
        /// 	<pre title="Visual Basic Script" class="cnet:codesnippet">dsHelper = designModule.CreateObject("DSMergeHelper")
        /// dsHelper.initialize(fileOptions, assemblyOptions)
        /// dsHelper.addModelAssemblySource(fileOptions)    
        /// Set fileOptionColl = designModule.CreateObject("AsmModelAssemblyFileOptionColl")
        /// fileOptionColl.Add(fileOptions)  
        /// dsHelper.prepareForMergingDatabases(assemblyOptions, False)
        /// dsHelper.assembleDatabases(fileOptionColl, assemblyOptions, progress)
        /// dsHelper.establishHierarchy        
        /// dsHelper.mergeDatabases
        /// dsHelper.fixReferences
        /// dsHelper.establishHierarchy        
        /// ' Always restore before cleanup to maintain targetSrcDB.
        /// dsHelper.cleanupAfterMergingDatabases(assemblyOptions, progress)
        /// Set cleanupList = designModule.CreateObject("DSListWrapper")
        /// dsHelper.cleanup(cleanupList)</pre>
        /// </remarks>
        void removeUnusedModelAssemblySources();

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.assembleDatabases( _
        ///   pFileOptionColl As Object,  _
        ///   pAssemblyOptions As Object,  _
        ///   piProgress As Object  _
        ///)</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>pFileOptionColl</dt><dd>In this case, this is an IModelAssemblyFileOptionColl object.</dd>
        /// <dt>pAssemblyOptions</dt><dd>In this case, this is an IModelAssemblyOptions object.</dd>
        /// <dt>piProgress</dt><dd>In this case, this is an IAnsProgress object.</dd>
        /// </dl>
        /// </summary>
        void assembleDatabases([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl, [In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyOptions pAssemblyOptions, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.endResume()</code></p>
        /// </summary>
        void endResume();

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.beginResume()</code></p>
        /// </summary>
        void beginResume();

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.mergeDatabases()</code></p>
        /// </summary>
        void mergeDatabases();

        /// <summary>
        /// Used by customer application programmers.
        /// <p><code>Sub IDSMergeHelper.prepareForRefreshAssembly( _
        ///   pFileOptionColl As Object  _
        ///)</code></p>
        /// <p><code>Parts:
        /// </code></p><dl>
        /// <dt>pFileOptionColl</dt><dd>In this case, this is an IModelAssemblyFileOptionColl object.</dd>
        /// </dl>
        /// </summary>
        void prepareForRefreshAssembly([In, MarshalAs(UnmanagedType.Interface)] IModelAssemblyFileOptionColl pFileOptionColl);
    }
}
