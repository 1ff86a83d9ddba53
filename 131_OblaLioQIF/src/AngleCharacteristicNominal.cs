/*
 * Plain angle nominal with no members of its own: the part, ids, feature and entity id lists and
 * target angle all pass to the angular base.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal class AngleCharacteristicNominal: AngularCharacteristicNominalBaseType
    {
        public AngleCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds, AngularValue targetValue ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds, targetValue )
        {	
        }
    }
}
