// Stand-in for the simulation engine's legend (ApolloEngineManaged.LegendControlsWrapper), the color legend of the
// results drawn by a native engine reached through a managed wrapper that no registry serves. No renderer stands
// behind it: it keeps the style, range and band settings it is given, and with no legend drawn its color map is empty.
// It names the legend style of OblaLio.SpecialResultsFoundation.SrLegendInstance, so it builds with that file.
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using OblaLio.SpecialResultsFoundation;

namespace ApolloEngineManaged
{
    public class LegendControlsWrapper
    {
        public LegendControlsWrapper(InputManagerManaged inputManager)
        {
            InputManager = inputManager;
        }

        /// <summary>The legend of the engine the program's graphics adapter wraps.</summary>
        public LegendControlsWrapper(ApolloAdapter.ApolloGraphics graphics)
            : this(graphics?.InputManager)
        {
        }

        public InputManagerManaged InputManager { get; private set; }

        public SrLegendInstance.LegendStyle Style { get; set; }

        public float Center { get; set; }

        public float Bandwidth { get; set; }

        public bool IsUserDefinedMax { get; set; }

        public bool IsUserDefinedMin { get; set; }

        /// <summary>The legend's upper ends for the X, Y and Z components and the magnitude (W).</summary>
        public Vector4 MaxValues { get; set; }

        /// <summary>The legend's lower ends for the X, Y and Z components and the magnitude (W).</summary>
        public Vector4 MinValues { get; set; }

        /// <summary>The colors of the drawn legend, top to bottom: none is drawn here.</summary>
        public IEnumerable<Color> GetColorMap()
        {
            return new List<Color>();
        }

        /// <summary>Hands the settings to the drawn legend: there is none here, so they are only kept.</summary>
        public void PostLegendChanges()
        {
        }
    }
}
