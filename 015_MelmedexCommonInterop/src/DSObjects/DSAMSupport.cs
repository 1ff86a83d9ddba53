/*
 * Declares two COM interfaces, imported by GUID, through which managed code calls into native
 * objects with no managed implementation. Most members are getters that return an enum or a double
 * directly. The component selection is read through a ref parameter and written by its own setter,
 * and the generated prototype id comes back through an out parameter. Both interfaces bind by slot
 * order, so their member order must stay as shown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    using DSObjectTypes;

    /// <summary>
    /// The interface derives from IUnknown only, so each member is bound to a vtable slot by
    /// declaration order; inserting, removing or reordering members sends every later call to a
    /// different native method.
    /// </summary>
    [ComImport]
    [Guid("c179357e-0cba-4f37-8831-96e38cf170a1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMSupport
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        DSGeometryDefineByType getGeometryDefineBy();

        /// <summary>
        /// Passed by ref, so the caller's variable must be assigned before the call; it holds the
        /// native value afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref UInt32 pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setComponentSelection(UInt32 newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMSupportType getAMSupportType();


        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAutoOrMan getMode();


        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMSupportSecType getSecType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        double getModulusMultipleEx();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getModulusMultipleEy();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getModulusMultipleEz();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getModulusMultipleGxy();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getModulusMultipleGyz();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getModulusMultipleGxz();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getDensityMultiple();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getWallThickness();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getWallSpacing();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getConductivityMultipleX();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getConductivityMultipleY();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getConductivityMultipleZ();


        /// <summary>
        /// An out parameter, unlike getComponentSelection's ref, so no initial value is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeneratedProtoId(out UInt32 pGeneratedProtoId);


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getKnockdownFactor();


        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAutoOrMan getKnockdownEntryType();


        [MethodImpl(MethodImplOptions.InternalCall)]
        DSAMScopingType getScopingType();


        [MethodImpl(MethodImplOptions.InternalCall)]
        void MigrateAMSTLScoping();

    }


    /// <summary>
    /// A separate interface with its own GUID; its first three members repeat the signatures and
    /// order of IDSAMSupport's first three, followed by two double getters.
    /// </summary>
    [ComImport]


    [Guid("b98eff85-ba2f-43e4-a4e1-5d0ce8e95e41")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAMSupportGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        DSGeometryDefineByType getGeometryDefineBy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref UInt32 pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setComponentSelection(UInt32 newVal);



        [MethodImpl(MethodImplOptions.InternalCall)]
        double getHangAngle();


        [MethodImpl(MethodImplOptions.InternalCall)]
        double getZDist();

    }
}
