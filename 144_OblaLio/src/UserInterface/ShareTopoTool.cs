using System.Drawing;
using System.Linq;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.Properties;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool for sharing topology; undo does not end the interaction.
    /// </summary>
    internal class ShareTopoTool : BaseFixTool<ShareTopoHandler>, IHasToolOptions, IShareTopoTool
    {
        public ShareTopoTool(IInteractionWindow window) : base(window)
        {

        }

        string IHasToolOptions.OptionsPanelName
        {
            get
            {
                return Properties.Resources.ShareTopoToolOptionsTitle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an undo command cancels the interaction
        /// </summary>
        /// <remarks>
        /// The default behavior is to cancel the interaction whenever the user performs
        /// an Undo command.  This is a reasonable choice for most commands, but in some
        /// cases it can be useful to support performing an Undo command while in the
        /// RunCommand mode.
        /// </remarks>
        public override bool UndoCancelsInteraction
        {
            // Undo runs inside the tool without cancelling it, so sharing steps can be undone one
            // at a time.
            get { return false; }
        }
    }

    /// <summary>
    /// Tool for unsharing topology; it also draws shared edges, colored by how many faces or beams
    /// meet at each edge.
    /// </summary>
    internal class UnshareTopoTool : BaseFixTool<UnshareTopoToolHandler>, IHasToolOptions, IUnshareTopoTool, ICustomRender
    {
        public UnshareTopoTool(IInteractionWindow window) : base(window)
        {

        }

        #region IHasToolOptions Members


        string IHasToolOptions.OptionsPanelName
        {
            get
            {
                return Properties.Resources.UnshareTopoToolOptionsTitle;
            }
        }

        #endregion
        /// <summary>
        /// Gets a value indicating whether an undo command cancels the interaction
        /// </summary>
        /// <remarks>
        /// The default behavior is to cancel the interaction whenever the user performs
        /// an Undo command.  This is a reasonable choice for most commands, but in some
        /// cases it can be useful to support performing an Undo command while in the
        /// RunCommand mode.
        /// </remarks>
        public override bool UndoCancelsInteraction
        {
            get { return false; }
        }

        #region ICustomRender Members

        public override bool Render(OblaLio.IGraphics render, double pixelSize, bool highLight)
        {
            // Render after selection
            if (Handler.Mode == BaseFixHandler.SelectMode.SelectGeometry &&
                ApplicationHelper.Instance.IsDisco)
            {
                IPart part = this.Window.GetActiveContext<IDesignContext>().RootPart;

                // Maps each face in a shared face group to its group, so faces that share topology
                // are counted once.
                Dictionary<INominalFace, ISharedTopologyFaceGroup> sharedFaceLookup =
                    new Dictionary<INominalFace, ISharedTopologyFaceGroup>();

                IList<ISharedTopologyFaceGroup> sharedFaceGroups =
                    part.GetChildren<ISharedTopologyFaceGroup>();
                IList<ISharedTopologyEdgeGroup> sharedEdgeGroups =
                    part.GetChildren<ISharedTopologyEdgeGroup>();

                // Setup the dictionary
                foreach (ISharedTopologyFaceGroup sharedFaceGroup in sharedFaceGroups)
                {
                    foreach (INominalFace nominalFace in sharedFaceGroup.Faces)
                    {
                        // Add throws if a face is in more than one face group.
                        sharedFaceLookup.Add(nominalFace, sharedFaceGroup);
                    }
                }

                // Work through the shared edges, trying and group the faces using the dictionary
                foreach (ISharedTopologyEdgeGroup sharedEdge in sharedEdgeGroups)
                {
                    HashSet<INominalFace> faceHash = new HashSet<INominalFace>();
                    foreach (INominalEdge nominalEdge in sharedEdge.Edges)
                    {
                        foreach (INominalFace nominalFace in nominalEdge.Faces)
                        {
                            ISharedTopologyFaceGroup sharedFace;
                            if (!sharedFaceLookup.TryGetValue(nominalFace, out sharedFace))
                            {
                                // A face outside every group is counted on its own.
                                faceHash.Add(nominalFace);
                            }
                            else
                            {
                                // A grouped face is replaced by the group's first face, so
                                // coincident faces count once. For example, two edge faces in the
                                // same group count as 1.
                                faceHash.Add(sharedFace.Faces.FirstOrDefault());
                            }
                        }
                    }

                    int beamCount = sharedEdge.Beams.Count;

                    // Render
                    Color color = UserSettings.Default.DoubleSharedEdgeColor;
                    // Faces plus beams decide the color: 2 or fewer gives the double color,
                    // exactly 3 the triple color, and more than 3 the multi color.
                    if (faceHash.Count + beamCount == 3)
                    {
                        color = UserSettings.Default.TripleSharedEdgeColor;
                    }
                    else if (faceHash.Count + beamCount > 3)
                    {
                        color = UserSettings.Default.MultiSharedEdgeColor;
                    }

                    SelectionStyle sharedEdgeStyle = new SelectionStyle(SelectionType.Edge, color);
                    // Only the first edge of each group is drawn; First throws if the group has no
                    // edges.
                    render.DrawEdge(sharedEdge.Edges.First(), sharedEdgeStyle);
                }
            }
            // Always reports that rendering was handled.
            return true;
        }
        #endregion
    }
}
