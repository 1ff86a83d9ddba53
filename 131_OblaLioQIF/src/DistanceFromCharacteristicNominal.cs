/*
 * Distance-from nominal with the same shape as the distance-between nominal. It adds an optional
 * analysis direction and an analysis mode, typed as DistanceBetweenAnalysisMode, to the linear
 * nominal base. Both extras are set only in the constructor, after the base has stored the part,
 * ids, id lists and target length.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class DistanceFromCharacteristicNominal: LinearCharacteristicNominalBaseType
    {
        private Direction ? analysisVector;
        private DistanceBetweenAnalysisMode analysisMode;
        
        public DistanceFromCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds, LinearValue targetValue, Direction ? analysisVector, DistanceBetweenAnalysisMode analysisMode ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds, targetValue )
        {	
            this.analysisVector = analysisVector;
            this.analysisMode = analysisMode;
        }
        
        public Direction ? AnalysisVector => analysisVector;
        public DistanceBetweenAnalysisMode AnalysisMode => analysisMode;
    }
}
