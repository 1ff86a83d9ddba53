/*
 * Diameter nominal with no members of its own; the part, ids, both id lists and target length pass
 * to the linear nominal base.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal class DiameterCharacteristicNominal: LinearCharacteristicNominalBaseType
    {
        public DiameterCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds, LinearValue targetValue ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds, targetValue )
        {	
        }
    }
}
