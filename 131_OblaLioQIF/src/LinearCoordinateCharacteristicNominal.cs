/*
 * Linear coordinate nominal with no members; the part, ids and both id lists pass unchanged to the
 * coordinate nominal base.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal class LinearCoordinateCharacteristicNominal: CoordinateCharacteristicNominalBaseType
    {
        public LinearCoordinateCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds )
        {	
        }
    }
}
