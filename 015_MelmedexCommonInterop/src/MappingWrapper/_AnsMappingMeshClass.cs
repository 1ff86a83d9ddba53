/*
 * Binds the COM class registered under the CLSID below to a .NET type, so constructing it with new
 * asks COM to create the object, and each member call is routed by the runtime to that object
 * rather than run as managed code. The members build a mesh from nodes, elements, layers,
 * variables and values, report counts and ranges, and read data back either as collection
 * interfaces or through raw buffers. Collections cross the boundary as COM interface pointers and
 * strings as BSTRs. The array overloads pass a native address together with an explicit element
 * count.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MappingWrapper
{
    /// <summary>
    /// ComImport with the Guid makes instantiation go through COM under this CLSID, and FCanCreate
    /// marks the class as creatable. ClassInterfaceType.None means no class interface is generated,
    /// so callers use the object through the interfaces it implements, such as IAnsMappingMesh.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("347A5989-AE87-4B15-A64A-07693A4CA83E")]
    public class _AnsMappingMeshClass : IAnsMappingMesh
    {
        /// <summary>
        /// Both accessors are extern InternalCall, so reads and writes go straight to the COM
        /// object; no managed field holds the value, and the enum travels as its underlying
        /// integer.
        /// </summary>
        public virtual extern MappingMeshType Type { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The initial data goes across as a COM interface pointer, so the COM side receives the
        /// caller's object itself rather than a marshaled copy of its contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IAnsMappingInitialData pData);
        /// <summary>
        /// The getter and setter both exchange the key collection as an interface pointer, so what
        /// the getter returns is a runtime wrapper around a COM object.
        /// </summary>
        public virtual extern IAnsBSTRColl Keys { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// The key is marshaled as an [In] BSTR, which the runtime allocates for the call and frees
        /// after the call returns; the keys come back as a collection interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsBSTRColl get_MultiComponentKeys([In, MarshalAs(UnmanagedType.BStr)] string bskey);
        /// <summary>
        /// Every argument is a primitive passed by value, so no marshaling work is needed beyond
        /// copying the numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNode([In] int nodeId, [In] double x, [In] double y, [In] double z, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddShellNode([In] int nodeId, [In] double x, [In] double y, [In] double z, [In] double offset, [In] double thickness);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodeMultiValues([In] int nodeId, [In] double x, [In] double y, [In] double z, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);
        /// <summary>
        /// One call adds one element; the shape enum goes by value and the node ids go as a
        /// collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElement([In] MappingElementShape type, [In] int elemId, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddLayeredElement([In] MappingElementShape type, [In] int elemId, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIdList, [In] double offset, [In] int nLayers, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pThickness);
        /// <summary>
        /// This count and the other integer properties that follow have only getters, so each read
        /// is a call into the COM object and none of them can be assigned from managed code.
        /// </summary>
        public virtual extern int NodeCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int ElementCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int MaxNodeId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int MaxElementId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int MaxNodesPerElement { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int MaxLayer { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Both out parameters receive interface pointers that the runtime wraps, so the ids and
        /// the values for the key come back as two separate collections from one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDataByKey([In, MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMultiComponentDataByKey([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int index, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);
        /// <summary>
        /// Three key strings go in as BSTRs and five collections come out, ids first and then the
        /// three component collections followed by the magnitude collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUnitAndMagnitudeData([In, MarshalAs(UnmanagedType.BStr)] string XKey, [In, MarshalAs(UnmanagedType.BStr)] string YKey, [In, MarshalAs(UnmanagedType.BStr)] string ZKey, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppUXColl, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppUYColl, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppUZColl, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppMagColl);
        /// <summary>
        /// The ids, locations, keys and values all go across as collection interfaces in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodes([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pIds, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZColl pLocs, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pKeys, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);
        /// <summary>
        /// A single shape and a single nodes-per-element count apply to every element in the call,
        /// with the node ids supplied as one collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElements([In] MappingElementShape type, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pIds, [In] int numNodesPerElement, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetConvertedDataByKey([In] ConversionOptions conversion, [In, MarshalAs(UnmanagedType.BStr)] string key, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodes([MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppX, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppY, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppZ);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeLocations([In] int layer, [In] double shellThicknessFactor, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppX, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppY, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppZ);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCSYSData([MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppAngles, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppTranslations);
        /// <summary>
        /// Read-only integer taken from the COM object on each access.
        /// </summary>
        public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddValue([In, MarshalAs(UnmanagedType.BStr)] string key, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVectorByKeys([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl keys, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppIds, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues1, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues2, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValues3);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformLocalToGlobal([In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl ppValuesLocal1, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl ppValuesLocal2, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl ppValuesLocal3, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValuesGlobal1, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValuesGlobal2, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppValuesGlobal3);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElementValue([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In] int nodeId, [In] double _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDynamicCSYSData([MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppAngles, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppTranslations);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddVariable([In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string unitcategory, [In, MarshalAs(UnmanagedType.BStr)] string unitstring);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElementValues([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIds, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddLayeredElementValues([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pNodeIds, [In] int layerIdx, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddLayeredNodeValue([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int index, [In] double _value);
        public virtual extern IAnsBSTRColl Components { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// In a COM interop signature a C# bool is marshaled by default as a VARIANT_BOOL, so true
        /// goes across as -1 and false as 0. The same holds for the other bool parameters and
        /// return values here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetElementData([In] bool vbGetNodeIndices, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemTypes, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppElemNodeIds, [MarshalAs(UnmanagedType.Interface)] out IAnsIntColl ppNodesPerElement);
        public virtual extern IMelvirenMappingSkin Skin { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// dComponentVals is marshaled as a native array of three doubles and is marked [Out], so
        /// the caller must allocate an array of at least three elements before the call and read
        /// the results from it afterwards; dTotalMag is a plain out double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCalculatedVectorResults([In] bool vbGlobal, [In, MarshalAs(UnmanagedType.BStr)] string XKey, [In, MarshalAs(UnmanagedType.BStr)] string YKey, [In, MarshalAs(UnmanagedType.BStr)] string ZKey, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dComponentVals, out double dTotalMag);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsIntColl GetNodeIds();
        /// <summary>
        /// The component comes back as another IAnsMappingMesh interface, with its component type
        /// returned through the out enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsMappingMesh get_ComponentAsMesh([In, MarshalAs(UnmanagedType.BStr)] string name, out MapComponentType pComponentType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IMelvirenMappingSkin get_SkinForKey([In, MarshalAs(UnmanagedType.BStr)] string key);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IMelvirenMappingSkin get_SkinForKeys([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pKeys);
        /// <summary>
        /// The get_/set_ pairs that take a layer index are COM properties with a parameter; C#
        /// cannot declare such properties, so each one appears as two methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_LayerName([In] int layerIdx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LayerName([In] int layerIdx, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_LayerThickness([In] int layerIdx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LayerThickness([In] int layerIdx, [In] double thickness);
        /// <summary>
        /// Offset has only a setter, so managed code can assign it but never read it back through
        /// this type.
        /// </summary>
        public virtual extern double Offset { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_LayerActive([In] int layerIdx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LayerActive([In] int layerIdx, [In] bool vbActive);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetExpandedMeshNodes([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pLayers, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppX, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppY, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl ppZ);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsIntColl GetExpandedMeshNodeIds([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl pLayers);
        /// <summary>
        /// Returns a VARIANT_BOOL converted to a C# bool; the call takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool UptoDate();
        /// <summary>
        /// The progress object goes across as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Update([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// The minimum and maximum come back through two out doubles in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRange([In, MarshalAs(UnmanagedType.BStr)] string key, out double pdMin, out double pdMax);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetLayerThicknessFromFile();
        /// <summary>
        /// The layer index goes by value, and the result comes back as a collection interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IAnsDoubleColl GetGridInfo(int iLayer);
        /// <summary>
        /// ppViaGrps is passed by value as a raw address, so the marshaler does not convert it and
        /// the caller must supply memory the COM side can write to. EditorBrowsable(Never) hides
        /// the method from IntelliSense without blocking calls to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetViaInfo(out int nViaGrps, [Out] IntPtr ppViaGrps);
        /// <summary>
        /// The key travels as an [In] BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveVariable([In, MarshalAs(UnmanagedType.BStr)] string key);
        /// <summary>
        /// The node data arrives as a bare pointer with a count, so the caller owns that memory and
        /// must keep it valid and fixed in place, either pinned or unmanaged, until the call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodesFast([In] int iNodeCount, [In] IntPtr piNodeIAnsXYZ);
        /// <summary>
        /// The ids and values go out through caller-supplied addresses and the number of entries
        /// comes back in piCount, so the caller must size both buffers before calling.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDataByKeyArray([In, MarshalAs(UnmanagedType.BStr)] string key, [Out] IntPtr ppIds, [Out] IntPtr ppValues, out int piCount);
        /// <summary>
        /// Works like GetDataByKeyArray but takes an extra component index; the buffers are still
        /// caller-supplied addresses and piCount still returns the entry count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMultiComponentDataByKeyArray([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int index, [Out] IntPtr ppIds, [Out] IntPtr ppValues, out int piCount);
        /// <summary>
        /// Takes a conversion option ahead of the key; the ids and values again go through
        /// caller-supplied addresses with the count returned in piCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetConvertedDataByKeyArray([In] ConversionOptions conversion, [In, MarshalAs(UnmanagedType.BStr)] string key, [Out] IntPtr ppIds, [Out] IntPtr ppValues, out int piCount);
        /// <summary>
        /// [In] ref int passes the address of a single int, so passing the first element of an
        /// array hands over a pointer to the whole array, with iNodeCount telling the COM side how
        /// many ints follow. For example, with int[] ids = {1, 2, 3, 4}, calling
        /// AddElementArray(shape, 7, 4, ref ids[0]) passes four node ids for element 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElementArray([In] MappingElementShape type, [In] int elemId, [In] int iNodeCount, [In] ref int pNodeIdList);
        /// <summary>
        /// The node ids use the same ref-to-first-element and count pattern as AddElementArray,
        /// while the layer thicknesses still go across as a collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddLayeredElementArray([In] MappingElementShape type, [In] int elemId, [In] int iNodeCount, [In] ref int pNodeIdList, [In] double offset, [In] int nLayers, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pThickness);
        /// <summary>
        /// The node ids go as a pointer to the first of iNodeCount ints, and the values go as a
        /// collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElementValuesArray([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In] int iNodeCount, [In] ref int pNodeIds, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);
        /// <summary>
        /// Same layout as AddElementValuesArray, with a layer index placed between the node ids and
        /// the values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddLayeredElementValuesArray([In, MarshalAs(UnmanagedType.BStr)] string key, [In] int elementId, [In] int iNodeCount, [In] ref int pNodeIds, [In] int layerIdx, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pValues);
        /// <summary>
        /// ref double passes the address of the first value, so passing the first element of a
        /// double array together with its length as dataSize hands over the whole array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddValues([In, MarshalAs(UnmanagedType.BStr)] string key, [In] ref double pValues, [In] int dataSize);
    }
}
