namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    using System;
    using OblaLio.Commands;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System.ComponentModel;
    using OblaLio.Properties;
    using CheckState = System.Windows.Forms.CheckState;

    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Sets the graphics that the shared commands are to draw.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void caeShareTopoShowGraphicsCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Each Execute handler passes the active window to SetShareTopoGraphicsCommand as it
            // is at the moment of the click. That window can be null. The matching Update handlers
            // disable their commands when there is no window, so in normal use the call is not
            // reached with null.
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.ShowGraphics);
        }

        /// <summary>
        /// Updates the state of the shared topo show graphics.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void caeShareTopoShowGraphicsCommand_Update(object sender, EventArgs e)
        {
            // The cast assumes the command framework raises Update with the UICommand as sender.
            // Any other sender throws InvalidCastException here.
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                // This assumes every active interaction window also implements IHostWindow. A
                // window that does not will throw InvalidCastException, and the command state will
                // not be refreshed.
                command.Checked = ((IHostWindow)window).ShareTopoShowConnectivity;
                command.Enabled = true;
            }
            else
            {
                // With no active window the command shows unchecked and cannot be clicked, so its
                // Execute handler is not invoked without a target window.
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the edges to color the edges's connectivity
        /// </summary>
        /// <sender>The sender.</param>
        /// <e>The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoGraphicsEdgeConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Edge connectivity display is set on the active window only. Other open windows keep
            // their own ShareTopoEdgeDisplay value.
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.Edges);
        }

        private void shareTopoGraphicsEdgeConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                // The check mark mirrors the active window's own flag. Switching windows can
                // therefore change the check state without any setting changing.
                command.Checked = ((IHostWindow)window).ShareTopoEdgeDisplay;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Sets Obscured Edge Connectivity to true
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoShowObscuredEdgeConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Obscured edges are a separate flag from Edges. Turning one on does not change the
            // other's check state in the Update handlers below.
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.ObscuredEdges);
        }

        private void shareTopoShowObscuredEdgeConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                command.Checked = ((IHostWindow)window).ShareTopoObscuredEdgeDisplay;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the Dim Shaded Display to graphics that are currently enabled.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoDimShadedCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Dim shading is toggled through the same window-level command as the connectivity
            // kinds. Its check state comes from ShareTopoDimShaded.
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.DimTopology);
        }

        private void shareTopoDimShadedCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                command.Checked = ((IHostWindow)window).ShareTopoDimShaded;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the name of the ribbon tab when the application is embedded.
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        /// </summary>
        private void workbenchRibbonTabCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // The tab text is replaced only when the application runs embedded. Otherwise the text
            // set at design time stays, and nothing here restores it if embedding changes.
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                command.Text = Resources.SharingRibbon;
            }
        }


        /// <summary>
        /// Sets the Faces to color the face's connectivity
        /// </summary>
        /// <sender>The sender.</param>
        /// <e>The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoGraphicsFaceConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Face connectivity is applied to the active window only, like the edge and vertex
            // commands.
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.Faces);
        }


        private void shareTopoGraphicsFaceConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                command.Checked = ((IHostWindow)window).ShareTopoFaceDisplay;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the vertices to color the edges's connectivity
        /// </summary>
        /// <sender>The sender.</param>
        /// <e>The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoGraphicsVertexConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.Vertices);
        }


        private void shareTopoGraphicsVertexConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                command.Checked = ((IHostWindow)window).ShareTopoVertexDisplay;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Show shared edges by single or double edges
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoShowSharedEdgeConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            // SharedEdge is the value that checks the shared-edge group command fully. The double,
            // triple and multiple variants below each select a single kind.
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.SharedEdge);
        }

        /// <summary>
        /// Double, triple and multiple shared edges each have their own boolean on the window. They
        /// are read back by separate Update handlers, independent of the group's tri-state.
        /// </summary>
        private void shareTopoShowSharedDoubleConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.SharedDoubleEdge);
        }

        private void shareTopoShowSharedTripleConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.SharedTripleEdge);
        }

        private void shareTopoShowSharedMultipleConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.SharedMultiEdge);
        }

        /// <summary>
        /// Show free edges by single or double edges
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoShowFreeEdgeConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            // FreeEdge is sent for the free-edge group, but the group's Update handler treats only
            // Edges as fully checked.
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.FreeEdge);
        }

        private void shareTopoShowFreeSingleEdgeConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.FreeSingleEdge);
        }

        private void shareTopoShowFreeDoubleEdgeConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.FreeDoubleEdge);
        }

        /// <summary>
        /// The beam variants share the same window-level command. No Update handler for them
        /// appears in this class, so their check state is not refreshed here.
        /// </summary>
        private void shareTopoShowFreeBeamConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.FreeBeam);
        }

        private void shareTopoShowSingleBeamConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.SingleBeam);
        }

        private void shareTopoShowOnePointBeamConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.OnePointBeam);
        }

        private void shareTopoShowTwoPointBeamConnectivityCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShareTopoGraphicsCommand.Execute(this.ActiveWindow, ShareTopoGraphics.TwoPointBeam);
        }

        /// <summary>
        /// Sets the Shared Edge with a thin edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoSharedDoubleEdgeThinCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Thickness handlers do not touch the active window. They write a user setting and
            // redraw every design window, so the choice applies application-wide.
            OnSharedDoubleEdgeThicknessPicked(SharedEdgeThickenss.Thin);
        }

        /// <summary>
        /// Sets the Shared Edge with a thick edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoSharedDoubleEdgeThickCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnSharedDoubleEdgeThicknessPicked(SharedEdgeThickenss.Thick);
        }

        /// <summary>
        /// Sets the Shared Edge with a thin edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoSharedTripleEdgeThinCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnSharedTripleEdgeThicknessPicked(SharedEdgeThickenss.Thin);
        }

        /// <summary>
        /// Sets the Shared Edge with a thick edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoSharedTripleEdgeThickCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnSharedTripleEdgeThicknessPicked(SharedEdgeThickenss.Thick);
        }

        /// <summary>
        /// Sets the Shared Edge with a thin edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoSharedMultipleEdgeThinCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnSharedMultiEdgeThicknessPicked(SharedEdgeThickenss.Thin);
        }

        /// <summary>
        /// Sets the Shared Edge with a thick edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoSharedMultipleEdgeThickCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnSharedMultiEdgeThicknessPicked(SharedEdgeThickenss.Thick);
        }

        /// <summary>
        /// Sets the Free Single Edge with a thin edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoFreeSingleEdgeThinCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Free single edges are stored under NotSharedSingleEdgeThickness, not under a "free"
            // name.
            OnFreeSingleEdgeThicknessPicked(SharedEdgeThickenss.Thin);
        }

        /// <summary>
        /// Sets the Free Single Edge with a thick edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoFreeSingleEdgeThickCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnFreeSingleEdgeThicknessPicked(SharedEdgeThickenss.Thick);
        }

        /// <summary>
        /// Sets the Free Double Edge with a thin edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoFreeDoubleEdgeThinCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnFreeDoubleEdgeThicknessPicked(SharedEdgeThickenss.Thin);
        }

        /// <summary>
        /// Sets the Free Double Edge with a thick edge
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs" /> instance containing the event data.</param>
        private void shareTopoFreeDoubleEdgeThickCommand_Execute(object sender, UICommandEventArgs e)
        {
            OnFreeDoubleEdgeThicknessPicked(SharedEdgeThickenss.Thick);
        }
        private void shareTopoShowSharedEdgeConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                // The shared-edge group command is tri-state. ShowGraphics means no shared-edge
                // kind is shown, SharedEdge shows all of them as Checked, and any other value (one
                // of the double, triple or multiple kinds) shows as Indeterminate, marking a partial
                // selection.
                if (((IHostWindow)window).ShareTopoShowSharedEdgeConnectivity == (int)ShareTopoGraphics.ShowGraphics)
                {
                    command.CheckState = CheckState.Unchecked;
                }
                else if (((IHostWindow)window).ShareTopoShowSharedEdgeConnectivity == (int)ShareTopoGraphics.SharedEdge)
                {
                    command.CheckState = CheckState.Checked;
                }
                else
                {
                    // Indeterminate covers every value other than the two tested above, including values
                    // that are not shared-edge kinds at all.
                    command.CheckState = CheckState.Indeterminate;
                }

                command.Enabled = true;

            }
            else
            {
                // Without a window only the boolean Checked is set. Because the command is also
                // disabled, the tri-state value is not shown to the user.
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowSharedDoubleConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                // Per-kind check marks come from the window's booleans, not from the group value.
                // A kind can therefore be checked while the group shows Indeterminate.
                command.Checked = ((IHostWindow)window).ShareTopoShowDoubleSharedEdgeConnectivity;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowSharedTripleConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                command.Checked = ((IHostWindow)window).ShareTopoShowTripleSharedEdgeConnectivity;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowSharedMultipleConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                command.Checked = ((IHostWindow)window).ShareTopoShowMultipleSharedEdgeConnectivity;
                command.Enabled = true;

            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowFreeEdgeConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                // This follows the same three-way mapping as the shared-edge group. Here the fully
                // checked value is ShareTopoGraphics.Edges, so a stored FreeEdge or any single
                // free kind maps to Indeterminate.
                if (((IHostWindow)window).ShareTopoShowFreeEdgeConnectivity == (int)ShareTopoGraphics.ShowGraphics)
                {
                    command.CheckState = CheckState.Unchecked;
                }
                else if (((IHostWindow)window).ShareTopoShowFreeEdgeConnectivity == (int)ShareTopoGraphics.Edges)
                {
                    command.CheckState = CheckState.Checked;
                }
                else
                {
                    command.CheckState = CheckState.Indeterminate;
                }
                // Enabled is set after the check state, whichever branch ran.
                command.Enabled = true;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }
    }
}
