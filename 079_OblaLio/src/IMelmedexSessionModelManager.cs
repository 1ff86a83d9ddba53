/*
 * Declares a session-wide registry that maps a document to its root and hands out the modeling
 * objects held in one IModelingData bundle per document.
 */
namespace OblaLio
{
    public interface IMelmedexSessionModelManager
    {
        /// <summary>
        /// When checkNested is true, the search covers the targets of a root's relationship targets
        /// as well as the direct targets.
        /// </summary>
        IDocument GetRootOrSelf(IDocument doc, bool checkNested = false);

        IModelingData GetDocModelingData(IDocument doc);

        ElroNia.ICyroTra GetDocModelManager(IDocument doc);

        ILorlaLin GetDocMeshModeler(IDocument doc);

        IMelmedexMeshDataContainer GetDocMeshDataContainer(IDocument doc);

        IBlockModeler GetDocBlockModeler(IDocument doc);

        void RemoveDocModelingData(IDocument doc);

        ElroNia.IMelmedexCoreModelManager ModelManagerCore { get; set; }
    }

    public interface IModelingData
    {
        ElroNia.ICyroTra DocumentModelManager { get; set; }
        ILorlaLin DocumentMeshModeler { get; set; }
        IMelmedexMeshDataContainer DocumentMeshDataContainer { get; set; }

        IBlockModeler DocumentBlockModeler { get; set; }

        void OnDocumentClosed();
    }
}
