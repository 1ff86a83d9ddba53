/*
 * Two classes register a creation callback in their static constructors, which returns what
 * MiniCom.AnsCoCreateInstance yields for each class's own Type.
 */
namespace Melmedex.Common.Interop.ProximityDetection
{
    [System.Runtime.InteropServices.Guid("2e49939c-30db-4cc5-b832-94fc9955b141")]
    public class FaceMeshRegionInput : _FaceMeshRegionInputClass
    {
        // Static constructor to register creation callback.
        static FaceMeshRegionInput()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // FaceMeshRegionInput and EdgeMeshRegionInput each pass their own Type; only that
            // argument, the GUID and the base class differ between them.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(FaceMeshRegionInput), System.IntPtr.Zero);
        }
    }
    
    [System.Runtime.InteropServices.Guid("4605e96e-5e84-4e24-a18c-920e2218361c")]
    public class EdgeMeshRegionInput : _EdgeMeshRegionInputClass
    {
        // Static constructor to register creation callback.
        static EdgeMeshRegionInput()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        // Delegate to screate instances of this class.
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(EdgeMeshRegionInput), System.IntPtr.Zero);
        }
    }
}
