/*
 * Declares the managed, creatable proxy for a COM render-info object. None of its members has a
 * managed body: each accessor is marked extern and InternalCall, so the runtime forwards the call
 * to the COM object. It holds a scene, a legend block, a section-plane block and a render mode.
 * The legend and section-plane values each have a read-only Has flag and a Clear method. The class
 * interface is suppressed, so callers reach these members through IRenderInfo.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.GraphicsDataModel;

namespace Melmedex.Common.Interop.DSGStream
{
    /// <summary>
    /// The GUID is the COM class identifier the runtime uses to create the object, so it has to
    /// match the registered class.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("f76c7216-8d16-4615-b5aa-0d400f3dd2e1")]
    public class _RenderInfoClass : IRenderInfo
    {
        /// <summary>
        /// The scene crosses the boundary as a COM interface pointer, and the setter only passes it
        /// in.
        /// </summary>
        public virtual extern IDSSceneItf Scene
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        public virtual extern RenderLegendInfo LegendInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        public virtual extern bool HasLegendInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearLegendInfo();

        public virtual extern RenderSectionPlaneInfo SectionPlaneInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        public virtual extern bool HasSectionPlaneInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSectionPlaneInfo();

        public virtual extern ScenegraphRenderMode RenderMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }
}
