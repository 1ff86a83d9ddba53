/*
 * Routes creation of the COM-backed DSResultsReader through a registered callback instead of the
 * default class factory.
 */
namespace Melmedex.Common.Interop.DSAMKSAL
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    [System.Runtime.InteropServices.GuidAttribute("99feb0b8-786f-4b1a-a41f-812c0f198dde")]
    public class DSResultsReader : _DSResultsReaderClass
    {
        static DSResultsReader()
        {
            // The static constructor runs before the first instance is created, so every
            // construction uses this callback.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
        {
            // Returns whatever pointer AnsCoCreateInstance gives for this type, passing a zero
            // pointer as its second argument.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSResultsReader), System.IntPtr.Zero);
        }
        
        public DSResultsReader()
        {
        }
    }
}
