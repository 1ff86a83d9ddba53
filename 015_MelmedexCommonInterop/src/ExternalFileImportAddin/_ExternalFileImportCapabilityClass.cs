/*
 * Declares a creatable COM class that reports whether a capability applies to a solver type, which
 * load types fit a pair of source and destination physics types, and whether to update on
 * load-step or solve changes. Each extern method has no managed body; the runtime forwards the
 * call to the native object created from the CLSID in the Guid.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSFieldInterpolation;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c4bc03d0-bee0-4a19-8841-03a3037a8aa0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _ExternalFileImportCapabilityClass : IExternalFileImportCapability, IDSFieldInterpolationCapability
    {
        public extern virtual bool HasCapability([In, MarshalAs(UnmanagedType.BStr)] string bsSolverType);
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IAnsIntColl GetAllowedLoadTypes([In, MarshalAs(UnmanagedType.BStr)] string bsSourcePhysicsType, [In, MarshalAs(UnmanagedType.BStr)] string bsDestinationPhysicsType, DSObjectTypes.DSPhysicsType eDestinationPhysicsType);
        public extern virtual bool UpdateOnLoadStepChange([In, MarshalAs(UnmanagedType.BStr)] string bsSolverTarget);
        public extern virtual bool UpdateOnSolveChange([In, MarshalAs(UnmanagedType.BStr)] string bsSolverTarget);
    }
}
