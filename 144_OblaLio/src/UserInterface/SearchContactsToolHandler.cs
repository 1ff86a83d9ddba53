/*
 * Tool handler that highlights pairs of contact faces, drawing the first face of each pair in a
 * light fuchsia and the second in a light aquamarine. It also reports session interrupts through
 * IInterruptibleHandler and finds the root part master of the window when it is created. Render
 * skips any face that NominalHelper no longer reports as alive.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The pair list starts empty, and Render draws nothing until it holds pairs.
    /// </summary>
    internal class SearchContactsToolHandler : BaseToolHandler, IInterruptibleHandler
    {
        private readonly IPart rootPart;
        private IList<Pair<INominalFace, INominalFace>> nomContactFaces;

        public SearchContactsToolHandler(IInteractionWindow window)
            : base(window)
        {
            rootPart = CurrentPartHelper.GetRootPartMaster(window);
            nomContactFaces = new List<Pair<INominalFace, INominalFace>>();
        }

        /// <summary>
        /// Long-running work can poll this method; it just reflects the current session's
        /// Interrupted flag.
        /// </summary>
        public bool CheckInterrupt()
        {
            return Session.Current.Interrupted;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Setting the value it already has is ignored, so the base setter runs only on a real
            // change.
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
            }
        }

        public override string Hint => HintResources.SearchContacts;

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            if (scene is null)
            {
                return true;
            }

            // Each base colour is blended with white by a factor of 0.4 to give the face selection
            // styles.
            var color = (Color)ColorValue.Mix(Color.Fuchsia, Color.White, 0.4f);
            SelectionStyle fuchsiaSelectionStyle = new SelectionStyle(SelectionType.Face, color);

            var color2 = (Color)ColorValue.Mix(Color.Aquamarine, Color.White, 0.4f);
            SelectionStyle aquamarineSelectionStyle = new SelectionStyle(SelectionType.Face, color2);

            if (nomContactFaces.Count > 0)
            {
                foreach (Pair<INominalFace, INominalFace> pair in nomContactFaces)
                {
                    // Liveness is checked for each face on its own, so a pair with one deleted
                    // face still shows the other one.
                    if (NominalHelper.IsAlive(pair.First))
                        scene.DrawFace(pair.First, fuchsiaSelectionStyle, false, true);
                    if (NominalHelper.IsAlive(pair.Second))
                        graphics.DrawFace(pair.Second, aquamarineSelectionStyle, false, true);
                }
            }
            return true;
        }
    }
}
