namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;
    using SyreNor.TransferComponents;

    /// <summary>
    /// The document material of one transferred body: the name its material attribute carries, and
    /// whether it is a fluid (a fluid also marks the body as an enclosure).
    /// </summary>
    internal class TransferMaterial
    {
        public TransferMaterial(TransferComponent component, DocumentMaterial material)
        {
            Component = component;
            Material = material;
            MaterialName = material.Name;
            IsFluid = material.IsFluid;
        }

        public TransferComponent Component { get; private set; }
        public DocumentMaterial Material { get; private set; }
        public string MaterialName { get; private set; }
        public bool IsFluid { get; private set; }
    }
}
