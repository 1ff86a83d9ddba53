// Stand-in for the electronics layout database library's HurrayRoughnessModel: the Huray roughness model, its nodule
// radius and surface ratio.
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell
{
    public class HurrayRoughnessModel : RoughnessModel
    {
        public HurrayRoughnessModel(Value noduleRadius, Value surfaceRatio)
        {
            NoduleRadius = noduleRadius;
            SurfaceRatio = surfaceRatio;
        }

        public Value NoduleRadius { get; set; }

        public Value SurfaceRatio { get; set; }
    }
}
