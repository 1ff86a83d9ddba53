namespace OblaLio.Api.V13
{
    /// <summary>
    /// A material held by a document (IHasMaterial.Material).
    /// </summary>
    public class DocumentMaterial : Base
    {
        internal DocumentMaterial(OblaLio.IMaterial subject)
            : base(subject)
        {
        }
    }
}
