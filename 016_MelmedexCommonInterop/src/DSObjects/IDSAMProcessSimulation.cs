/*
 * Declares an IUnknown COM interface over a process simulation. It covers definition kinds and
 * base position, get and set pairs for the build and base component selections, layer height, and
 * a bounding box and STL export for a prototype id. It also gives collections of strain
 * directories and a core count. Calls bind in declaration order, and a failing HRESULT throws a
 * COMException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjects;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("b0beed23-be93-40b2-81d6-f2a23f47c8ce")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMProcessSimulation
    {
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSGeometryDefineByType getGeometryDefineBy();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSGeometryDefineByType getBasePlateDefineBy();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getBaseTopZLocation();
        
		/// <summary>
		/// The getter takes a ref uint, so the caller initializes the variable first; the matching
		/// setter takes the new id by value.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBuildComponentSelection(ref uint pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setBuildComponentSelection(uint newVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBaseComponentSelection(ref uint pVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setBaseComponentSelection(uint newVal);
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdatePrototypesAfterResume();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getLayerHeight();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getBoundingBox([In] uint protoId);
        
		/// <summary>
		/// Both arguments are inputs, and the path crosses as a BSTR.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        void exportPartSTL([In] uint protoId, [In, MarshalAs(UnmanagedType.BStr)] string stlFilePath);
        
		/// <summary>
		/// This method and the next both return an IAnsBSTRColl COM interface rather than a managed
		/// list.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl getAMStrainDirectories();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl generateAMStrainDirectories();
        
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getNumCoresForAdditiveServices();
    }
}
