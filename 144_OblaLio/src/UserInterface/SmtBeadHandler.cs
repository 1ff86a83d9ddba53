/*
 * Runs an interactive tool that puts beads on sheet metal. Smooth model edges and sketch curves
 * lying on sheet faces are grouped by face, previewed as purple outlines offset by the bead
 * radius, and passed to CreateSheetMetalBeadCommand when the Complete tool guide command runs.
 * UpdateExtents rebuilds the preview list whenever the selection, an option, the session roll or
 * the handler state changes, and Render draws that list. The IsEnabled setter and
 * InitializeToolOptions subscribe handlers on enable and remove them on disable. The radius and
 * round radius carry over between activations through static fields.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using OblaLio.Collections;
    using OblaLio.Commands.SheetMetal;
    using OblaLio.Core;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.SessionCore;
    using OblaLio.Sketch;
    using OblaLio.UICommands;
    using ICommand = OblaLio.Commands.ICommand;
    /// <summary>  
    /// A tool which lets users add beads on sheet metal.  
    /// </summary>  
    internal class SmtBeadHandler : AbstractSmtBaseHandler
    {
        /// <summary>
        /// Preview outlines built by UpdateExtents and drawn by Render; the list is cleared and
        /// refilled on every update, so it only ever holds the current selection's outlines.
        /// </summary>
        private readonly List<ITrimmedCurve> extentLines = new List<ITrimmedCurve>();

        /// <summary>
        /// Created when the options are enabled and disposed when they are disabled; UpdateExtents
        /// and the Complete command read the radius from it, so it must exist while the tool is
        /// active.
        /// </summary>
        private BeadOptionsGroup optionsGroup;
        public const double DefaultRadius = 0.002;/* 2mm */
        public const double DefaultRoundRadius = 0.001;/* 1mm */
        /// <summary>
        /// Static, so every instance of the handler shares these values; they hold the last radius
        /// and round radius the user entered, starting at 2 mm and 1 mm.
        /// </summary>
        static double persistentRadius = DefaultRadius;
        static double persistentRoundRadius = DefaultRoundRadius;

        /// <summary>
        /// Enabling builds the options group, seeds it from the persisted values with a floor of
        /// zero, then subscribes; disabling first saves the current values, then unsubscribes and
        /// disposes the group, in that order, because the group is read before it is disposed.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsGroup = new BeadOptionsGroup(optionsPanel, this);
                this.optionsGroup.RadiusInput.SetValue(persistentRadius);
                this.optionsGroup.RadiusInput.MinimumValue = 0.0; // Minimum radius
                this.optionsGroup.RoundRadiusInput.SetValue(persistentRoundRadius);
                this.optionsGroup.RoundRadiusInput.MinimumValue = 0.0; // Minimum round radius
            }
            else
            {
                // Saving here lets the next activation of the tool open with the values the user
                // last entered.
                persistentRadius = this.optionsGroup.RadiusInput.Value;
                persistentRoundRadius = this.optionsGroup.RoundRadiusInput.Value;
            }

            if (enable)
            {
                this.optionsGroup.ValueChanged += this.optionsGroup_ValueChanged;
            }
            else
            {
                this.optionsGroup.ValueChanged -= this.optionsGroup_ValueChanged;
            }

            if (!enable)
            {
                this.optionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Any change to the radius or round radius rebuilds the preview outlines and then asks the
        /// window to redraw highlighters and preview so the new outlines appear at once.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateExtents();
            this.Window.UpdateScenes(UpdateSceneType.HighlightersAndPreview, false, false);
        }
        public SmtBeadHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early on an unchanged value keeps the event handlers from being added
                // twice or removed when they were never added.
                if (value == this.IsEnabled)
                {
                    return;
                }
                // The base state is set first, then the tool guide command handlers and the
                // session and selection subscriptions follow the new value.
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
                if (value)
                {
                    Session.Current.Rolled += this.Session_Rolled;
                }
                else
                {
                    Session.Current.Rolled -= this.Session_Rolled;
                }
                if (value)
                {
                    this.Window.SelectionChanged += this.Window_SelectionChanged;
                }
                else
                {
                    this.Window.SelectionChanged -= this.Window_SelectionChanged;
                }
            }
        }

        public override string Hint
        {
            get
            {
                // The hint asks the user to finish once anything is selected and to pick curves
                // while nothing is.
                if (this.Window.Selected.Count != 0)
                {
                    return global::OblaLio.Properties.HintResources.SmtBeadComplete;
                }
                else
                {
                    return global::OblaLio.Properties.HintResources.SmtBeadSelectCurves;
                }

            }
        }

        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            UpdateExtents();
        }

        private void Session_Rolled(object sender, EventArgs e)
        {
            this.UpdateExtents();
        }
        public override void StartClick(ILine cursorRay)
        {
            // A click only updates the selection; SelectionChanged then triggers UpdateExtents.
            this.Window.HandleSelection();
        }
        protected override void ResetState()
        {
            // After the base reset the preview is rebuilt, so no outlines from the previous state
            // remain.
            base.ResetState();
            this.UpdateExtents();
        }
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // The base drawing runs first and the preview outlines are drawn over it; the method
            // always returns true.
            base.Render(graphics, pixelSize, highLight);

            foreach (ITrimmedCurve item in this.extentLines)
            {
                graphics.DrawPolyline(item.GetPolyline(GraphicsSceneContext.TessellationQuality), true, Color.Purple, 1f);
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the preview from the current selection. Sketch curves are added to a face map
        /// first, then the imprinted edges picked by CreateSheetMetalBeadCommand. Each curve chain
        /// on a planar face is offset by the radius, and each open chain gets an arc cap at its
        /// ends.
        /// </summary>
        private void UpdateExtents()
        {
            // Clear cached curves
            this.extentLines.Clear();

            // Get all sketch curves which are on sheet metal faces. We'll offset these to form the
            // extent lines for each face
            MultiValueDictionary<INominalFace, ITrimmedCurve> faceSketchCurveMapping = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
            // Sketch curves with no sheet face under them are dropped here and never appear in the
            // preview.
            foreach (ISketchCurve sketchCurve in this.CurrentContext.FilterSelection<ISketchCurve>())
            {
                INominalFace face = this.GetFaceFromSketchCurve(sketchCurve);
                if (face != null)
                {
                    faceSketchCurveMapping.Add(face, sketchCurve.TrimmedCurve);
                }
            }

            // An edge belongs to two or more faces. It goes to the first face that already holds a
            // sketch curve, so that it joins the same chains; if none does, it goes to the edge's
            // first face.
            foreach(var edge in CreateSheetMetalBeadCommand.GetImprintedEdgesForCreatingPatialBead(this.CurrentContext.FilterSelection<INominalEdge>()))
            {
                var face = edge.Faces.GetFirstMember();
                foreach (INominalFace item in edge.Faces)
                {
                    if (faceSketchCurveMapping.ContainsKey(item))
                    {
                        face = item;
                        break;
                    }
                }
                faceSketchCurveMapping.Add(face, edge.ModelerEdge);

            }

            // Generate extents for each sketch curve using parameters from the tool

            foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> item in faceSketchCurveMapping)
            {
                // Offsetting needs a plane for direction, so faces that are not planar get no
                // preview.
                IPlane planeSurface = item.Key.ModelerFace.GetSurface<IPlane>();
                if (planeSurface == null)
                {
                    continue;
                }
                double radius = this.optionsGroup.RadiusInput.Value;
                double offset = radius;
                // Since offset equals radius, the centre is (0, 0, 0). The circle of radius r
                // centred at the origin meets the line through the origin along X at distance r.
                // For a 2 mm radius, actualRadialOffset is 2 mm. If no intersection is found
                // within twice the length accuracy, the face is skipped.
                Circle radiusCircle = new Circle(new Point3D(0.0, -(radius - offset), 0.0), Direction.DirX, Direction.DirY, radius);
                ILine yAxis = new Line(Point3D.Origin, Direction.DirX);
                Point3D intsecPoint;
                if (!radiusCircle.TryIntersectLine(new Interval(0, Math.PI * 2), yAxis, 2 * Accuracy.LengthAccuracy, out intsecPoint))
                {
                    continue;
                }
                double actualRadialOffset = (intsecPoint - Point3D.Origin).Magnitude;
                // Curves on the same face are joined into chains so that connected curves are
                // offset as one path instead of piece by piece.
                foreach (CurveChain chain in OffsetHelper.GetChainsForOffset(new List<ITrimmedCurve>(item.Value)/*chains*/))
                {
                    // The offset curves are kept as preview outlines, measured in the face's
                    // plane.
                    ICollection<ITrimmedCurve> offsetPolyline = OffsetHelper.OffsetChains(actualRadialOffset, Point3D.Origin, true, OffsetCurveGapType.Extend, chain.Collection(), planeSurface);
                    this.extentLines.AddRange(offsetPolyline);

                    // A closed chain has no ends, so only open chains get end caps.
                    if (!chain.IsClosed)
                    {
                        foreach (Point3D pnt in Walk.Over(chain.StartPoint, chain.EndPoint))
                        {
                            CurveChain.CurveChainEvaluation evaluation = chain.ProjectPoint(pnt);
                            ILine lineAtPoint = new Line(pnt, evaluation.Tangent);
                            Direction perpVect = Vector.Cross(evaluation.Tangent, planeSurface.DirZ).Direction;
                            // The tangent points along the chain, so at the start point the sign
                            // flips to -1 and the cap bulges outward past the start rather than
                            // back over the chain.
                            int sign = 1;
                            if (pnt == chain.StartPoint)
                            {
                                // This is the start of the chain
                                sign = -1;
                            }
                            // pt1 is the tip of the cap, one offset length along the tangent (or
                            // against it at the start). perpPoint1 and perpPoint2 sit one offset
                            // length to each side, at right angles to the tangent within the
                            // plane. For a 2 mm offset the arc spans 4 mm across and reaches 2 mm
                            // past the end.
                            Point3D pt1 = pnt + lineAtPoint.Direction * sign * actualRadialOffset;
                            Point3D perpPoint1 = pnt + perpVect * actualRadialOffset;
                            Point3D perpPoint2 = pnt - perpVect * actualRadialOffset;
                            // Cap arcs that CreateThreePointArc could not build come back null and
                            // are left out.
                            ITrimmedCurve endCurve = ArcFactory.CreateThreePointArc(perpPoint1, perpPoint2, pt1);
                            if (endCurve != null)
                            {
                                this.extentLines.Add(endCurve);
                            }
                        }
                    }
                }
            }

        }
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Edges are accepted only when smooth, sketch curves only when a sheet face lies under
            // them, and every other target is rejected.
            INominalEdge nominalEdge = target as INominalEdge;
            if (nominalEdge != null)
            {
                return nominalEdge.ModelerEdge.IsSmooth;
            }
            ISketchCurve crv = target as ISketchCurve;
            if (crv != null)
            {
                return GetFaceFromSketchCurve(crv) != null;
            }

            return false;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtCreateBeadSelectPath"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtCreateBeadComplete"));
        }
        private void SetCommandHandlers(bool add)
        {
            // The same add flag installs or removes the Execute and Update handlers for both tool
            // guide buttons, so the calls from the IsEnabled setter stay paired.
            UICommandHelper.SetCommandHandlers("ToolGuideSmtCreateBeadSelectPath", this.ToolGuideSmtCreateBeadSelectPath_Execute, this.ToolGuideSmtCreateBeadSelectPath_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtCreateBeadComplete", this.ToolGuideSmtCreateBeadComplete_Execute, this.ToolGuideSmtCreateBeadComplete_Update, add);
        }

        // After handler for the ToolGuideSmtCreateBeadSelectPath command

        private void ToolGuideSmtCreateBeadSelectPath_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
        }

        // Update handler for the ToolGuideSmtCreateBeadSelectPath command

        private void ToolGuideSmtCreateBeadSelectPath_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            // While the tool is active, the Select Path button is always enabled and shown
            // checked.
            UICommand uiCmd = (UICommand)sender;
            uiCmd.Enabled = true;
            uiCmd.Checked = true;
        }

        // After handler for the ToolGuideSmtCreateBeadComplete command

        private void ToolGuideSmtCreateBeadComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            // Get each sketch curve & its face selection
            MultiValueDictionary<INominalFace, BeadCurve> faceBeadCurveMapping = new MultiValueDictionary<INominalFace, BeadCurve>();
            // Each selected edge becomes a bead path on both sides, built from the master design
            // edge's modeler edge rather than from the occurrence.
            foreach (INominalEdge beadEdge in this.CurrentContext.FilterSelection<INominalEdge>())
            {

                BeadCurve beadCurve = new BeadCurve();
                beadCurve.Direction = BeadDirection.Both;
                beadCurve.Path = ((IDesignEdge)beadEdge.GetMaster()).ModelerEdge;

                // Only faces added by earlier edges count here, because sketch curves go into the
                // map after this loop; without a match the edge's first face is used.
                INominalFace attachedFace = beadEdge.Faces.GetFirstMember();
                foreach (INominalFace item in beadEdge.Faces)
                {
                    if (faceBeadCurveMapping.ContainsKey(item))
                    {
                        attachedFace = item;
                        break;
                    }
                }

                faceBeadCurveMapping.Add(attachedFace, beadCurve);
            }

            // Sketch curves use the same face lookup as the preview, so a curve with no sheet face
            // under it is left out of the command as well.
            foreach (ISketchCurve sketchCurve in this.CurrentContext.FilterSelection<ISketchCurve>())
            {
                INominalFace face = this.GetFaceFromSketchCurve(sketchCurve);
                if (face != null)
                {
                    BeadCurve beadCurve = new BeadCurve();
                    beadCurve.Direction = BeadDirection.Both;
                    beadCurve.Path = sketchCurve.TrimmedCurve;
                    faceBeadCurveMapping.Add(face, beadCurve);
                }
            }

            // Height and width both take the radius input, so the trapezoidal bead is as wide as
            // it is high; the round radius comes from its own input.
            double height = this.optionsGroup.RadiusInput.Value;
            double width = height;
            double roundRadius = this.optionsGroup.RoundRadiusInput.Value;

            ICommand command = new CreateSheetMetalBeadCommand(this.Window, faceBeadCurveMapping, BeadStyle.TrapezoidalLace, height, width, roundRadius);
            // The selection is cleared and the preview rebuilt only when the command succeeds; on
            // failure the selection stays as it was, so the user can adjust it and try again.
            if (Session.Current.ExecuteCommand(command))
            {
                this.CurrentContext.ClearSelection();
                UpdateExtents();
            }
        }

        // Update handler for the ToolGuideSmtCreateBeadComplete command

        private void ToolGuideSmtCreateBeadComplete_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            UICommand uiCmd = (UICommand)sender;
            // The Complete button is enabled only while at least one edge or one sketch curve is
            // selected.
            uiCmd.Enabled = this.CurrentContext.FilterSelection<INominalEdge>().Count > 0 || this.CurrentContext.FilterSelection<ISketchCurve>().Count > 0;
        }


        private INominalFace GetFaceFromSketchCurve(ISketchCurve sketchCurve)
        {
            // The sheet face is looked up from the master curve in its parent part, taking the
            // window's visual overrides into account. The result is then mapped back to the
            // occurrence matching the selected curve, so that the face lives in the same context
            // as the selection.
            ISketchCurve sketchCurveMaster = sketchCurve.GetMaster();

            INominalFace face = BendUpSheetMetalCommand.FindSheetFaceUnderCurve(sketchCurveMaster.GetParent<IPart>(), sketchCurveMaster, this.Window.VisualOverrides);
            return sketchCurve.GetEquivalentOccurrence(face);
        }
        private sealed class BeadOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption radiusInput;


            private readonly INumericInputOption roundRadiusInput;

            public BeadOptionsGroup(IDynamicToolOptionsPanel panel, SmtBeadHandler handler)
                : base(panel)
            {
                // The last argument sets the input's position, radius first and round radius
                // second; both are length values labelled from resources.
                this.radiusInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => global::OblaLio.Properties.Resources.SmtBeadRadiusLabel, handler, 0);
                this.roundRadiusInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => global::OblaLio.Properties.Resources.SmtBeadRoundRadiusLabel, handler, 1);
            }



            protected override string HeaderText
            {
                get
                {
                    return global::OblaLio.Properties.Resources.GeneralOptionsGroup;
                }
            }

            public INumericInputOption RadiusInput
            {
                get
                {
                    return this.radiusInput;
                }
            }

            public INumericInputOption RoundRadiusInput
            {
                get
                {
                    return this.roundRadiusInput;
                }
            }
        }
    }


}
