/*
 * Declares settable circular text settings (type, radius, center, flat flag) and a box outline
 * that callers can erase and add boxes to.
 */
namespace OblaLio.Annotations
{
    public interface ICircularTextProperties
    {
        CircularTextType Type { get; set; }

        double Radius { get; set; }

        void EraseBoxOutline();

        Geometry.Box BoxOutline { get; }

        void AddToBoxOutline(Geometry.Box box);

        bool Flat { get; set; }

        Geometry.Point3D Center { get; set; }
    }
}
