using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// This API can typically be used for query operations pertaining to the Ans.ModelManager parameters
    /// in the context of a given Ans.ModelManager Topology.
    /// </summary>
    [Guid("937e8169-16cb-4a84-88fe-b3a0c2902844"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsParameterQueryCOM
    {
        /// <summary>
        /// Gets the name of the parameter
        /// </summary>
        /// <param name="parameter">An Ans.ModelManager parameter </param>
        /// <returns>Name of the parameter</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string
        GetName([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parameter);

        /// <summary>
        /// Gets a unique id of the parameter
        /// </summary>
        /// <param name="parameter">An Ans.ModelManager parameter </param>
        /// <returns>Unique ID of the parameter</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint
        GetId([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parameter);

        /// <summary>
        /// Gets value of the parameter valid for its type.
        /// </summary>
        /// <param name="parameter">An Ans.ModelManager parameter </param>
        /// <returns>Value of the parameter</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object
        GetValue([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parameter);

        /// <summary>
        /// Returns the parameter type such as NUMERIC, QUANTITY or OTHER defined for the given Ans.ModelManager
        /// parameter.
        /// </summary>
        /// <param name="parameter">An Ans.ModelManager parameter </param>
        /// <returns>Ans.ModelManager parameter type of the parameter</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        eParameterType
        GetParameterType([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parameter);

        /// <summary>
        /// Get whether the given parameter can be edited through the Workbench
        /// </summary>
        /// <param name="parameter">An Ans.ModelManager parameter </param>
        /// <returns>True if parameter can be edited</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool
        GetAllowEdit([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM parameter);
    }
}
