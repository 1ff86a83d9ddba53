namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;

    /// <summary>
    /// Tells the mesh bodies that are additive manufacturing supports from the others.
    /// </summary>
    internal static class DesignMeshBodyHelper
    {
        /// <summary>
        /// The text attribute that marks a mesh master as an additive support; its value is the
        /// support's content.
        /// </summary>
        public const string AdditiveSupportAttributeName = "AdditiveSupport";

        public static bool IsAdditiveSupport(IDesignMesh meshBody)
        {
            string content;
            return meshBody.Master.TryGetTextAttribute(AdditiveSupportAttributeName, out content);
        }
    }
}
