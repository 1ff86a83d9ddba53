namespace OblaLio.SheetMetal
{
    using System;

    using Properties;

    /// <summary>
    /// Type converter for sheet metal corner relief types
    /// </summary>
    internal class SheetMetalCornerReliefTypeConverter : MappedEnumConverter
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public SheetMetalCornerReliefTypeConverter()
        {
            // Each relief type maps to a localized display name; the aliases share their member's entry.
            AddMapping(SheetMetalCornerReliefType.Default, Resources.SmtCornerReliefTypeDefault);
            AddMapping(SheetMetalCornerReliefType.Filled, Resources.SmtCornerReliefTypeFilled);
            AddMapping(SheetMetalCornerReliefType.Smooth, Resources.SmtCornerReliefTypeSmooth);
            AddMapping(SheetMetalCornerReliefType.Square, Resources.SmtCornerReliefTypeSquare);
            AddMapping(SheetMetalCornerReliefType.Circular, Resources.SmtCornerReliefTypeCircular);
            AddMapping(SheetMetalCornerReliefType.Triangular, Resources.SmtCornerReliefTypeTriangular);
            AddMapping(SheetMetalCornerReliefType.Rectangular, Resources.SmtCornerReliefTypeRectangular);
            AddMapping(SheetMetalCornerReliefType.Oblong, Resources.SmtCornerReliefTypeOblong);
            AddMapping(SheetMetalCornerReliefType.Diagonal, Resources.SmtCornerReliefTypeDiagonal);
            AddMapping(SheetMetalCornerReliefType.LaserEdge, Resources.SmtCornerReliefTypeLaserEdge);
            AddMapping(SheetMetalCornerReliefType.LaserSymmetric, Resources.SmtCornerReliefTypeLaserSymmetric);
            AddMapping(SheetMetalCornerReliefType.Punch, Resources.SmtCornerReliefTypePunch);
            AddMapping(SheetMetalCornerReliefType.Watertight, Resources.SmtCornerReliefTypeWatertight);
            AddMapping(SheetMetalCornerReliefType.None, Resources.SmtCornerReliefTypeNone);
            AddMapping(SheetMetalCornerReliefType.CenterPunch, Resources.SmtCornerReliefTypeCenterPunch);
            AddMapping(SheetMetalCornerReliefType.OneMaterialThickness, Resources.SmtCornerReliefTypeOneMaterialThickness);
            AddMapping(SheetMetalCornerReliefType.Custom, Resources.SmtCornerReliefTypeCustom);
            AddMapping(SheetMetalCornerReliefType.ReliefHole, Resources.SmtCornerReliefTypeReliefHole);
            AddMapping(SheetMetalCornerReliefType.RoundedReliefHole, Resources.SmtCornerReliefTypeRoundedReliefHole);
            AddMapping(SheetMetalCornerReliefType.Cornet, Resources.SmtCornerReliefTypeCornet);
            AddMapping(SheetMetalCornerReliefType.Jog, Resources.SmtCornerReliefTypeJog);
            AddMapping(SheetMetalCornerReliefType.Notch, Resources.SmtCornerReliefTypeNotch);
            AddMapping(SheetMetalCornerReliefType.NotchAndSweep, Resources.SmtCornerReliefTypeNotchAndSweep);
            AddMapping(SheetMetalCornerReliefType.ReliefWithChamfer, Resources.SmtCornerReliefTypeReliefWithChamfer);
            AddMapping(SheetMetalCornerReliefType.Round, Resources.SmtCornerReliefTypeRound);
            AddMapping(SheetMetalCornerReliefType.Truncate, Resources.SmtCornerReliefTypeTruncate);
            AddMapping(SheetMetalCornerReliefType.TriangularWithFinalEdgeAlongCorner, Resources.SmtCornerReliefTypeTriangularWithFinalEdgeAlongCorner);
            AddMapping(SheetMetalCornerReliefType.SlipJoint, Resources.SmtCornerReliefTypeSlipJoint);
        }
    }
}
