using OblaLio.Display;

namespace OblaLio
{
    public partial interface ICustomObject
    {
        /// <summary>
        /// The scene graph the add-in gives for drawing the object, in its part's space; null when
        /// it gives none.
        /// </summary>
        SceneGraph Rendering { get; set; }
    }
}
