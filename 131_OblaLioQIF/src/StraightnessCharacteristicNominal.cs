/*
 * Straightness nominal that adds nothing to the form base; it takes no entity id list and no
 * target value.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal class StraightnessCharacteristicNominal: FormCharacteristicNominalBaseType
    {
        public StraightnessCharacteristicNominal(  IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds )
        {	
        }
    }
}
