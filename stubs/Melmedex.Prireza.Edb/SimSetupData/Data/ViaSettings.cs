// Stand-in for the simulation setup data library's ViaSettings: the via settings of an HFSS setup, as set.
namespace Melmedex.Prireza.SimSetupData.Data
{
    public class ViaSettings
    {
        /// <summary>
        /// How vias are modelled; stored as its number.
        /// </summary>
        public enum T25DViaStyle
        {
        }

        public T25DViaStyle ViaStyle { get; set; }

        public int ViaNumSides { get; set; }

        public double ViaDensity { get; set; }

        public string ViaMaterial { get; set; }
    }
}
