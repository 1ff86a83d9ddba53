/*
 * Abstract base for coordinate nominals that forwards the part, id, definition id and both id
 * lists unchanged, adding no target value, unlike the linear and angular bases.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal abstract class CoordinateCharacteristicNominalBaseType: DimensionalCharacteristicNominalBaseType
    {
        public CoordinateCharacteristicNominalBaseType( IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds, entityInternalIds )
        {
        }
    }
}
