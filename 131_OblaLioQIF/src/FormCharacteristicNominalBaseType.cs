/*
 * Abstract base for form nominals that forwards the part, id, definition id and feature ids to the
 * geometric nominal base.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal abstract class FormCharacteristicNominalBaseType: GeometricCharacteristicNominalBaseType
    {
        public FormCharacteristicNominalBaseType( IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds ) : base( parentPart, id, characteristicDefinitionId, featureNominalIds )
        {
        }
    }
}
