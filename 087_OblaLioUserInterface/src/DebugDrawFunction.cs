namespace OblaLio.UserInterface
{
    /// <summary>
    /// Debug drawing into a scene, called by GraphicsScene.DebugDrawSomething with the scene's view set up.
    /// </summary>
    public delegate void DebugDrawFunction(GraphicsScene scene);
}
