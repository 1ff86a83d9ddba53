/*
 * Distance-between nominal that adds an optional analysis direction and an analysis mode to the
 * linear nominal base. The base constructor takes the part, ids, id lists and target length first.
 * The two extras are then stored and read back through get-only properties, and nothing reassigns
 * them.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class DistanceBetweenCharacteristicNominal: LinearCharacteristicNominalBaseType
    {
        private Direction ? analysisVector;
        private DistanceBetweenAnalysisMode analysisMode;
        public DistanceBetweenCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds, LinearValue targetValue, Direction ? analysisVector, DistanceBetweenAnalysisMode analysisMode ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds, targetValue )
        {	
            this.analysisVector = analysisVector;
            this.analysisMode = analysisMode;
        }
        
        public Direction ? AnalysisVector => analysisVector;
        public DistanceBetweenAnalysisMode AnalysisMode => analysisMode;
    }
}
