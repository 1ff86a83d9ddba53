/*
 * Declares three managed subclasses of COM interop classes that take their unmanaged object from a
 * custom factory. Each static constructor registers an ExtensibleClassFactory callback, which runs
 * once per type before the first instance. That callback calls MiniCom.AnsCoCreateInstance with
 * the subclass type and IntPtr.Zero, and the runtime wraps the returned pointer in the new
 * instance.
 */
namespace Melmedex.Common.Interop.DSWBApplet {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID gives this subclass an identity apart from _DSRemoteJobInformationEventArgsClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4c973ca6-b034-4e02-a85d-2b476678d1b0")]
    public class DSRemoteJobInformationEventArgs : _DSRemoteJobInformationEventArgsClass {
        static DSRemoteJobInformationEventArgs() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Passes IntPtr.Zero instead of aggr, so no outer object reaches the factory.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSRemoteJobInformationEventArgs), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of DSRemoteJobInformationEventArgs managed class.
        ///</summary>
        public DSRemoteJobInformationEventArgs() {
        }
    }
    
    /// <summary>
    /// Same creation pattern, with its own GUID and one-time registration.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7d1eaa83-6836-4509-8c1e-0c49443abe63")]
    public class DSPhysicsTypeModifiedEventArgs : _DSPhysicsTypeModifiedEventArgsClass {
        static DSPhysicsTypeModifiedEventArgs() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // typeof(DSPhysicsTypeModifiedEventArgs) selects what the factory builds.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSPhysicsTypeModifiedEventArgs), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of DSPhysicsTypeModifiedEventArgs managed class.
        ///</summary>
        public DSPhysicsTypeModifiedEventArgs() {
        }
    }
    
    /// <summary>
    /// Follows the same pattern as the two classes above for _AnsProcessingStateEventArgsClass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("a1eb6ef8-73b0-4347-9402-3eb2a139da6d")]
    public class AnsProcessingStateEventArgs : _AnsProcessingStateEventArgsClass {
        static AnsProcessingStateEventArgs() {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr) {
            // Runs on each construction, after the static constructor's registration.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AnsProcessingStateEventArgs), IntPtr.Zero);
        }

        /// <summary>
        ///Initializes an instance of AnsProcessingStateEventArgs managed class.
        ///</summary>
        public AnsProcessingStateEventArgs() {
        }
    }
}
