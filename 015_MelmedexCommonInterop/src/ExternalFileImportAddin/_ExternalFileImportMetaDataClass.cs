/*
 * Declares a creatable COM class that exposes import metadata: a name, ProgID and CLSID as
 * strings, a transformation flag, an FE representation code, and the geometry and mesh references
 * allowed for a load type. Every member is extern, so each call goes to the native object created
 * from the CLSID in the Guid.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSFieldInterpolation;
using Melmedex.Common.Interop.DSObjectTypes;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("869a7970-609f-48b7-8009-33e620c035f5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _ExternalFileImportMetaDataClass : IExternalFileImportMetaData, IDSFieldInterpolationMetaData
    {
        /// <summary>
        /// Both results come back through out uint parameters, so the method itself returns
        /// nothing.
        /// </summary>
        public extern virtual void get_AllowedReferences([In] DSExternalLoadType eLoadType, [In] bool vb3dModel, [In, MarshalAs(UnmanagedType.Interface)] IDSFieldInterpolationProxy piProxy, out uint uiAllowedGeometryReferences, out uint uiAllowedMeshReferences);
        public extern virtual bool CreateTransformation { get; }
        public extern virtual string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        public extern virtual string ProgID { [return: MarshalAs(UnmanagedType.BStr)] get; }
        public extern virtual string CLSID { [return: MarshalAs(UnmanagedType.BStr)] get; }
        public extern virtual uint FERepresentationType { get; }
    } 
}
