using OblaLio.Display;

namespace OblaLio
{
    public partial interface IImplicitCustomObject
    {
        /// <summary>
        /// The scene graph the add-in gives for drawing the object, in world space; null when it
        /// gives none.
        /// </summary>
        SceneGraph Rendering { get; set; }
    }
}
