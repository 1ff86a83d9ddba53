/*
 * Declares the managed view of a native mesh object reached through COM, so .NET code can call it
 * either through its vtable or by dispatch id. Every member is a call into native code: the
 * interface holds no state of its own, and results come back as marshaled interface pointers,
 * strings, numbers, structs or out parameters. Node, element, attribute, part and body members
 * query and edit the mesh, many of them passing the same unsigned filter words through unchanged.
 * Configuration members create, copy, renumber and switch numbered configurations, while stream,
 * file and report members move mesh data in and out.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsConstants;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsDBObjects;
using Melmedex.Common.Interop.AnsMatObjects;
using Melmedex.Common.Interop.AnsRefObjects;

namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// ComImport with this Guid lets the runtime hand a native object out as this interface by
    /// asking it for this IID, so the Guid must match the native declaration exactly. Being dual,
    /// each member is reachable both through its vtable slot and through IDispatch by its DispId.
    /// Vtable slots follow declaration order, so members may only be appended; reordering or
    /// inserting in the middle would send calls to the wrong native function.
    /// </summary>
    [ComImport]
    [Guid("ecc0b461-6ab0-45e4-b0f7-76e87cc91988")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAssemblyMesh : IBaseMesh
    {
        /// <summary>
        /// C# cannot declare a property that takes an argument except as an indexer, so this
        /// indexed getter appears as a get_ method. Without PreserveSig, a failing HRESULT from
        /// native code becomes a managed exception, and the native retval is what the method
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INode get_NodeEZ([In] int id);

        /// <summary>
        /// The DispId sits on both the property and its accessor so that late-bound callers and the
        /// dispatch table agree on number 2.
        /// </summary>
        [DispId(2)]
        int NumNodesEZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// The returned collection arrives as an interface pointer that the runtime wraps in a
        /// callable wrapper; each read of the property makes a new native call.
        /// </summary>
        [DispId(3)]
        INodeCollection NodesEZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElement get_ElementEZ([In] int id);

        /// <summary>
        /// The element type code is passed through as a raw int; passing the same code here and to
        /// get_ElementsEZ lets a count be matched against the collection it describes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        int get_NumElementsEZ([In] int iElementType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElementCollection get_ElementsEZ([In] int iElementType);

        /// <summary>
        /// The three unsigned words are passed to native code unchanged. The same triple appears on
        /// get_NumNodes and GetNodes, so a lookup, a count and a collection can all be requested
        /// under identical filtering.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INode GetNode([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

        /// <summary>
        /// The node goes in as an interface pointer, so native code receives a reference to the
        /// caller's object rather than a copy made by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void AddNode([In][MarshalAs(UnmanagedType.Interface)] INode piNode);

        /// <summary>
        /// Uses the same filter triple as GetNodes; calling both with equal words yields a count
        /// and a collection for the same selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        int get_NumNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INodeCollection GetNodes([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1);

        /// <summary>
        /// Bulk counterpart of AddNode: a whole collection is handed over through one interface
        /// pointer in a single native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void AddNodes([In][MarshalAs(UnmanagedType.Interface)] INodeCollection piNodes);

        /// <summary>
        /// Element lookup mirrors GetNode but adds an element type code after the filter triple, so
        /// both the filter and the type take part in the native query.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElement GetElement([In] int id, [In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void AddElement([In][MarshalAs(UnmanagedType.Interface)] IElement piElement);

        /// <summary>
        /// The argument order here and on GetElements is filter triple first, element type last;
        /// swapping them still compiles because all are integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        int get_NumElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElementCollection GetElements([In] uint ulAppliedFilter, [In] uint ulFilter0, [In] uint ulFilter1, [In] int iElementType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void AddElements([In][MarshalAs(UnmanagedType.Interface)] IElementCollection piElements);

        /// <summary>
        /// Attributes are looked up by integer id here and by text in get_AttributeByDescription.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAttribute GetAttribute([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void AddAttribute([In][MarshalAs(UnmanagedType.Interface)] IAttribute piAttribute);

        /// <summary>
        /// The managed string is converted to a BSTR for the duration of the call and released by
        /// the marshaler afterwards; a null string is passed as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAttribute get_AttributeByDescription([In][MarshalAs(UnmanagedType.BStr)] string szDescription);

        /// <summary>
        /// The whole attribute set is returned as one collection interface, the bulk view next to
        /// the id and description lookups.
        /// </summary>
        [DispId(20)]
        IAttributeCollection Attributes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes only the applied filter word; the [In] omitted here makes no difference for a
        /// by-value uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void Commit(uint ulAppliedFilter);

        /// <summary>
        /// Clear takes an applied filter plus a single filter word, unlike the three-word form used
        /// by the lookup members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void Clear([In] uint ulAppliedFilter, [In] uint ulFilter);

        /// <summary>
        /// The source object is marshaled as IDispatch, so the argument must be a COM object or a
        /// managed object the runtime can expose through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void Copy([In][MarshalAs(UnmanagedType.IDispatch)] object piOther, [In] uint ulAppliedFilter, [In] uint ulFilter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void DeleteNode([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void DeleteElement([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void RemoveAttribute([In] int id);

        /// <summary>
        /// The default writeMode of 0 is compiled into each caller, so changing it here affects
        /// only callers that are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void OpenLogFile([In][MarshalAs(UnmanagedType.BStr)] string szFileName, [In] int writeMode = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void CloseLogFile();

        /// <summary>
        /// As with OpenLogFile, the default applied filter of 0 is baked into each caller at
        /// compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void WriteReport([In][MarshalAs(UnmanagedType.BStr)] string szFileName, [In] uint ulAppliedFilter = 0u);

        [DispId(30)]
        int Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }

        /// <summary>
        /// The graphics stream travels as a raw IUnknown, so any COM object may be passed; checking
        /// that it supports what the drawing needs is left to native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void Draw([In][MarshalAs(UnmanagedType.IUnknown)] object piGfxStream, [In] uint ulFlags);

        [DispId(32)]
        int NumElementsAll
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }

        /// <summary>
        /// Takes an unsigned first argument and a signed face type code; both are passed through
        /// without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IExteriorFaceCollection get_ExteriorFacesEZ([In] uint pid, [In] int iExteriorFaceType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        int get_NodeIndexFromId([In] int id);

        /// <summary>
        /// Part and body lookups take an id plus only the applied filter word, not the three-word
        /// triple used for nodes and elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartMesh GetPart([In] int id, [In] uint ulAppliedFilter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBodyMesh GetBody([In] int id, [In] uint ulAppliedFilter);

        /// <summary>
        /// Both the mesh and the part go in as IDispatch objects, and the resulting part comes back
        /// as a typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartMesh AddLegacyMesh([In][MarshalAs(UnmanagedType.IDispatch)] object piMesh, [In][MarshalAs(UnmanagedType.IDispatch)] object piPart, [In] uint ulAppliedFilter, [In] uint ulFilter0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartMesh CreateEmptyPart([In] int id, [In] uint ulAppliedFilter);

        /// <summary>
        /// Returns two interfaces through out parameters, so one native call yields both new
        /// objects; the runtime wraps each returned pointer in its own callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void CreateEmptyPartAndBody([In] int iPartId, [In] int iBodyId, [In] uint ulAppliedFilter, [MarshalAs(UnmanagedType.Interface)] out IPartMesh ppiPart, [MarshalAs(UnmanagedType.Interface)] out IBodyMesh ppiBody);

        [DispId(40)]
        int NumParts
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
        }

        [DispId(41)]
        int NumBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
        }

        /// <summary>
        /// The algorithm enum crosses the boundary as its underlying integer value, so its member
        /// values must match the native definitions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void RunAlgorithm([In] _eMeshAlgorithm eAlgorithm, [In] uint ulAppliedFilter, [In] uint ulFilter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void RemovePart([In] int id, [In] uint ulAppliedFilter);

        /// <summary>
        /// Unlike RemovePart, this returns the part as an interface after it is taken out, so the
        /// caller keeps a reference to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartMesh DetachPart([In] int id, [In] uint ulAppliedFilter);

        /// <summary>
        /// A read-write int property; the [In] on the setter's value matches the by-value native
        /// parameter.
        /// </summary>
        [DispId(45)]
        int IgnoreSuppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void AddReferenceToComponentList([In] int iReferenceId);

        /// <summary>
        /// A bool in a COM interface signature is marshaled by default as a two-byte VARIANT_BOOL
        /// rather than a four-byte Win32 BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        bool HasTopologyBeenDefeatured([In] int iReferenceId, [In] int iReferenceType);

        /// <summary>
        /// These three calls pair an element id with a reference id and an element type;
        /// GetNumElementEdgesOnEdgeRef supplies the count that bounds the edge index passed to
        /// GetElementEdgeOnEdgeRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        int GetElementFaceOnFaceRef([In] int iElementId, [In] uint ulAppliedFilter, [In] int iRefId, [In] int iElementType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        int GetNumElementEdgesOnEdgeRef([In] int iElementId, [In] uint ulAppliedFilter, [In] int iRefId, [In] int iElementType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        int GetElementEdgeOnEdgeRef([In] int iElementId, [In] uint ulAppliedFilter, [In] int iEdgeIndex, [In] int iRefId, [In] int iElementType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void UpdatePersistentTopologyIds([In][MarshalAs(UnmanagedType.IDispatch)] object piPM, [In] uint lAssemblyId);

        /// <summary>
        /// Save and resume streams travel as raw IUnknown; SaveToStream takes filter words while
        /// ResumeFromStream takes a version number and a resume option instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void SaveToStream([In][MarshalAs(UnmanagedType.IUnknown)] object piStream, [In] uint ulAppliedFilter, [In] uint ulFilter0);

        /// <summary>
        /// The default resume option is an enum constant compiled into callers, as is true of every
        /// default value in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void ResumeFromStream([In][MarshalAs(UnmanagedType.IUnknown)] object piStream, [In] int iMeshVersion, [In] AssemblyMeshResumeOption resumeOption = AssemblyMeshResumeOption.AssemblyMeshResume_All);

        /// <summary>
        /// When the second argument is omitted, 1 is passed as the configuration to copy from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        void CreateNewConfiguration([In] int lid, [In] int lConfigurationToCopyFrom = 1);

        /// <summary>
        /// Reading and writing this property each cross into native code; its value is the
        /// configuration id the other configuration members refer to.
        /// </summary>
        [DispId(55)]
        int CurrentConfiguration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }

        /// <summary>
        /// The configuration id is passed explicitly, so a part can be replaced in a configuration
        /// other than the current one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        void ReplacePart([In] int id, [In][MarshalAs(UnmanagedType.Interface)] IPartMesh piPart, [In] uint ulAppliedFilter, [In] int configurationId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        double GetFaceArea([In] int lRefId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        double GetEdgeLength([In] int lRefId);

        /// <summary>
        /// GetMaxNodeId and GetMaxElementId take an applied filter plus one filter word, like
        /// Clear, and return ints; GetLowestNodeId and GetLowestElementId further down take no
        /// filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        int GetMaxNodeId([In] uint ulAppliedFilter, [In] uint ulFilter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        int GetMaxElementId([In] uint ulAppliedFilter, [In] uint ulFilter);

        [DispId(61)]
        bool EventProcessing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }

        /// <summary>
        /// All numbering inputs are separate ILongs collections passed as interface pointers, and
        /// the progress object goes as a raw IUnknown, so any COM object can be supplied there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        void RenumberIds([In] int iAssemblyNodeMinId, [In] int iAssemblyElementMinId, [In][MarshalAs(UnmanagedType.Interface)] ILongs piPartNodeNumbering, [In][MarshalAs(UnmanagedType.Interface)] ILongs piPartElementNumbering, [In][MarshalAs(UnmanagedType.Interface)] ILongs piVertexNodeNumbering, [In][MarshalAs(UnmanagedType.Interface)] ILongs piExcludedNodeNumbering, [In][MarshalAs(UnmanagedType.Interface)] ILongs piPartProblemIds, [In][MarshalAs(UnmanagedType.Interface)] ILongs piVertexProblemIds, [In][MarshalAs(UnmanagedType.IUnknown)] object piProgress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        void CopyConfiguration([In] int lConfigurationIdToCopyTo, [In] int lConfigurationIdToCopyFrom);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void RemoveConfiguration([In] int lConfigurationIdToRemove);

        /// <summary>
        /// The only interface-valued property with a setter; the assigned collection is marshaled
        /// as an interface pointer into native code.
        /// </summary>
        [DispId(65)]
        IAnsInformationCollection Information
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        double GetAxiSymmetricFaceArea([In] int lRefId);

        /// <summary>
        /// Returns an int with no arguments, the companion to CreateNewConfiguration, which takes a
        /// caller-chosen id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        int GetNextConfigurationId();

        [DispId(68)]
        int BaseConfigurationId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like UpdatePersistentTopologyIds, this takes the converting object as IDispatch and the
        /// assembly id as an unsigned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        void ConvertPersistentTopologyIdsToTopoIds([In][MarshalAs(UnmanagedType.IDispatch)] object piPM, [In] uint lAssemblyId);

        [DispId(70)]
        int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        void RenumberAConfiguration([In] int lOldId, [In] int lNewId);

        /// <summary>
        /// ConfigurationIds and ConfigurationPartIds each return an ILongs collection; every read
        /// makes a fresh native call.
        /// </summary>
        [DispId(72)]
        ILongs ConfigurationIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The component class enum is passed as its integer value, as with the algorithm enum on
        /// RunAlgorithm.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMimeLixonentCollection GetComponents([In] _eComponentClass eType);

        /// <summary>
        /// Save and Resume take file names as BSTRs, while SaveToStream and ResumeFromStream work
        /// on stream objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        void Save([In][MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        void Resume([In][MarshalAs(UnmanagedType.BStr)] string bsFilename);

        [DispId(76)]
        ILongs ConfigurationPartIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        void CommitFaces(uint ulAppliedFilter);

        /// <summary>
        /// Both results come back as IDispatch out parameters, so callers receive untyped objects
        /// and must cast them to a known interface themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        void GetDelegate([In] _eMeshDelegates id, [MarshalAs(UnmanagedType.IDispatch)] out object ppiDelegate, [MarshalAs(UnmanagedType.IDispatch)] out object ppiDelegateArg);

        [DispId(79)]
        IAnsNamedReferenceCollColl NamedReferenceCollColl
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        void ClearNamedReferenceCollColl();

        /// <summary>
        /// No return value: the caller supplies the ILongs collection, which is the only output
        /// channel this signature has.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        void GetAdjacentElements([In] int iElementId, [In][MarshalAs(UnmanagedType.Interface)] ILongs piAdjacentIds);

        /// <summary>
        /// ConvertReferencesToTopoIds and ConvertTopoIdsToReferences share one signature, taking
        /// the converting object as IDispatch and the assembly ids as an ILongs collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        void ConvertReferencesToTopoIds([In][MarshalAs(UnmanagedType.IDispatch)] object piPM, [In][MarshalAs(UnmanagedType.Interface)] ILongs piAssemblyIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        void ConvertTopoIdsToReferences([In][MarshalAs(UnmanagedType.IDispatch)] object piPM, [In][MarshalAs(UnmanagedType.Interface)] ILongs piAssemblyIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(84)]
        void CreateBeamEndRelease([In] int iVertexRef, [In] int iEdgeRef);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(85)]
        void DeleteBeamEndRelease([In] int iVertexRef);

        /// <summary>
        /// The part manager parameter has no [In] but is still a by-value IUnknown, so it marshals
        /// like the other inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        void RemoveBodiesAndCommit([In] uint ulAppliedFilter, [In][MarshalAs(UnmanagedType.Interface)] ILongs piBodyIds, [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr);

        /// <summary>
        /// TurnOnThreadSafeMode and TurnOffThreadSafeMode take no arguments and form a pair of
        /// native calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        void TurnOnThreadSafeMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        void TurnOffThreadSafeMode();

        /// <summary>
        /// Four caller-supplied collections, one per face kind in the parameter names, are the only
        /// output channel of this void call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        void GetFacesOnFaceRef2([In] int iRefId, [In][MarshalAs(UnmanagedType.Interface)] ILongs piTri6Faces, [In][MarshalAs(UnmanagedType.Interface)] ILongs piQuad8Faces, [In][MarshalAs(UnmanagedType.Interface)] ILongs piTri3Faces, [In][MarshalAs(UnmanagedType.Interface)] ILongs piQuad4Faces);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        void WriteMeshMetricReport([In][MarshalAs(UnmanagedType.BStr)] string metricFile, [In] bool doElements);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        bool IsEmpty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        void SetProjectDirectory([In][MarshalAs(UnmanagedType.BStr)] string projectDir);

        /// <summary>
        /// The metrics struct is returned by value, so its managed layout must match the native
        /// layout field for field.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        _sMetricsCachedData GetAssemblyMetricsCacheByType([In] int metrickey);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        void AddPart([In][MarshalAs(UnmanagedType.Interface)] IPartMesh piPart, [In] uint ulAppliedFilter);

        /// <summary>
        /// The node-merge input struct is passed by value, copied into the native call under the
        /// same layout rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        void DoNodeMerge([In] _NodeMergeInput iNodeMergeIn);

        /// <summary>
        /// DetachPartWithSharedNodes and CollectPartWithSharedNodes both return a part collection
        /// rather than a single part; AddPartWithSharedNodes takes such a collection back together
        /// with an int collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartMeshCollection DetachPartWithSharedNodes([In] int id, [In] uint ulAppliedFilter);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        void AddPartWithSharedNodes([In][MarshalAs(UnmanagedType.Interface)] IPartMeshCollection piPartMesh, [In] uint ulAppliedFilter, [In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piOldPartIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartMeshCollection CollectPartWithSharedNodes([In] int id, [In] uint ulAppliedFilter);

        /// <summary>
        /// A bool marshaled as VARIANT_BOOL, like the other bool parameters and returns here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        void SetOperationInterrupted([In] bool isInterrupted);

        /// <summary>
        /// SetIndependentMesh and GetIndependentMesh exchange a body interface in each direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void SetIndependentMesh([In][MarshalAs(UnmanagedType.Interface)] IBodyMesh piBody);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBodyMesh GetIndependentMesh();

        /// <summary>
        /// The release flag here is an int, not a bool, so the caller passes a number rather than a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void CreateBeamEndRelease2([In] int iVertexRef, [In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl iEdgeRefList, [In] int bMakeSingleRelease);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void DeleteBeamEndRelease2([In] int iVertexRef, [In] int bMakeSingleRelease);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int GetLowestNodeId();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int GetLowestElementId();

        /// <summary>
        /// Each ref uint passes the address of one uint; with numSelected alongside, the caller
        /// supplies two addresses and a count in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void WriteBodiesToEV([In][MarshalAs(UnmanagedType.BStr)] string szFileName, [In] ref uint selectedPartIds, [In] ref uint selectedBodyIds, [In] uint numSelected);

        /// <summary>
        /// Same shape as WriteBodiesToEV: a file name BSTR, two ref uint addresses and a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void WriteBodiesReport([In][MarshalAs(UnmanagedType.BStr)] string szFileName, [In] ref uint partids, [In] ref uint bodyids, [In] uint numSelected);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetRegionMeshConfig();

        /// <summary>
        /// Three int out parameters return the body id, element type and index for one element id
        /// from a single native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void GetElementBodyInformation([In] int id, out int piBodyId, out int piElementType, out int piIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        void ValidateACMO([In] int keyId);

        /// <summary>
        /// Returns an untyped IDispatch object, like GetRegionMeshConfig, so callers must cast it
        /// to a known interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object MergeNamedSelectionColl();

        /// <summary>
        /// Body ids go in an unsigned-int collection, and the coordinate system is passed as a
        /// typed interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        void GenerateGeneralAxisymmetry([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pBodyRefIdList, [In] uint numPlanes, [In] uint axis, [In][MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem cSys);

        /// <summary>
        /// The FE variants take a node id and an element-id collection where CreateBeamEndRelease2
        /// takes a vertex reference and an edge-reference list, with the same int release flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void CreateBeamEndReleaseFE([In] int iNodeId, [In][MarshalAs(UnmanagedType.Interface)] IAnsIntColl iEdgeElemeIdList, [In] int bMakeSingleRelease);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        void DeleteBeamEndReleaseFE([In] int iNodeId, [In] int bMakeSingleRelease);
    }
}
