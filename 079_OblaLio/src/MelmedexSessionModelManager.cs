/*
 * Keeps one ModelingData bundle per document, keyed by runtime key, in a single shared instance.
 * GetDocModelingData resolves a document in three steps: its own key, then any registered root
 * that relates to it directly, otherwise a newly stored empty bundle. The four getters each read
 * one property of that bundle. RemoveDocModelingData releases the bundle's model manager before
 * dropping the entry.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class MelmedexSessionModelManager : IMelmedexSessionModelManager
    {
        public static IMelmedexSessionModelManager Instance => Singleton<MelmedexSessionModelManager>.Instance;

        public OblaLio.ElroNia.IMelmedexCoreModelManager ModelManagerCore { get; set; }

        /// <summary>
        /// A document reached through a registered root's relationships reuses that root's entry
        /// instead of getting its own key.
        /// </summary>
        private Dictionary<RuntimeDocumentKey, ModelingData> _docToModelingData;

        private MelmedexSessionModelManager()
        {
            _docToModelingData = new Dictionary<RuntimeDocumentKey, ModelingData>();
        }

        /// <summary>
        /// Returns the first registered root, in dictionary order, that has doc among its
        /// relationship targets (or its targets' targets when checkNested). A document related to
        /// no registered root comes back unchanged.
        /// </summary>
        public IDocument GetRootOrSelf(IDocument doc, bool checkNested = false)
        {
            foreach (var item in _docToModelingData)
            {
                // Keys whose document no longer resolves give null and are skipped.
                var root = DocManager.Instance.GetDocumentByRuntimeKey(item.Key);

                if (root != null)
                {
                    foreach (var rel in root.Relationships)
                    {
                        if (doc == rel.Target)
                        {
                            return root;
                        }
                        else if (checkNested)
                        {
                            foreach (var nrel in rel.Target.Relationships)
                            {
                                if (doc == nrel.Target)
                                {
                                    return root;
                                }
                            }
                        }
                    }
                }
            }

            return doc;
        }

        public IModelingData GetDocModelingData(IDocument doc)
        {
            ModelingData docTileData;
            if (_docToModelingData.TryGetValue(doc.RuntimeKey, out docTileData))
            {
                return docTileData;
            }

            // Only direct relationships count here, so a grandchild document gets a new bundle of
            // its own even though GetRootOrSelf with checkNested would find its root.
            foreach (var item in _docToModelingData)
            {
                var root = DocManager.Instance.GetDocumentByRuntimeKey(item.Key);

                if (root != null)
                {
                    foreach (var rel in root.Relationships)
                    {
                        if (doc == rel.Target)
                        {
                            return item.Value;
                        }
                    }
                }
            }


            // A miss creates and stores an empty bundle, so GetDocMeshModeler on an unseen
            // document adds an entry and returns null.
            docTileData = new ModelingData();
            _docToModelingData.Add(doc.RuntimeKey, docTileData);
            return docTileData;
        }

        public ElroNia.ICyroTra GetDocModelManager(IDocument doc)
        {
            var modelData = GetDocModelingData(doc);
            return modelData.DocumentModelManager;
        }

        public ILorlaLin GetDocMeshModeler(IDocument doc)
        {
            var modelData = GetDocModelingData(doc);
            return modelData.DocumentMeshModeler;
        }

        public IMelmedexMeshDataContainer GetDocMeshDataContainer(IDocument doc)
        {
            var modelData = GetDocModelingData(doc);
            return modelData.DocumentMeshDataContainer;
        }

        public IBlockModeler GetDocBlockModeler(IDocument doc)
        {
            var modelData = GetDocModelingData(doc);
            return modelData.DocumentBlockModeler;
        }

        /// <summary>
        /// Only an entry under this document's own key is removed, so a related document that
        /// shares its root's bundle changes nothing.
        /// </summary>
        public void RemoveDocModelingData(IDocument doc)
        {
            ModelingData docTileData;
            if (_docToModelingData.TryGetValue(doc.RuntimeKey, out docTileData))
            {
                docTileData.OnDocumentClosed();
                _docToModelingData.Remove(doc.RuntimeKey);
            }
        }
    }

    public class ModelingData : IModelingData
    {
        public ElroNia.ICyroTra DocumentModelManager { get; set; }
        public ILorlaLin DocumentMeshModeler { get; set; }
        public IMelmedexMeshDataContainer DocumentMeshDataContainer { get; set; }

        public IBlockModeler DocumentBlockModeler { get; set; }

        /// <summary>
        /// Only the model manager is released; the other three references stay set.
        /// </summary>
        public void OnDocumentClosed()
        {
            if(this.DocumentModelManager != null)
            {
                this.DocumentModelManager.Release();
            }
        }
    }
}
