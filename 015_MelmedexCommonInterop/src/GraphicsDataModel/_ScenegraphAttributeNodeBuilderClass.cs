/*
 * Configures a native scene graph attribute node through setters and a child assignment, then
 * Build returns the finished node as an interface pointer. Every member forwards to the COM object
 * named by the Guid, and Build is the only member that returns anything.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("76a2377e-6126-400d-822f-6a9941d5dce1"), ClassInterface((short) 0), TypeLibType((short) 2), ComImport]
    public class _ScenegraphAttributeNodeBuilderClass : IScenegraphAttributeNodeBuilder, IScenegraphNodeBuilder
    {
        /// <summary>
        /// Calls made through an IScenegraphNodeBuilder reference resolve to this explicit
        /// implementation, while the public Tag below serves calls made on the class itself.
        /// </summary>
        extern string IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Each setter takes an enum member that names the property, plus its value, so one method
        /// covers the whole enum. The float form carries a four-byte float, not a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_IntProp([In] ScenegraphIntAttribProps prop, [In] int _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_FloatProp([In] ScenegraphFloatAttribProps prop, [In] float _value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_BoolProp([In] ScenegraphBoolAttribProps prop, [In] bool _value);
        public virtual extern string Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        public virtual extern IScenegraphNode Child { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IScenegraphAttributeNode Build();
    }
}
