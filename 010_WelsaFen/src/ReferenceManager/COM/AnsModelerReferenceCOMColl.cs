/*
 * Lets managed code construct AnsModelerReferenceCOMColl. Its static constructor registers a
 * creation callback with ExtensibleClassFactory, which the runtime calls to obtain the unmanaged
 * object when an instance is built.
 */
#pragma warning disable 1591

namespace WelsaFen.ReferenceManager.COM {
    
    
    [System.Runtime.InteropServices.GuidAttribute("5778e7d4-a2df-44b2-aad4-e77d74ebcf55")]
    public class AnsModelerReferenceCOMColl : _MelvirenModelerReferenceCOMCollClass {
        
        /// <summary>
        /// Registration sits in the static constructor because the runtime accepts it only there,
        /// before the first instance exists.
        /// </summary>
        static AnsModelerReferenceCOMColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsModelerReferenceCOMColl.ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsModelerReferenceCOMColl),System.IntPtr.Zero);
        }
    }
}
#pragma warning restore 1591
