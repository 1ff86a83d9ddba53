/*
 * Circularity nominal that adds nothing to the form base; unlike dimensional nominals it takes no
 * entity id list and no target value.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal class CircularityCharacteristicNominal: FormCharacteristicNominalBaseType
    {
        public CircularityCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds )
        {	
        }
    }
}
