using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using System;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class LineSmartVariableWrapper : CurveSmartVariableWrapper, ILineCurveItem
    {
        public Line Line { get => this.Shape.Geometry as Line; }
        public Point Origin { get => this.Line.Origin; }
        public Direction Direction { get => this.Line.Direction; }

        public bool IsParallel(Direction direction)
        {
            return this.Line.Direction.IsParallel(direction);
        }
        public bool IsPerpendicular(Direction direction)
        {
            return this.Line.Direction.IsPerpendicular(direction);
        }

        /// <summary>
        /// Gives the angle in radians from 0 to pi, so opposite directions give pi rather than 0. A
        /// dot product that rounds just past 1 is clamped to the range of Acos.
        /// </summary>
        public double GetAngleBetween(Line line)
        {
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, Vector.Dot(this.Line.Direction.UnitVector, line.Direction.UnitVector))));
        }

        internal LineSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }
    }
}
