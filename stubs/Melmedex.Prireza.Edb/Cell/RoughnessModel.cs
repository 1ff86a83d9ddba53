// Stand-in for the electronics layout database library's RoughnessModel: the surface roughness model of a region of
// a stackup layer's metal.
namespace Melmedex.Prireza.Edb.Cell
{
    public class RoughnessModel
    {
        /// <summary>
        /// The surfaces of a layer's metal; Top, Bottom and Side name the same regions as the longer names.
        /// </summary>
        public enum Region
        {
            TopSideRoughness,
            BotSideRoughness,
            SideRoughness,
            Top = TopSideRoughness,
            Bottom = BotSideRoughness,
            Side = SideRoughness,
        }
    }
}
