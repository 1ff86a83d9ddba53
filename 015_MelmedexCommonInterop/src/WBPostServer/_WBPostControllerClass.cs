/*
 * Declares the creatable COM class for the post-processing controller, so new on this type asks
 * the runtime to create the COM object registered under its Guid. Every member is extern with
 * InternalCall, which routes each call to the native object through one of the three interfaces it
 * implements. Results are handled by string name: DefineResult pairs a name with a query object,
 * DeleteResult takes the name alone, and GetResult takes the name and returns an evaluator.
 * ClassInterfaceType.None means no class interface is generated, so late-bound clients reach it
 * only through those interfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostServer
{
    [ComImport]
    [Guid("68783BDB-A528-4564-B56C-B4ECF5906917")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBPostControllerClass :
        IWBPostController,
        IConfigurableFromCAERepRaw,
        IWBPostDomainServer
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefineResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName, [In, MarshalAs(UnmanagedType.Interface)] IWBPostResultQuery pQuery);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Calculate();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBPostResultEvaluator GetResult([In, MarshalAs(UnmanagedType.BStr)] string ResultName);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBPostFileStats GetFileStats([In, MarshalAs(UnmanagedType.BStr)] string FileFullPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBPostMessages GetMessages();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Clear();

        public virtual extern int NumSubdomains
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBPostSubdomain get_Subdomain([In] int idx);

        /// <summary>
        /// There are two configuration entry points: this one takes an untyped IUnknown, while
        /// ConfigureFromCAERepRaw2 takes the typed ICAEObject interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConfigureFromCAERepRaw([In, MarshalAs(UnmanagedType.IUnknown)] object CAERepRaw);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConfigureFromCAERepRaw2([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.CAERepObjects.ICAEObject CAERepRaw);
    }
}
