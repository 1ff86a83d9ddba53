using OblaLio.Api.V222;
using OblaLio.Api.V222.Annotations;
using OblaLio.Annotations;
using OblaLio.Api.V222.Geometry;
using OblaLio.Api.V222.Drawing;
using OblaLio.Api.V222.Modeler;
using OblaLio.Geometry;
using OblaLio.GraphicsScene;
using OblaLio.Ribbon;
using OblaLio.UserInterface;
using Melmedex.UIToolkit.Docking;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Edit modes of the blend tool.
    /// </summary>
    public enum EditBlendMode
    {
        Select,
        Move,
        Section,
        Bend,
        AddPlane,
        RemovePlane,
        Replace
    }
}
