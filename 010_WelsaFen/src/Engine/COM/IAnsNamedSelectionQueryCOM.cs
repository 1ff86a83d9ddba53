using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// This is the primarily used to interact with Named Selections.
    /// </summary>
    [Guid("66787101-d6f4-4543-97c1-3877af7ecf4e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsNamedSelectionQueryCOM
    {
        /// <summary>
        /// Returns the references associated with a given Named Selection
        /// </summary>
        /// <param name="partReference">An Ans.ModelManager Topology for which selections are to be returned</param>
        /// <param name="name">Named selection to be found on the given topology</param>
        /// <returns>List of selected entities which are part of the given Named Selection</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM
        GetReferences([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference, [In, MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// Gets all the Named Selection names for a given Ans.ModelManager topology
        /// </summary>
        /// <param name="partReference">An Ans.ModelManager topoology</param>
        /// <returns>List of strings with named selection names associated with the given Ans.ModelManager topology</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl
        GetAllNamedSelectionNames([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM partReference);



    }
}
