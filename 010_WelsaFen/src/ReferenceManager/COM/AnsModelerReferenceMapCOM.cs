/*
 * Lets AnsModelerReferenceMapCOM be created with new. The runtime calls a creation callback,
 * registered in the static constructor, to get the unmanaged object backing each instance.
 */
#pragma warning disable 1591

namespace WelsaFen.ReferenceManager.COM {
    
    
    [System.Runtime.InteropServices.GuidAttribute("fec23cd1-6ef1-44ab-be15-2db25a7438d1")]
    public class AnsModelerReferenceMapCOM : _MelvirenModelerReferenceMapCOMClass {
        
        static AnsModelerReferenceMapCOM() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(AnsModelerReferenceMapCOM.ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The type passed to AnsCoCreateInstance must stay this class; changing it would change
        /// which type the unmanaged object is created for.
        /// </summary>
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsModelerReferenceMapCOM),System.IntPtr.Zero);
        }
    }
}
#pragma warning restore 1591
