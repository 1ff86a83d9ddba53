// Stand-in for the electronics layout database library's GroissRoughnessModel: the Groiss roughness model, its
// roughness.
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell
{
    public class GroissRoughnessModel : RoughnessModel
    {
        public GroissRoughnessModel(Value roughness)
        {
            Roughness = roughness;
        }

        public Value Roughness { get; set; }
    }
}
