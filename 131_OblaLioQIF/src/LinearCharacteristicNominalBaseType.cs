/*
 * Shared base for linear nominals that keeps a target length beside the part, ids and id lists of
 * the dimensional nominal base. The target is set only in the constructor, and each subclass
 * passes it through.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal abstract class LinearCharacteristicNominalBaseType: DimensionalCharacteristicNominalBaseType
    {
        private LinearValue targetValue;

        public LinearCharacteristicNominalBaseType( IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds, LinearValue targetValue ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds )
        {
            this.targetValue = targetValue;
        }
        
        public LinearValue TargetValue => targetValue;
    }
}
