namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;

    /// <summary>
    /// Stores data of a single additive support mesh.
    /// </summary>
    internal class TransferAdditiveSupport
    {
        public TransferAdditiveSupport(string name, IDesignMesh meshBody, IPart part)
        {
            Name = name;
            MeshBody = meshBody;
            Part = part;
        }

        public string Name { get; private set; }
        public IDesignMesh MeshBody { get; private set; }
        public IPart Part { get; private set; }

        /// <summary>
        /// The text of the mesh master's additive support attribute.
        /// </summary>
        public string AttributeContent
        {
            get
            {
                string content;
                MeshBody.Master.TryGetTextAttribute(DesignMeshBodyHelper.AdditiveSupportAttributeName, out content);
                return content;
            }
        }
    }
}
