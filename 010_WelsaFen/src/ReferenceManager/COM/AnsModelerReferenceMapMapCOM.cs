/*
 * Lets managed code construct AnsModelerReferenceMapMapCOM. The static constructor registers a
 * callback that ExtensibleClassFactory invokes to fetch the unmanaged object for each new
 * instance.
 */
#pragma warning disable 1591

namespace WelsaFen.ReferenceManager.COM {
    
    
    [System.Runtime.InteropServices.GuidAttribute("d73f17a6-f438-4068-96a6-40f779727d6c")]
    public class AnsModelerReferenceMapMapCOM : _AnsModelerReferenceMapMapCOMClass {
        
        /// <summary>
        /// The registration belongs in the static constructor, which the runtime requires for
        /// ExtensibleClassFactory callbacks.
        /// </summary>
        static AnsModelerReferenceMapMapCOM() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsModelerReferenceMapMapCOM.ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsModelerReferenceMapMapCOM),System.IntPtr.Zero);
        }
    }
}
#pragma warning restore 1591
