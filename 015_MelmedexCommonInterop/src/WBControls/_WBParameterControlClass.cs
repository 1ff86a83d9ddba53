/*
 * Declares a managed wrapper for a COM class whose members have no managed bodies: each extern
 * property accessor and method marked InternalCall is forwarded by the runtime to the underlying
 * COM object through its DispId. Because of ComImport with FCanCreate, constructing the class with
 * new asks COM to create the class registered under the Guid on the class. All property values
 * live on the component, so a set followed by a get round-trips through it rather than through any
 * managed field. Strings cross as BSTRs and object-typed members as VARIANTs; bool, int, double
 * and the enum use their plain COM equivalents.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers see
    /// the object through IWBParameterControl. Each DispId here must match the dispatch ID the
    /// component's type library gives that member, or calls reach a different member.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("F9488150-7B7B-4341-88EB-DCA0BCF41768")]
    public class _WBParameterControlClass : IWBParameterControl
    {
        /// <summary>
        /// The property and both of its accessors carry the same DispId because a COM property's
        /// get and put share one dispatch ID, so the three attributes must be changed together.
        /// </summary>
        [DispId(1)]
        public virtual extern bool AxesOn
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern string Name
        {
            // The marshaler turns the returned BSTR into a managed string; on set, the string is
            // copied into a new BSTR for the call.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        public virtual extern double Min
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        public virtual extern double Max
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object makes the value cross as a VARIANT, so any type the
        /// marshaler can place in a VARIANT may be assigned, and the getter hands back whatever
        /// boxed type the component stored, which callers must check before casting.
        /// </summary>
        [DispId(5)]
        public virtual extern object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(6)]
        public virtual extern bool IsInput
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In]
            set;
        }

        /// <summary>
        /// The enum crosses as its underlying integer, so any value the component returns comes
        /// back even if DiscreteLevelConstants names no member for it.
        /// </summary>
        [DispId(7)]
        public virtual extern DiscreteLevelConstants IsDiscrete
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like Value, this is a VARIANT in both directions; the two properties are separate
        /// dispatch IDs, so setting one sends nothing through the other on the managed side.
        /// </summary>
        [DispId(8)]
        public virtual extern object Feedback
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(9)]
        public virtual extern bool SliderEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: In]
            set;
        }

        [DispId(10)]
        public virtual extern int SelectedIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: In]
            set;
        }

        [DispId(11)]
        public virtual extern double LowerAccuracyBound
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            [param: In]
            set;
        }

        [DispId(12)]
        public virtual extern double UpperAccuracyBound
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: In]
            set;
        }

        [DispId(13)]
        public virtual extern int Precision
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        public virtual extern int DragUpdateDelay
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        public virtual extern bool X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        public virtual extern bool Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing; because PreserveSig is not set, a failing
        /// HRESULT from the component is thrown as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern void ClickX();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void ClickY();

        /// <summary>
        /// vntValue is sent as a VARIANT, and the In attribute means nothing the component does to
        /// it is copied back into the caller's object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void AddValue([In, MarshalAs(UnmanagedType.Struct)] object vntValue);

        /// <summary>
        /// Parameterless like the Click methods; any layout the component works out stays on its
        /// side, since the call hands nothing back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void Resize();

        [DispId(21)]
        public virtual extern bool XEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            [param: In]
            set;
        }

        [DispId(22)]
        public virtual extern bool YEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            [param: In]
            set;
        }

        [DispId(23)]
        public virtual extern bool NameEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            [param: In]
            set;
        }

        [DispId(24)]
        public virtual extern bool EditEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            [param: In]
            set;
        }

        [DispId(25)]
        public virtual extern bool ComboEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            [param: In]
            set;
        }

        [DispId(26)]
        public virtual extern bool ShowFeedbackText
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            [param: In]
            set;
        }

        [DispId(27)]
        public virtual extern bool ShowFeedbackBar
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            [param: In]
            set;
        }

        [DispId(28)]
        public virtual extern bool ShowAccuracyBounds
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
            [param: In]
            set;
        }

        [DispId(29)]
        public virtual extern bool XVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(29)]
            [param: In]
            set;
        }

        [DispId(30)]
        public virtual extern bool YVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            [param: In]
            set;
        }

        [DispId(31)]
        public virtual extern string InternalName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// EditorBrowsable Never hides this member from IntelliSense, but it stays public and
        /// callable. IntPtr is pointer-sized, so the value is 32 bits wide in a 32-bit process and
        /// 64 bits in a 64-bit one.
        /// </summary>
        [DispId(32)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr BackgroundColor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
            [param: In]
            set;
        }

        [DispId(33)]
        public virtual extern bool NameVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            [param: In]
            set;
        }

        [DispId(34)]
        public virtual extern bool EditVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            [param: In]
            set;
        }

        [DispId(35)]
        public virtual extern bool ComboVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes no arguments; the managed wrapper keeps no copy of values passed to AddValue, so
        /// there is nothing on this side to clear alongside the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        public virtual extern void ClearValues();

        /// <summary>
        /// Another VARIANT property; the wrapper puts no limit on what is stored here beyond what
        /// the marshaler can convert.
        /// </summary>
        [DispId(37)]
        public virtual extern object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Dispatch IDs run from 1 to 41 with no gaps in declaration order, so a member's place in
        /// this list matches its number.
        /// </summary>
        [DispId(38)]
        public virtual extern bool Z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same shape as ClickX and ClickY: no arguments, no result, and a failing HRESULT arrives
        /// as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(39)]
        public virtual extern void ClickZ();

        [DispId(40)]
        public virtual extern bool ZEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
            [param: In]
            set;
        }

        /// <summary>
        /// The last dispatch ID, 41; the attribute on the property and on each accessor must stay
        /// the same value.
        /// </summary>
        [DispId(41)]
        public virtual extern bool ZVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
            [param: In]
            set;
        }
    }
}
