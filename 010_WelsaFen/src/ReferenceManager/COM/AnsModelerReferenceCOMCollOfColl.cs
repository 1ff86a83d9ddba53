/*
 * Makes AnsModelerReferenceCOMCollOfColl constructible from managed code. On construction, the
 * runtime calls the callback registered below and uses the pointer it returns as the unmanaged
 * object.
 */
#pragma warning disable 1591

namespace WelsaFen.ReferenceManager.COM {
    
    
    [System.Runtime.InteropServices.GuidAttribute("1427f266-7189-4760-a389-c316526d6329")]
    public class AnsModelerReferenceCOMCollOfColl : _MelvirenModelerReferenceCOMCollOfCollClass {
        
        /// <summary>
        /// ExtensibleClassFactory requires this registration in the static constructor, so it runs
        /// once per type, before any instance.
        /// </summary>
        static AnsModelerReferenceCOMCollOfColl() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsModelerReferenceCOMCollOfColl.ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsModelerReferenceCOMCollOfColl),System.IntPtr.Zero);
        }
    }
}
#pragma warning restore 1591
