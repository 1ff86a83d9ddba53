/*
 * Binds managed code to a COM coclass, identified by the GUID below, that implements
 * IDSContactToolSelection. Each accessor is an extern InternalCall stub that the runtime forwards
 * to the COM object, and failing HRESULTs are raised as exceptions. The properties come in pairs:
 * a bool at an odd DispId (1, 3, 5, 7, 9) is followed by a value at the next even DispId. That
 * value is a DSObjectTypes enum for every pair except the first, where Suppressed is itself a
 * bool. All ten are read-write, and nothing managed ties a flag to its value, so each one is set
 * independently.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("143971b9-819e-414b-939c-398334e62984")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSContactToolSelectionClass : IDSContactToolSelection {
        /// <summary>
        /// A bool with no MarshalAs uses the COM interop default, a VARIANT_BOOL, on both get and
        /// set.
        /// </summary>
        [DispId(1)]
        public virtual extern bool FilterSuppression {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
        [DispId(2)]
        public virtual extern bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
        [DispId(3)]
        public virtual extern bool FilterContactType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }
        /// <summary>
        /// DSContactType crosses as its underlying integer, so a value outside the enum's named
        /// members is still passed to COM without a managed check.
        /// </summary>
        [DispId(4)]
        public virtual extern DSContactType ContactType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
        [DispId(5)]
        public virtual extern bool FilterContactSetting {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }
        [DispId(6)]
        public virtual extern DSContactSetting ContactSetting {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }
        [DispId(7)]
        public virtual extern bool FilterContactFormulation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }
        [DispId(8)]
        public virtual extern DSContactFormulation ContactFormulation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            set;
        }
        [DispId(9)]
        public virtual extern bool FilterContactInitialEffect {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            set;
        }
        /// <summary>
        /// Last pair, at DispIds 9 and 10; like the others, every read queries the COM object
        /// because no managed field caches the value.
        /// </summary>
        [DispId(10)]
        public virtual extern DSContactInitialEffect ContactInitialEffect {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }
    }
}
