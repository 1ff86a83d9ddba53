/*
 * Maps a layer id for a merge into newDoc: empty ids and ids unknown to oldDoc come back
 * unchanged, otherwise the old layer definition's GetMergedLayerId supplies the new id.
 */
namespace OblaLio
{
    static class LayeredDefinitionHelper
    {
        public static ObjectId PrepareForMerge(IDocument oldDoc, ObjectId layerId, IDocument newDoc)
        {
            if (layerId.IsEmpty)
                return layerId;
            IDefinition oldLayerDef = oldDoc.GetDefinition(layerId);
            if (oldLayerDef == null)
                return layerId;

            string newName;
            IDefinition newLayerDef = (IDefinition)((ILayerDef)oldLayerDef).GetMergedLayerId(newDoc, out newName);
            return newLayerDef.Id;
        }
    }
}
