/*
 * Angle-between nominal that extends the angular nominal base with three extra values: an optional
 * analysis direction, an analysis mode and an optional vertex point. The base constructor first
 * takes the part, ids, id lists and target angle. The three extras are then stored and exposed
 * through read-only properties, since nothing assigns them after construction.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class AngleBetweenCharacteristicNominal: AngularCharacteristicNominalBaseType
    {
        private Direction ? analysisVector;
        private AngleBetweenAnalysisMode analysisMode;
        private Point3D ? vertex;

        public AngleBetweenCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds, AngularValue targetValue, Direction ? analysisVector, AngleBetweenAnalysisMode analysisMode, Point3D ? vertex ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds, targetValue )
        {
            this.analysisVector = analysisVector;
            this.analysisMode = analysisMode;
            this.vertex = vertex;
        }

        public Direction ? AnalysisVector => analysisVector;
        public AngleBetweenAnalysisMode AnalysisMode => analysisMode;
        public Point3D ? Vertex => vertex;
    }
}
