// Stand-in for the electronics layout database library's HFSSExtentInfo: the HFSS extents of a cell: the shapes of
// the model and dielectric extents, their sizes (each a number and whether it is a factor rather than a distance),
// the air box and open region, as set.
using System;
using Melmedex.Prireza.Edb.Cell.Primitive;

namespace Melmedex.Prireza.Edb.Utility
{
    public class HFSSExtentInfo
    {
        public HFSSExtentInfoType ExtentType { get; set; }

        public Primitive BasePolygon { get; set; }

        public HFSSExtentInfoType DielectricExtentType { get; set; }

        public Primitive DielectricBasePolygon { get; set; }

        public Tuple<double, bool> DielectricExtentSize { get; set; }

        public bool HonorUserDielectric { get; set; }

        public Tuple<double, bool> AirBoxHorizontalExtent { get; set; }

        public Tuple<double, bool> AirBoxPositiveVerticalExtent { get; set; }

        public Tuple<double, bool> AirBoxNegativeVerticalExtent { get; set; }

        public bool SyncAirBoxVerticalExtent { get; set; }

        public bool TruncateAirBoxAtGround { get; set; }

        public bool UseOpenRegion { get; set; }

        public OpenRegionType OpenRegionType { get; set; }

        public Value OperatingFreq { get; set; }

        public bool UseXYDataExtentForVerticalExpansion { get; set; }
    }
}
