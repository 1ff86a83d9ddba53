/*
 * Wraps a COM event-args class so that creating the managed object routes the underlying COM
 * instance through a custom factory call, registered once per type before any instance is built.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSWBApplet
{

    /// <summary>
    /// <br>.NET programmable interface id: 7120BDCD-E1B5-4C5B-A8A5-1FD5943250A7</br>
    /// </summary>
    [GuidAttribute("7120bdcd-e1b5-4c5b-a8a5-1fd5943250a7")]
    public class DSLightweightRetrievalCompleteEventArgs : _DSLightweightRetrievalCompleteEventArgsClass
    {      
        static DSLightweightRetrievalCompleteEventArgs()
        {
            // The runtime expects this registration in the static constructor, so it takes effect
            // before the first instance is created.
            ExtensibleClassFactory.RegisterObjectCreationCallback(new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static nint ClassFactoryCreateObjectDelegate(nint aggr)
        {
            // The aggregating pointer passed in is ignored; IntPtr.Zero is passed instead.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSLightweightRetrievalCompleteEventArgs), IntPtr.Zero);
        }

        public DSLightweightRetrievalCompleteEventArgs()
        {
        }
    }
}
