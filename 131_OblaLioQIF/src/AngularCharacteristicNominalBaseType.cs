/*
 * Shared base for angular nominals that keeps a target angle beside the part, ids and id lists
 * held by the dimensional nominal base. The target is set only in the constructor, and each
 * subclass passes it through.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal abstract class AngularCharacteristicNominalBaseType: DimensionalCharacteristicNominalBaseType
    {
        private AngularValue targetValue;

        public AngularCharacteristicNominalBaseType( IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds, AngularValue targetValue ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds )
        {
            this.targetValue = targetValue;
        }
        
        public AngularValue TargetValue => targetValue;
    }
}
