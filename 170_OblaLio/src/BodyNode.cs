/*
 * Shows a design body as a node in the structure tree and handles its context menu, icon and
 * drag-and-drop reordering. Analysis mesh aspects become child nodes only when the meshing
 * integration option is on. The menu is assembled in order from the body's kind, the active design
 * window's clipping and hidden-face state, and debug options, with index tracking the insertion
 * point. A drop near the top or bottom edge of a body node becomes move-or-copy commands that
 * place the selection before or after this body in its parent part, run as one combined command.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.UICommands;
using System;


namespace OblaLio
{
    internal class BodyNode : BaseBodyNode<IDesignBody>
    {
        #region Constructors

        public BodyNode(StructureTreeView treeView, IDesignBody obj) : base(treeView, obj)
        {
        }

        #endregion

        #region Overrides

        public override bool CanHaveChildren
        {
            // False whenever the option is off, even if the body has mesh aspects; otherwise true
            // once at least one aspect exists.
            get { return IncubatorOptions.MelmedexMeshingIntegration && Evaluation.GetChildren<IAnalysisMeshAspect>().Count > 0; }
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IDesignBody evaluation, IInteractionContext nativeContext)
        {
            // Captured before the base update, which can change State, so a switch from hidden to
            // shown can be detected below.
            CheckState prevCheckState = State;
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                var analysisChildren = Evaluation.GetChildren<IAnalysisMeshAspect>().Cast<IEvaluation>().ToList();
                // When the body has just become visible (it was No and is now anything else), the
                // children are rebuilt in full even if the caller asked for less.
                if (State != CheckState.No && prevCheckState == CheckState.No)
                {
                    updateChildren = UpdateChildren.Yes;
                }
                UpdateNodes(treeView, this, nativeContext, Nodes, analysisChildren, updateChildren == UpdateChildren.Yes);
            }

            return true;
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            IDesignBody evaluation = Evaluation;

            INominalBody icepakNominalBody = Evaluation as INominalBody;
            IIcepakBodyAspect icepakBodyAspect;
            // The convert entry needs all four checks to pass: a nominal body, recognised as an
            // Icepak body, with its aspect found, and passing node validation. The aspect from the
            // third check feeds the fourth.
            if (icepakNominalBody != null && IcepakBodyHelper.IsIcepakBody(icepakNominalBody) && IcepakBodyHelper.TryGetIcepakBodyAspect(icepakNominalBody, out icepakBodyAspect) && FindFixHelper.IcepakNodeValidation(icepakNominalBody, icepakBodyAspect))
            {
                e.InsertMenuItem(index++, "CaeConvertToNonIcepakBody");
            }

            if (NominalVolumeBodyHelper.IsVolumeBody(evaluation))
            {
                e.InsertMenuItem(index++, "CaeRegenerateVolumeBody");
                e.InsertMenuItem(index++, "CaeRegenerateVolumeBodyInContext");
            }

            if (NominalMidsurfaceBodyHelper.IsMidsurfaceBody(evaluation))
            {
                e.InsertMenuItem(index++, "CaeRegenerateMidsurface");
            }

            if (EnclosureBodyHelper.IsEnclosureBody(evaluation))
            {
                e.InsertMenuItem(index++, "CaeRegenerateEnclosureBody");
            }

            if (WorkpieceBodyHelper.IsWorkpieceBody(evaluation))
            {
                e.InsertMenuItem(index++, "MfgRegenerateWorkpieceBody");
            }

            // Open-form bodies get the section entry only when the super sketcher licence is off.
            if (evaluation.Type == DesignBodyType.OpenForm && !License.Instance.IsSuperSketcherEnabled)
            {
                e.InsertMenuItem(index++, "ShowSection");
            }

            e.InsertMenuItem(index++, "PlaceInComponent");
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
            {
                e.InsertMenuItem(index++, "CreateSeparateComponents");
            }

            // The clipping and hidden-face entries need an active design window; with another
            // window kind or none, they are left out.
            var window = InteractionWindow.ActiveWindow as DesignWindow;
            if (window != null)
            {
                // The clipping entry appears when this view already excludes the body from
                // clipping or when the window has any clip datums.
                if (window.ActiveView.IsAnyExcludeFromClip(evaluation) || window.ClipDatums.Count > 0)
                {
                    e.InsertMenuItem(index, "ExcludeFromPlanarClipping");
                    index++;
                }
                if (GraphicsSceneContext.HasHiddenFaces(evaluation, window))
                {
                    e.InsertMenuSeparator(index++);
                    e.InsertSubMenu(index++, UICommandHelper.MakeSubMenu("FaceSubMenu", "InverseFaceVisibility", "ShowAllFaces"));
                }
            }

            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.InsertMenuItem(index++, "Lock");
            e.InsertMenuItem(index++, "CheckGeometry");

            if (Session.ShowDebugOptions)
            {
                e.InsertMenuSeparator(index++);
                e.InsertMenuItem(index++, "DebugCheckBody30");
                e.InsertMenuItem(index++, "DebugCheckBody70");
                e.InsertMenuItem(index++, "DebugShowLaminar");
                e.InsertMenuItem(index++, "DebugScaleToSize");
            }

            // The menu is cancelled only if index, advanced once per inserted item, ends at zero.
            e.Cancel = index == 0;
        }


        /// <summary>
        /// Returns -1 with no overlay for a null or deleted body. Otherwise the base icon depends
        /// on whether the body is lightweight, whether it is solid or a quilt (any non-solid type),
        /// and, for non-lightweight bodies only, whether the active window hides some of its faces.
        /// The check state then picks dimmed for No, dimmed by layer for NoByLayer or
        /// NoAndNoByLayer, or normal. For example, a non-lightweight solid with hidden faces in
        /// state NoByLayer gets BodyWithHiddenFacesDimmedByLayer.
        /// </summary>
        public override int GetImage(out int overlayImage)
        {
            int image = -1;
           
            overlayImage = -1;
            IDesignBody body = Evaluation;
            if (body != null && !((IDeleteStateProvider)body).IsDeleted)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                // Lightweight bodies skip the hidden-face query, and only solid versus other types
                // is distinguished.
                if (((INominalBody)(object)body).IsLightweight)
                {
                    if (body.Type == DesignBodyType.Solid)
                    {
                        if (State == CheckState.No)
                        {
                            image = StructureViewImages.BodyLightweightDimmed;
                        }
                        else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        {
                            image = StructureViewImages.BodyLightweightDimmedByLayer;
                        }
                        else
                        {
                            image = StructureViewImages.BodyLightweight;
                        }
                    }
                    else
                    {
                        if (State == CheckState.No)
                        {
                            image = StructureViewImages.QuiltLightweightDimmed;
                        }
                        else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        {
                            image = StructureViewImages.QuiltLightweightDimmedByLayer;
                        }
                        else
                        {
                            image = StructureViewImages.QuiltLightweight;
                        }
                    }
                }
                else if (body.Type == DesignBodyType.Solid)
                {
                    if (GraphicsSceneContext.HasHiddenFaces(body, (IHostWindow)window))
                    {
                        if (State == CheckState.No)
                        {
                            image = StructureViewImages.BodyWithHiddenFacesDimmed;
                        }
                        else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        {
                            image = StructureViewImages.BodyWithHiddenFacesDimmedByLayer;
                        }
                        else
                        {
                            image = StructureViewImages.BodyWithHiddenFaces;
                        }
                    }
                    else
                    {
                        if (State == CheckState.No)
                        {
                            image = StructureViewImages.BodyDimmed;
                        }
                        else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        {
                            image = StructureViewImages.BodyDimmedByLayer;
                        }
                        else
                        {
                            image = StructureViewImages.Body;
                        }
                    }
                }
                else
                {
                    if (GraphicsSceneContext.HasHiddenFaces(body, (IHostWindow)window))
                    {
                        if (State == CheckState.No)
                        {
                            image = StructureViewImages.QuiltWithHiddenFacesDimmed;
                        }
                        else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        {
                            image = StructureViewImages.QuiltWithHiddenFacesDimmedByLayer;
                        }
                        else
                        {
                            image = StructureViewImages.QuiltWithHiddenFaces;
                        }
                    }
                    else
                    {
                        if (State == CheckState.No)
                        {
                            image = StructureViewImages.QuiltDimmed;
                        }
                        else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        {
                            image =
                                StructureViewImages.QuiltDimmedByLayer;
                        }
                        else
                        {
                            image = StructureViewImages.Quilt;
                        }
                    }

                }

                // Overlays are applied in order, and each later one replaces an earlier one. The
                // clip overlay applies when the window has cut planes and the body does not skip
                // clipping. The lock overlay follows, and AddSuppressOverlay may then change the
                // result.
                if (window != null && !((IHostWindow)window).IsCutPlanesListEmpty(false) && !AppearanceHelper.GetSkipClip(body))
                {
                    // Only state No gets the dimmed clip overlay; the by-layer states use the
                    // normal one.
                    overlayImage = State == CheckState.No
                                       ? StructureViewImages.ClippedDimmedOverlay
                                       : StructureViewImages.ClippedOverlay;
                }
                if (NominalHelper.IsLocked(body))
                {
                    overlayImage = StructureViewImages.LockOverlay;
                }

                AddSuppressOverlay(ref overlayImage);

                // For an Icepak body whose helper supplies an image, that image replaces the base
                // icon chosen above, while the overlay is kept.
                INominalBody icepakNominalBody = body as INominalBody;
                int imageIndex;
                if (icepakNominalBody != null &&
                    IcepakBodyHelper.IsIcepakBody(icepakNominalBody) &&
                    BodyNodeHelper.TryGetImageForIcepakBody(icepakNominalBody, out imageIndex))
                {
                    image = imageIndex;
                }
            }
            return image;
        }
        /// <summary>
        /// Accepts a drop only near this node's top or bottom edge, and only when a design body is
        /// dragged. It refuses dropping a node on itself, a missing point, and dropping a selected
        /// node onto another selected node. The middle band from Top+3 to Bottom-3 is refused: with
        /// Top 100 and Bottom 120, Y 103 to 117 is rejected, Y 101 means before and Y 119 means
        /// after.
        /// </summary>
        public override bool AllowDrop(TreeNode draggedNode, System.Drawing.Point? targetPoint)
        {
            if (ReferenceEquals(draggedNode, this)) return false;
            if (!targetPoint.HasValue) return false;

            bool isSelected = TreeView.SelectedNodes.Contains(draggedNode);
            if (isSelected && TreeView.SelectedNodes.Contains(this)) return false;

            // Only design bodies may be dropped onto a body node; components and other evaluations
            // are refused.
            if (!(((EvaluationNodeBase)draggedNode).Evaluation is IDesignBody)) return false;

            Point pt = targetPoint.Value;
            if (pt.Y >= Bounds.Top + 3 && pt.Y <= Bounds.Bottom - 3) return false;

            Point center = new Point(0, (Bounds.Top + Bounds.Bottom) / 2);
            if (pt.Y < center.Y)
            {
                // A drop above is refused when the dragged node is already directly above this
                // one, or when a selection is dragged and the node above is part of it.
                if (ReferenceEquals(PrevNode, draggedNode)) return false;
                if (PrevNode != null && isSelected && TreeView.SelectedNodes.Contains(PrevNode)) return false;
            }

            if (pt.Y > center.Y)
            {
                // The same check for a drop below, against the next node.
                if (ReferenceEquals(NextNode, draggedNode)) return false;
                if (NextNode != null && isSelected && TreeView.SelectedNodes.Contains(NextNode)) return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses before or after by which side of the node's vertical centre the point lies on; a
        /// point exactly at the centre yields no command and returns false. Every drag-drop
        /// evaluation of each selected evaluation node becomes a move-or-copy command targeting
        /// this body's parent part, copying while Control is held. The commands run together as one
        /// command named after the first.
        /// </summary>
        public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
        {
            // This is null when the body's parent is not a part, and it is passed on unchanged.
            IPart parentPart = Evaluation.Parent as IPart;

            Point pt = targetPoint.Value;
            Point center = new Point(0, (Bounds.Top + Bounds.Bottom) / 2);

            DragDropCode code = DragDropCode.Nothing;
            if (pt.Y < center.Y)
                code = DragDropCode.BeforeEvaluation;
            if (pt.Y > center.Y)
                code = DragDropCode.AfterEvaluation;

            if (code != DragDropCode.Nothing)
            {
                var commands = new List<ICommand>();
                // Selected nodes that are not evaluation nodes are skipped by the filter.
                foreach (EvaluationNodeBase node in Walk.Filter<EvaluationNodeBase>(selectedNodes))
                {
                    foreach (IEvaluation eval in node.GetEvaluationsForDragDrop())
                    {
                        commands.Add(new MoveOrCopyObjectCommand((IStructureView)TreeView.StructureView,
                                                                 eval,
                                                                 parentPart,
                                                                 Evaluation,
                                                                 code,
                                                                 ModifierKeyHelper.IsPressed(Keys.Control)));
                    }
                }
                if (commands.Count > 0)
                {
                    Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands,
                                                                                               commands[0].Name));
                    return true;
                }
            }
            return false;

        }

        #endregion
    }
}
