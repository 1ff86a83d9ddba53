/*
 * Root of the nominal hierarchy. It stores the owning part, the nominal id, the id of its
 * characteristic definition and two id lists, one for feature nominals and one for internal
 * entities. Unlike the definition side, the id, definition id and lists have public setters, so
 * outside code can renumber or relink a nominal after construction, while the parent part stays
 * fixed.
 */
using System.Collections.Generic;

namespace OblaLio.QIF
{
    internal abstract class DimensionalCharacteristicNominalBaseType
    {
        private IPart parentPart;
        private int id;
        private int characteristicDefinitionId;
        private IList<int> featureNominalIds;
        private IList<int> entityInternalIds;

        public DimensionalCharacteristicNominalBaseType( IPart parentPart, int id, int characteristicDefinitionId, IList<int> featureNominalIds, IList<int> entityInternalIds )
        {
            this.parentPart = parentPart;
            this.id = id;
            this.characteristicDefinitionId = characteristicDefinitionId;
            // The lists are kept by reference, so later changes to the caller's list objects show
            // up here.
            this.featureNominalIds = featureNominalIds;
            this.entityInternalIds = entityInternalIds;
        }
        
        public IPart ParentPart => parentPart;
        public int Id
        {
            get {return id;}
            set{ id = value;}
        }
        public int CharacteristicDefinitionId
        {
            get {return characteristicDefinitionId;}
            set{ characteristicDefinitionId = value;}
        }
        public IList<int> FeatureNominalIds
        {
            get {return featureNominalIds;}
            set{ featureNominalIds = value;}
        }
        public IList<int> EntityInternalIds
        {
            get {return entityInternalIds;}
            set{ entityInternalIds = value;}
        }
    }
}
