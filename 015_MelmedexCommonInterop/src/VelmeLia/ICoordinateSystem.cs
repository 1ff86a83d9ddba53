/*
 * Declares a dual COM interface for a native coordinate system. The system is set up from an
 * origin and an axis direction, or as the global system, and then converts points between world
 * and local coordinates. Late-bound callers depend on each DispId keeping its value, and
 * early-bound callers depend on the declaration order matching the vtable.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;


namespace Melmedex.Common.Interop.VelmeLia
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("637DBACE-D0B8-4439-959E-248253517E7C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ICoordinateSystem
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void InitCoordinateSystem(
            double originX,
            double originY,
            double originZ,
            int dirOfAxis,
            double axisX,
            double axisY,
            double axisZ
            );

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void InitAsGlobal();

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void SetOrigin(
            double dOriginX,
            double dOriginY,
            double dOriginZ
            );

        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetType(int iCoordinateSystemType);

        /// <summary>
        /// Results come back through the three ref doubles, so C# callers must pass assigned
        /// variables; with default marshaling a failing HRESULT is raised as a .NET exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void WorldToLocal(
            double dGlobalX,
            double dGlobalY,
            double dGlobalZ,
            ref double dLocalX,
            ref double dLocalY,
            ref double dLocalZ
            );

        /// <summary>
        /// Mirror of WorldToLocal with the roles swapped: local coordinates go in by value and
        /// world coordinates come back through the ref arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void LocalToWorld(
            double dLocalX,
            double dLocalY,
            double dLocalZ,
            ref double dGlobalX,
            ref double dGlobalY,
            ref double dGlobalZ
            );

        /// <summary>
        /// EditorBrowsable only hides this from IntelliSense; Save and Resume stay callable both
        /// early-bound and late-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void Save();

        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void Resume();

        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetTransformByDir(
            int dirOfAxis,
            double axisX,
            double axisY,
            double axisZ
            );
    }
}
