using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The dimension texts of a weld, as written on the welding symbol.
    /// </summary>
    [Serializable]
    public class WeldDimensions
    {
        public WeldDimensions(string main, string longitudinal, string root, string angle, string number,
            string secondaryFilletMain, string secondaryFilletLongitudinal, string depth, string isoStaggeredSecondaryLongitudinal)
        {
            Main = main;
            Longitudinal = longitudinal;
            Root = root;
            Angle = angle;
            Number = number;
            SecondaryFilletMain = secondaryFilletMain;
            SecondaryFilletLongitudinal = secondaryFilletLongitudinal;
            Depth = depth;
            IsoStaggeredSecondaryLongitudinal = isoStaggeredSecondaryLongitudinal;
        }

        public string Main { get; private set; }

        public string Longitudinal { get; private set; }

        public string Root { get; private set; }

        public string Angle { get; private set; }

        public string Number { get; private set; }

        public string SecondaryFilletMain { get; private set; }

        public string SecondaryFilletLongitudinal { get; private set; }

        public string Depth { get; private set; }

        public string IsoStaggeredSecondaryLongitudinal { get; private set; }
    }
}
