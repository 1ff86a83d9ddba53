/*
 * Declares a COM interface for reading and changing a feature object from managed code. It covers
 * labels, type, edit and release state, sequence numbers and ids, moves between the feature and a
 * selection in both directions, extra dependencies and topology conversion. Several members return
 * data through caller-allocated fixed-size arrays or raw IntPtr outputs.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.agmGeomObjects;
    using Melmedex.Common.Interop.agmTypes;
    
    
    /// <summary>
    /// Bound by vtable slot, so the declaration order must not change.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3ac50e9d-9edf-47e8-955a-ce64bcdb2dac")]
    public interface IAGMGE_Feature
    {
        
        /// <summary>
        /// The label buffer crosses as the address of one char and is filled in place.
        /// </summary>
        void getUserLabel(
                    [In()] [Out()] ref char userLabel);
        
        void setFeatureToModified(
                    [In()] int icode);
        
        /// <summary>
        /// A string in a COM interface defaults to BSTR marshaling, so the label is copied into a
        /// new BSTR for the call.
        /// </summary>
        void setUserLabel(
                    [In()] string flabel);
        
        void getFeatType(
                    out uint type);
        
        void PutVerticesFromSelection();
        
        void PutSpotsFromSelection();
        
        void PutEdgesFromSelection(
                    [In()] int normalEdges, 
                    [In()] int wireEdges);
        
        void PutFacesFromSelection();
        
        void PutBodiesFromSelection();
        
        void PutGeometryFromSelection();
        
        void GetVerticesToSelection();
        
        void GetSpotsToSelection();

        void GetEdgesToSelection();
        
        void GetFacesToSelection();
        
        void GetBodiesToSelection();
        
        void GetGeometryToSelection(
                    int selProp);
        
        void PutEntityToPostSelection(
                    [In()] int icode);
        
        void SetEdit(
                    [In()] int change);
        
        void GetEdit(
                    out int change);
        
        void GetActiveProperty(
                    [MarshalAs(UnmanagedType.BStr)] out string propName);
        
        /// <summary>
        /// The marshaler converts the returned BSTR into a managed string and frees the unmanaged
        /// copy.
        /// </summary>
        void getUserLabelBSTR(
                    [MarshalAs(UnmanagedType.BStr)] out string bstr);
        
        /// <summary>
        /// The caller allocates modelState; SizeConst declares eight ints.
        /// </summary>
        void getModelState2(
                    [MarshalAs(UnmanagedType.LPArray, SizeConst=8)] [Out()] int[] modelState);
        
        void getReleaseStatus(
                    out short status);
        
        /// <summary>
        /// The int result is the managed form of an out-retval parameter, and the HRESULT is still
        /// checked.
        /// </summary>
        int IsFeatureGroup();
        
        int getFeatureSeqNum();
        
        /// <summary>
        /// The caller allocates a 1024-element sbyte array, which the callee fills.
        /// </summary>
        void getFeatureStringId(
                    [MarshalAs(UnmanagedType.LPArray, SizeConst=1024)] [Out()] sbyte[] featureString);
        
        /// <summary>
        /// n_entities goes in and comes back. dims and PIDs are raw pointers that the caller must
        /// read, for example with Marshal.Copy.
        /// </summary>
        void getEntityPIDs(
                    [In()] [Out()] ref int n_entities, 
                    out IntPtr dims, 
                    out IntPtr PIDs);
        
        void getFeatSpecificEntitySeqNums(
                    [In()] [Out()] ref int n_entities, 
                    out IntPtr dims, 
                    out IntPtr SeqNums);
        
        /// <summary>
        /// piDisp is passed as an IDispatch pointer.
        /// </summary>
        void AddAdditionalDependency(
                    [MarshalAs(UnmanagedType.IDispatch)] [In()] object piDisp);
        
        void RemoveAdditionalDependency(
                    [MarshalAs(UnmanagedType.IDispatch)] [In()] object piDisp);
        
        void ClearAdditionalDependencies();
        
        double GetGenerateTime();
        
        int IsActive();
        
        void notifyParents(
                    [In()] int AddOrDelete);
        
        /// <summary>
        /// topoList is a raw pointer, and numTopos is its only count.
        /// </summary>
        void ConvertTopology(
                    [In()] int numTopos, 
                    [In()] IntPtr topoList);
        
        void GetPreference(
                    [In()] ansPrefsFeatureToSelMgr itemCode, 
                    out int itemPreference);
    }
}
