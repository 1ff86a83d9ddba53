/*
 * Exposes, as a COM-imported class, a set of read-only properties that each return one
 * eLoadVariationVariableType value, plus four methods that convert between such values and
 * strings. No member has a managed body: each property read and method call is forwarded by the
 * runtime to the COM object created under the class Guid, so every result comes from that object
 * at call time. The properties carry dispatch identifiers 1 to 29 and 34 to 46, and the methods
 * carry 30 to 33, with each number from 1 to 46 used exactly once. getValue and getLocaleValue
 * take a string and return an enum value, while getString and getLocaleString take an enum value
 * and return a string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// The Guid is the COM class identifier: constructing this class with new makes the runtime
    /// create the COM object registered under it, and creation throws a COMException when no class
    /// is registered there. ClassInterfaceType.None means no class interface is generated, so COM
    /// clients reach these members only through ILoadVariationVariableEnums, and FCanCreate marks
    /// the class as creatable in the type library.
    /// </summary>
    [Guid("da225b40-0288-43f1-82da-f1583118d176")]
    [ClassInterface(ClassInterfaceType.None), ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _LoadVariationVariableEnumsClass : object, ILoadVariationVariableEnums
    {
        /// <summary>
        /// Each property is extern and read-only with no backing field, so reading it is a call
        /// into the COM object. Because the value is only known at run time, it cannot be used
        /// where C# needs a constant, such as a case label or an attribute argument; compare
        /// against the value read from the property instead.
        /// </summary>
        [DispId(1)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableUndefined
        {
            // The getter repeats its property's DispId 1, and the accessor and property must keep
            // the same number. InternalCall tells the runtime to supply the body itself, which for
            // a ComImport class means dispatching to the COM object.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// From here to 29, the dispatch identifiers rise by one for each property in declaration
        /// order. A late-bound caller looks up a member by name, gets its number and invokes with
        /// that number, so renumbering a property changes which member a given number reaches.
        /// </summary>
        [DispId(2)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableAcceleration
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(3)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableDisplacement
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableForce
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(5)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableForceIntensity
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(6)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableMoment
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariablePressure
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(8)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableRotation
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(9)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableRotationalAcceleration
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(10)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableRotationalVelocity
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(11)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableVelocity
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(12)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableTemperature
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(13)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableConvectionCoefficient
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(14)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableBulkTemperature
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(15)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableHeatFlow
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(16)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableHeatGenerationRate
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(17)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableHeatFlux
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// These properties follow the same pattern: a read-only extern getter whose DispId matches
        /// the property's. The only difference between them is which enum value the COM object
        /// returns.
        /// </summary>
        [DispId(18)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariablePSDGAcceleration
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(19)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariablePSDAcceleration
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariablePSDVelocity
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(21)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariablePSDDisplacement
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(22)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableTime
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(23)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableFrequency
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(24)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableX
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(25)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableY
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(26)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableZ
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(27)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableSector
        {
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Like every property here, this one has no setter, so the enum values can only be read
        /// from the COM object and never assigned through this class.
        /// </summary>
        [DispId(28)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableVoltage
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(29)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableCurrent
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// getValue sends the name In only, marshalled as a BSTR, the length-prefixed COM string
        /// that is built for the call. The enum result crosses as its underlying integer type. The
        /// COM object decides what comes back for a name it does not match.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType getValue([MarshalAs(UnmanagedType.BStr), In] string bstrName);
        /// <summary>
        /// getString works in the opposite direction to getValue: the enum value goes in by value,
        /// and the returned BSTR is converted by the marshaller into a managed string, which then
        /// frees the BSTR. The caller handles only the managed string.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getString([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eVal);
        /// <summary>
        /// getLocaleValue has the same signature and marshalling as getValue but its own DispId,
        /// 32. The two calls reach different COM members, so a caller picks one of them by name.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType getLocaleValue([MarshalAs(UnmanagedType.BStr), In] string bstrName);
        /// <summary>
        /// getLocaleString mirrors getString in parameter and return marshalling, but under DispId
        /// 33, so it reaches a different COM member.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getLocaleString([In] Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType eVal);
        /// <summary>
        /// Numbering resumes at 34 after the four methods. This leaves 30 to 33 with the conversion
        /// methods even though they sit between property declarations, because a dispatch
        /// identifier names a member by number, not by its position in the class.
        /// </summary>
        [DispId(34)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariablePathLength
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(35)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableNormalizedPathLength
        {
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Like the earlier properties, the remaining ones each take the next unused DispId and
        /// repeat it on their getter.
        /// </summary>
        [DispId(36)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableRSGAcceleration
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(37)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableRSAcceleration
        {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(38)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableRSVelocity
        {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(39)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableRSDisplacement
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(40)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariablePhaseAngle
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(41)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableStep
        {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(42)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableTopoConstraintGlobalStress
        {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(43)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableNormalStiffnessFactor
        {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(44)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableNormalStiffnessValueTractionBasedModel
        {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(45)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableNormalStiffnessValueForceBasedModel
        {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Energy holds the highest DispId, 46. Any new member needs a number not already used in
        /// this class, because every value from 1 to 46 is taken.
        /// </summary>
        [DispId(46)]
        public virtual extern Melmedex.Common.Interop.LoadVariationEnums.eLoadVariationVariableType kLoadVariationVariableEnergy
        {
            // As with every getter in this class, the runtime routes this call to the COM object;
            // no managed code runs for it.
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
