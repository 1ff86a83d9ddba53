namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks the scene that shows a design (DesignScene), as against previews and drawing
    /// sheets: GraphicsScene shows the view orientation, clips and picks super-sketch points
    /// only there.
    /// </summary>
    public interface IDesignScene
    {
    }
}
