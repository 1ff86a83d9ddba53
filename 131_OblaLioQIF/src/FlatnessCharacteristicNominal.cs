/*
 * Flatness nominal that adds nothing to the form base; it takes no entity id list and no target
 * value.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal class FlatnessCharacteristicNominal: FormCharacteristicNominalBaseType
    {
        public FlatnessCharacteristicNominal( IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds )
        {	
        }
    }
}
