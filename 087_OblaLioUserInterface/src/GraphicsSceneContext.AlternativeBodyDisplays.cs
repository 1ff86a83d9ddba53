using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The lookups of the display tables that the other pieces of GraphicsSceneContext and the
    /// scenes call: multi-touch style, primary and alternative body displays, beam displays.
    /// </summary>
    public partial class GraphicsSceneContext
    {
        /// <summary>
        /// True when multi-touch uses the alternative style (touch cursors instead of the
        /// touches' own screen points).
        /// </summary>
        public static bool IsMultiTouchAlternative
        {
            get { return multiTouchStyle == MultiTouchStyle.Alternative; }
        }

        /// <summary>
        /// The displays of occurrences drawn apart from their master's primary display.
        /// </summary>
        internal static Dictionary<IDesignBody, IBodyDisplay> AlternativeBodyDisplays
        {
            get { return bodyToAlternativeDisplay; }
        }

        /// <summary>
        /// The display already built for a master body; builds none.
        /// </summary>
        public static bool TryGetPrimaryBodyDisplay(IDesignBody body, out IBodyDisplay display)
        {
            INominalBody nominalBody = body as INominalBody;
            if (nominalBody == null)
            {
                display = null;
                return false;
            }
            return nominalBodyToDisplay.TryGetValue(nominalBody, out display);
        }

        static void SetPrimaryBodyDisplay(INominalBody body, IBodyDisplay display)
        {
            nominalBodyToDisplay[body] = display;
        }

        /// <summary>
        /// The body display that draws the body (its occurrence's or its master's, built if
        /// needed), resolved to the BodyDisplay that holds the facets.
        /// </summary>
        public static bool TryGetActualBodyDisplay(IDesignBody body, out BodyDisplay bodyDisplay)
        {
            IBodyDisplay display = body == null ? null : GetBodyDisplay(body);
            if (display == null)
            {
                bodyDisplay = null;
                return false;
            }
            return display.TryGetActualBodyDisplay(out bodyDisplay);
        }

        /// <summary>
        /// The display already built for a beam; builds none.
        /// </summary>
        public static bool TryGetBeamDisplay(IBeam beam, out BeamDisplay beamDisplay)
        {
            if (beam == null)
            {
                beamDisplay = null;
                return false;
            }
            return beamToDisplay.TryGetValue(beam, out beamDisplay);
        }
    }
}
