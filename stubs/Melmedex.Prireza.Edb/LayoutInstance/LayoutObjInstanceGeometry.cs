// Stand-in for the electronics layout database library's LayoutObjInstanceGeometry: one geometry of a placed object
// on a layer (2D or 3D), with its material's name.
namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public abstract class LayoutObjInstanceGeometry
    {
        private readonly string material;

        protected LayoutObjInstanceGeometry(string material = "")
        {
            this.material = material ?? "";
        }

        public abstract bool Is2DGeometry();

        /// <summary>
        /// The name of the geometry's material ("" when none is set).
        /// </summary>
        public string GetMaterial()
        {
            return material;
        }
    }
}
