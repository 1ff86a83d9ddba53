/*
 * Gives managed code access to a native acceleration object through an IUnknown-based COM
 * interface. Getters report the object's direction, vector, phase angle, selections, state,
 * sequence and time settings, and paired setters change several of them. Results come back through
 * ref or out parameters rather than return values, and yes-or-no flags travel as sbyte. A ref
 * argument must hold a value before the call. Slots bind in declaration order, so members must not
 * be reordered or inserted between existing ones.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0c0f5c8b-a3f9-49d2-82a8-66a4ed1f26fa")]
    public interface IDSAcceleration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void convertDataForLegacySingleStepBoltLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void convertLegacyDataToRamped();
        /// <summary>
        /// The object comes back as an IDispatch reference written into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBaseExcitationDirection(ref NormalOrientationType pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundaryConditionSelection(ref int BCSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
        /// <summary>
        /// Writes both the object state and a separate unsigned error code into the caller's
        /// variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefinedState(ref eObjectState pVal, ref uint error);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDefineBy(ref DefineByType pDefineBy);
        /// <summary>
        /// These are out parameters, so the three direction components need no initial values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDirection(out double nx, out double ny, out double nz);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIsSpringBC(ref sbyte pbIsSpringBC);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSequenceEntries(ref uint pulVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPhaseAngle(ref double phaseAngle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSequenceType(ref DSSimulationSequenceType pSeqType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSimulationType(ref DSSimulationType pSimType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringReferenceNodeID(ref int piSpringReferenceNodeID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTimeType(ref DSTimeType pTimeType);
        /// <summary>
        /// The array crosses as a native pointer with a declared size of three elements, one per
        /// component, so pass an array of that length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVector([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] acc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isAbsoluteResult(ref sbyte pbIsAbsoluteResult);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isAccelerationTabular(ref sbyte pbIsTabular);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isBaseExcitation(ref sbyte pbIsBaseExcitation);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isGravity(ref sbyte pbIsGravity);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void migrateDataToAnsBC();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBoundaryConditionSelection(int BCSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection(uint CSSystemSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDefineBy(DefineByType defineBy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPhaseAngle(double phaseAngle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTimeType(DSTimeType timeType);
        /// <summary>
        /// Uses the same three-element layout as getVector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setVector([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] acc);
        /// <summary>
        /// The first flag is passed in by value, while bFireMessage is passed by reference so the
        /// native side can write it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void upgradeAccelerationForComplexDefinition(sbyte migratePhaseAngleParameters, ref sbyte bFireMessage);
    }
}
