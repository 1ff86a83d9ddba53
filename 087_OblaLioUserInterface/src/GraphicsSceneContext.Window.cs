namespace OblaLio.UserInterface
{
    /// <summary>
    /// What a graphics window asks of the shared graphics context when it drops its render data.
    /// </summary>
    public partial class GraphicsSceneContext
    {
        /// <summary>
        /// Drops the cached graphics of the physics conditions; the scenes build them again from the
        /// conditions the next time they draw them.
        /// </summary>
        public static void ClearPhysicsConditionGraphics()
        {
            if (physicsConditionGraphics != null)
                physicsConditionGraphics.Clear();
        }
    }
}
