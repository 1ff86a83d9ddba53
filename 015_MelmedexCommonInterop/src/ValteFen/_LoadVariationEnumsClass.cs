/*
 * Exposes a COM helper object for eLoadVariationType. Each read-only property returns one
 * eLoadVariationType value. Four methods take a BSTR name and return a value, or take a value and
 * return a BSTR, in a plain pair and a locale pair. No member has a managed body: every getter and
 * method is extern, and the runtime forwards each call to the COM object activated from the class
 * GUID. The managed side has no shared state and requires no call order, so any state sits in the
 * COM server.
 */
using Melmedex.Common.Interop.LoadVariationEnums;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// ComImport makes new _LoadVariationEnumsClass() activate the COM class registered under this
    /// GUID rather than build a managed object, so changing the GUID points activation at a
    /// different COM class. ClassInterface((short)0) is ClassInterfaceType.None, so no class
    /// interface is generated and callers reach members through ILoadVariationEnums.
    /// TypeLibType((short)2) is TypeLibTypeFlags.FCanCreate, which marks the class as creatable.
    /// </summary>
    [ComImport]
    [ClassInterface((short)0)]
    [TypeLibType((short)2)]
    [Guid("72d994e3-1d4c-478c-96c5-c4314062cc0d")]
    public class _LoadVariationEnumsClass : ILoadVariationEnums
    {
        /// <summary>
        /// DispId 1 is the dispatch id sent when this property is reached by late binding through
        /// IDispatch, so it must match the server's id. Ids 1 through 35 run in one sequence across
        /// properties and methods, and no two members here share one.
        /// </summary>
        [DispId(1)]
        public virtual extern eLoadVariationType kLoadVariationUndefined
        {
            // InternalCall together with extern leaves the getter without an IL body, and the
            // runtime supplies the call into the COM object. The accessor repeats its property's
            // DispId, and every getter below follows the same pattern.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        public virtual extern eLoadVariationType kLoadVariationAcceleration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern eLoadVariationType kLoadVariationDisplacement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        public virtual extern eLoadVariationType kLoadVariationForce
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        public virtual extern eLoadVariationType kLoadVariationMoment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        public virtual extern eLoadVariationType kLoadVariationPressure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        public virtual extern eLoadVariationType kLoadVariationRotation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        public virtual extern eLoadVariationType kLoadVariationRotationalAcceleration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }

        [DispId(9)]
        public virtual extern eLoadVariationType kLoadVariationRotationalVelocity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }

        [DispId(10)]
        public virtual extern eLoadVariationType kLoadVariationVelocity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }

        [DispId(11)]
        public virtual extern eLoadVariationType kLoadVariationLinePressure
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        [DispId(12)]
        public virtual extern eLoadVariationType kLoadVariationForceDensity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }

        [DispId(13)]
        public virtual extern eLoadVariationType kLoadVariationExternalElementOrientation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
        }

        [DispId(14)]
        public virtual extern eLoadVariationType kLoadVariationTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }

        [DispId(15)]
        public virtual extern eLoadVariationType kLoadVariationConvectionCoefficient
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        public virtual extern eLoadVariationType kLoadVariationHeatFlow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

        [DispId(17)]
        public virtual extern eLoadVariationType kLoadVariationHeatFlux
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
        }

        [DispId(18)]
        public virtual extern eLoadVariationType kLoadVariationVoltage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        [DispId(19)]
        public virtual extern eLoadVariationType kLoadVariationCurrent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }

        /// <summary>
        /// getValue sends the name to the server as an in-only BSTR, with nothing marshalled back,
        /// and returns the eLoadVariationType the server answers with. No managed check runs on the
        /// name before the call.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eLoadVariationType getValue([In][MarshalAs(UnmanagedType.BStr)] string bstrName);

        /// <summary>
        /// getString works in the other direction: it passes an eLoadVariationType by value and
        /// marshals the returned BSTR into a managed string.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getString([In] eLoadVariationType eVal);

        /// <summary>
        /// getLocaleValue and getLocaleString form a second name/value pair under their own DispIds
        /// 22 and 23, separate from getValue and getString.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern eLoadVariationType getLocaleValue([In][MarshalAs(UnmanagedType.BStr)] string bstrName);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getLocaleString([In] eLoadVariationType eVal);

        /// <summary>
        /// DispIds resume at 24 after the four methods, so the properties from here on have ids
        /// that follow the methods rather than the property at DispId 19. Adding a member elsewhere
        /// must leave these numbers unchanged.
        /// </summary>
        [DispId(24)]
        public virtual extern eLoadVariationType kLoadVariationStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        public virtual extern eLoadVariationType kLoadVariationStrain
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(26)]
        public virtual extern eLoadVariationType kLoadVariationPressureNodal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }

        [DispId(27)]
        public virtual extern eLoadVariationType kLoadVariationStressNodal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
        }

        [DispId(28)]
        public virtual extern eLoadVariationType kLoadVariationStrainNodal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
        }

        [DispId(29)]
        public virtual extern eLoadVariationType kLoadVariationNonlinearAdaptivity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
        }

        [DispId(30)]
        public virtual extern eLoadVariationType kLoadVariationTopoConstraintGlobalStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }

        [DispId(31)]
        public virtual extern eLoadVariationType kLoadVariationTopoConstraintDisplacement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }

        [DispId(32)]
        public virtual extern eLoadVariationType kLoadVariationTopoConstraintForce
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }

        [DispId(33)]
        public virtual extern eLoadVariationType kLoadVariationElementControls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
        }

        [DispId(34)]
        public virtual extern eLoadVariationType kLoadVariationTopoConstraintCompliance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }

        /// <summary>
        /// DispId 35 is the highest id in this class, and a new member would need the id the server
        /// actually assigns, not simply the next number.
        /// </summary>
        [DispId(35)]
        public virtual extern eLoadVariationType kLoadVariationConvectionCoefficientNodal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }
    }
}
