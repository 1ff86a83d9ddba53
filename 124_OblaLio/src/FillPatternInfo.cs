/*
 * Stores fill pattern settings: a moniker to the object that gives the direction, the fill type, x
 * and y spacing, optional row and column offsets, and a margin, all fixed once constructed.
 * TryCreate builds one from a selection only when a single member comes out of it and that
 * member's geometry yields an axis. The same axis test later turns a resolved direction object
 * into a Direction. RecordUpdateState lets patterns follow changes to that object.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    [XmlIgnoredObsoleteField("faceMonikers")]
    public class FillPatternInfo
    {
        public static FillPatternInfo TryCreate(ICollection<IEvaluation> secondarySelection, FillPatternType fillType,
            double xSpacing, double ySpacing, double? rowXOffset, double? rowYOffset, double? columnXOffset,
            double? columnYOffset, double margin)
        {
            IEvaluation dirObject;
            // Any selection from which TryGetSingleMember cannot take a member gives null, and no
            // info is made.
            if (!CollectionHelper.TryGetSingleMember(secondarySelection, out dirObject))
                return null;

            // Checking the axis here means a direction object that neither simplifies to a line
            // nor carries axis geometry is never stored.
            if (GetAxisFromObject(dirObject.GetHasGeometry<IGeometry>()) == null)
                return null;

            return new FillPatternInfo(dirObject.Moniker, fillType, xSpacing, ySpacing, rowXOffset, rowYOffset,
                columnXOffset, columnYOffset, margin);
        }

        public FillPatternInfo()
        {
        }

        public FillPatternInfo(IMoniker<IEvaluation> dirMoniker, FillPatternType fillType, double xSpacing,
            double ySpacing, double? rowXOffset, double? rowYOffset, double? columnXOffset, double? columnYOffset,
            double margin)
        {
            this.dirMoniker = dirMoniker;
            this.fillType = fillType;
            this.xSpacing = xSpacing;
            this.ySpacing = ySpacing;
            this.rowXOffset = rowXOffset;
            this.rowYOffset = rowYOffset;
            this.columnXOffset = columnXOffset;
            this.columnYOffset = columnYOffset;
            this.margin = margin;
        }

        public FillPatternType FillType
        {
            get { return fillType; }
        }

        public double XSpacing
        {
            get { return xSpacing; }
        }

        public double YSpacing
        {
            get { return ySpacing; }
        }

        public double? RowXOffset
        {
            get { return rowXOffset; }
        }

        public double? RowYOffset
        {
            get { return rowYOffset; }
        }

        public double? ColumnXOffset
        {
            get { return columnXOffset; }
        }

        public double? ColumnYOffset
        {
            get { return columnYOffset; }
        }

        public double Margin
        {
            get { return margin; }
        }

        public IMoniker<IEvaluation> DirectionMoniker
        {
            get { return dirMoniker; }
        }

        /// <summary>
        /// Can give null when the moniker no longer resolves, which RecordUpdateState allows for.
        /// </summary>
        public IEvaluation GetDirectionEval(IEvalContext context)
        {
            return dirMoniker.Resolve(context);
        }

        /// <summary>
        /// Reads the axis from the evaluation passed in, not from dirMoniker, so callers resolve it
        /// first, for example with GetDirectionEval. On failure dir is left as TryGetHelper.Failed
        /// sets it.
        /// </summary>
        public bool TryGetDirection(IEvaluation eval, out Direction dir)
        {
            ILine axis = GetAxisFromObject(eval.GetHasGeometry<IGeometry>());
            if (axis == null)
                return TryGetHelper.Failed(out dir);
            dir = axis.Direction;
            return true;
        }

        /// <summary>
        /// Registers the direction object's update state so the pattern is re-evaluated when that
        /// object changes; a direction object that no longer resolves is skipped, as in
        /// FillPatternGenerator.TryGetImprintAndBoundaryEdges.
        /// </summary>
        public void RecordUpdateState(IEvalContext context, IUpdateState state)
        {
            IEvaluation dirEval = dirMoniker.Resolve(context);
            if (dirEval != null) state.AddState(dirEval.UpdateState);
        }

        private static ILine GetAxisFromObject(IHasGeometry obj)
        {
            if (obj == null)
                return null;

            // Objects that are not IHasCurve reach this call as null. Only a line result is used
            // here, and anything else falls through to axis geometry.
            ILine line = CurveSimplifyHelper.SimplifyCurveToLine((obj as IHasCurve));
            if (line != null)
                return line;

            IHasAxisGeometry axis = obj.GetGeometry<IHasAxisGeometry>();
            if (axis != null)
                return axis.Axis;

            return null;
        }

        private readonly IMoniker<IEvaluation> dirMoniker;
        /// <summary>
        /// Kept as an ExtensibleEnum, while FillType exposes the plain FillPatternType and relies
        /// on a conversion between the two.
        /// </summary>
        private readonly ExtensibleEnum<FillPatternType> fillType;
        private readonly double xSpacing;
        private readonly double ySpacing;
        private readonly double? rowXOffset;
        private readonly double? rowYOffset;
        private readonly double? columnXOffset;
        private readonly double? columnYOffset;
        private readonly double margin;
    }
}
