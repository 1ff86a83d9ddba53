/*
 * Abstract fixed-size collection of FaceVertex values: subclasses supply storage behind the
 * indexer, and Count never changes after construction.
 */
namespace OblaLio.Modeler
{
    public abstract class FacetsVertices
    {
        public readonly int Count;

        public abstract FaceVertex this[int i] { get; set; }

        protected FacetsVertices(int count)
        {
            this.Count = count;
        }
    }
}
