/*
 * Declares a dual COM interface through which managed code drives a native part mesh: every
 * operation is keyed by a uint protoID, and some also take a bodyID or a topoID. Because the
 * interface is ComImport and dual, the order of the declarations fixes the vtable slots, so
 * reordering, inserting or removing members breaks calls into the native object.
 */
namespace Melmedex.Common.Interop.WBGfxPostCore {
    using System.Runtime.InteropServices;
    
    
    [GuidAttribute("32f41467-db40-40da-becc-8a8c30719515")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IPostPartMesh {
        
        [DispIdAttribute(1)]
        void invalidate();
        
        [DispIdAttribute(2)]
        int nodeCount {
            [DispIdAttribute(2)]
            get;
        }
        
        [DispIdAttribute(5)]
        void setMesh(
                    [InAttribute()] uint protoID, 
                    [InAttribute()] uint bodyID, 
                    [InAttribute()] [MarshalAs(UnmanagedType.Struct)] object newVal);
        
        [DispIdAttribute(6)]
        void initializeMesh([InAttribute()] uint protoID);
        
        [DispIdAttribute(7)]
        void setAttributeData(
                    [InAttribute()] uint protoID, 
                    [InAttribute()] int groupID, 
                    [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string name, 
                    [InAttribute()] double val);
        
        [DispIdAttribute(8)]
        void setOrientationNode(
                    [InAttribute()] uint protoID, 
                    [InAttribute()] uint topoID, 
                    [InAttribute()] ref double xyz);
        
        [DispIdAttribute(9)]
        void updateMesh([InAttribute()] uint protoID, [InAttribute()] int flag);
        
        /// <summary>
        /// C# cannot declare a named property that takes a parameter, so the protoID-keyed
        /// meshAttributes property is split into get_ and set_ methods that share DispId 10, and
        /// the setter takes the same protoID key.
        /// </summary>
        [DispIdAttribute(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_meshAttributes([InAttribute()] uint protoID);
        
        [DispIdAttribute(10)]
        void set_meshAttributes(
                    [InAttribute()] uint protoID, 
                    [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pIMeshAttr);
        
        /// <summary>
        /// meshIDs uses the same get_/set_ split under DispId 11, and both sides are marshaled as
        /// IDispatch.
        /// </summary>
        [DispIdAttribute(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_meshIDs([InAttribute()] uint protoID);
        
        [DispIdAttribute(11)]
        void set_meshIDs(
                    [InAttribute()] uint protoID, 
                    [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pIMeshID);

        [DispIdAttribute(12)]
        void clearMeshPart([InAttribute()] uint protoID);

        [DispIdAttribute(13)]
        void SetPseudoShapeVisiblity([InAttribute()] int val);

        [DispIdAttribute(14)]
        void preparePseudoMesh([InAttribute()] uint protoID);

        [DispIdAttribute(15)]
        void buildPseudoMesh([InAttribute()] uint protoID);

        [DispIdAttribute(16)]
        void initializePartMesh([InAttribute()] uint protoID);

        [DispIdAttribute(17)]
        void prepareMesh(
                    [InAttribute()] uint protoID, 
                    [InAttribute()] uint bodyID, 
                    [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pIWBMeshDisp);

        [DispIdAttribute(18)]
        void loadMesh(
                    [InAttribute()] uint protoID, 
                    [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pIWBMeshDisp);
    }
}
