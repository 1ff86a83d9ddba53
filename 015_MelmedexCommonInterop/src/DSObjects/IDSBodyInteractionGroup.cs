/*
 * Declares a managed view of a native COM object that holds contact and body-interaction settings
 * as get/set method pairs rather than properties. Each getter writes its value into a
 * caller-supplied ref argument, and each setter takes the new value by value. No method returns
 * anything, so a failing call shows up through the interop layer rather than as a return value.
 * The settings are enum-typed modes, double-valued factors and tolerances, single-byte flags, and
 * a box given by six separate minimum and maximum bounds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// ComImport with this Guid makes the runtime find the native interface by that identifier.
    /// InterfaceIsIUnknown binds each method to a vtable slot in declaration order, so inserting,
    /// removing or reordering members here shifts every later slot and calls the wrong native
    /// function.
    /// </summary>
    [ComImport]
    [Guid("a99e1d28-ab96-4ac9-a590-20318497305d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBodyInteractionGroup
    {
        /// <summary>
        /// Getters take their result by ref, so the caller must initialise the variable before the
        /// call; the native side writes through the pointer the marshaller passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactDetection(
                    ref Melmedex.Common.Interop.DSObjectTypes.DSContactDetection eContactDetection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactDetection(Melmedex.Common.Interop.DSObjectTypes.DSContactDetection eContactDetection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFormulation(ref Melmedex.Common.Interop.DSObjectTypes.DSBodyInteractionFormulation eFormulation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFormulation(Melmedex.Common.Interop.DSObjectTypes.DSBodyInteractionFormulation eFormulation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getShellThicknessFactor(ref double dFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setShellThicknessFactor(double dFactor);

        /// <summary>
        /// Nodal shell thickness and the two self-contact settings below use the DSYesNoPControlled
        /// enum rather than a plain flag, unlike the edge-on-edge and contact-region switches,
        /// which use sbyte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodalShellThickness(ref Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled eUseNodalShellThickness);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setNodalShellThickness(Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled eUseNodalShellThickness);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSlidingContact(ref Melmedex.Common.Interop.DSObjectTypes.DSSlidingContact eSlidingContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSlidingContact(Melmedex.Common.Interop.DSObjectTypes.DSSlidingContact eSlidingContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getManualContactTreatment(ref Melmedex.Common.Interop.DSObjectTypes.DSManualContactTreatment eManualContactTreatment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setManualContactTreatment(Melmedex.Common.Interop.DSObjectTypes.DSManualContactTreatment eManualContactTreatment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDetectionZoneSizeFactor(ref double dFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDetectionZoneSizeFactor(double dFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTimestepSafetyFactor(ref double dFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTimestepSafetyFactor(double dFactor);

        /// <summary>
        /// This pair names its parameters pVal and newVal instead of following the pattern of its
        /// neighbours; only slot order and parameter types affect binding, not the names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLimitingTimestepVelocity(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setLimitingTimestepVelocity(double newVal);

        /// <summary>
        /// The flag crosses the boundary as a single signed byte rather than a bool, so the caller
        /// supplies the raw byte value the native side receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseEdgeOnEdgeContact(ref sbyte bUseEdgeOnEdgeContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseEdgeOnEdgeContact(sbyte bUseEdgeOnEdgeContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseBodySelfContact(ref Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled eUseBodySelfContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseBodySelfContact(Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled eUseBodySelfContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseElementSelfContact(ref Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled eUseElementSelfContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseElementSelfContact(Melmedex.Common.Interop.DSObjectTypes.DSYesNoPControlled eUseElementSelfContact);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getElementSelfContactTolerance(ref double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setElementSelfContactTolerance(double dVal);

        /// <summary>
        /// This switch and the six bounds after it are separate calls, and nothing in this
        /// declaration ties them together or compares a minimum with its maximum, so each value is
        /// set on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseContactRegion(ref sbyte bUseContactRegion);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseContactRegion(sbyte bUseContactRegion);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactRegionXMin(ref double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactRegionXMin(double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactRegionXMax(ref double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactRegionXMax(double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactRegionYMin(ref double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactRegionYMin(double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactRegionYMax(ref double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactRegionYMax(double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactRegionZMin(ref double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactRegionZMin(double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getContactRegionZMax(ref double dVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setContactRegionZMax(double dVal);
    }
}
