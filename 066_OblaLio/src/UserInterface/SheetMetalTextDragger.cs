/*
 * Drag returns false with a null textBox for any face and point, so callers always take the
 * no-drag path.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public class SheetMetalTextDragger
    {
        public bool Drag(IFace face, Point3D point, out ISolidBody textBox)
        {
            textBox = null;
            return false;
        }

        public SheetMetalTextDragger()
        {

        }
    }
}
