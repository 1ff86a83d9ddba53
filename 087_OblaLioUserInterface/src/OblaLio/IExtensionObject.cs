using OblaLio.Display;

namespace OblaLio
{
    /// <summary>
    /// An object a part holds as a child that brings its own rendering: the scene draws and picks it
    /// through its scene graph.
    /// </summary>
    public interface IExtensionObject : IEvaluation
    {
        /// <summary>
        /// The scene graph drawn for this object, in its part's space.
        /// </summary>
        SceneGraph Rendering { get; }
    }
}
