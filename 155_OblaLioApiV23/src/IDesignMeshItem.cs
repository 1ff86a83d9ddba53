namespace OblaLio.Api.V23
{
    /// <summary>
    /// An item of a design mesh (a region, loop or topology point) that scripts can select.
    /// </summary>
    public interface IDesignMeshItem : IDocObject
    {
        Moniker<IDesignMeshItem> Moniker { get; }
        DesignMeshItem Master { get; }
        IDesignMesh Parent { get; }
    }
}
