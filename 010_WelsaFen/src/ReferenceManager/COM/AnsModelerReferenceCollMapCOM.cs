/*
 * Gives AnsModelerReferenceCollMapCOM its unmanaged object. A callback registered at type
 * initialization returns a pointer from MiniCom.AnsCoCreateInstance whenever managed code
 * constructs an instance.
 */
#pragma warning disable 1591

namespace WelsaFen.ReferenceManager.COM {
    
    
    [System.Runtime.InteropServices.GuidAttribute("52b62951-b002-4957-870d-5e6a383d2f49")]
    public class AnsModelerReferenceCollMapCOM : _MelvirenModelerReferenceCollMapCOMClass {
        
        /// <summary>
        /// The runtime honors RegisterObjectCreationCallback only from a static constructor, so the
        /// registration must stay here.
        /// </summary>
        static AnsModelerReferenceCollMapCOM() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsModelerReferenceCollMapCOM.ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsModelerReferenceCollMapCOM),System.IntPtr.Zero);
        }
    }
}
#pragma warning restore 1591
