using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using System;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
    {
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
        {
        /// <summary>
        /// <para>It waits to user clicks or hovers to apply or preview a command on presentations or surface subshapes.</para>
        /// </summary>
        public partial class DimensionToolLookForFirstReferenceState : AbstractMouseInteractionHandler, IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
            {
            #region ISelectionPostFilter Members

            /// <summary>
            /// Performs a validation on the hovered and picked target candidates to determine if it shall be considered or not by other modules
            /// <para>This method is executed to assure that the dimension presentation or virtual sharp being created by the current command is not clicked or hovered by the user</para>
            /// </summary>
            /// <param name="target">The target being hovered or clicked by the user in the render area</param>
            /// <param name="preselection">A boolean value representing a preselection or a picking operation, used to differentiate hovering from clicking</param>
            /// <returns>If the pointer target is valid for processing or not by other modules</returns>
            public bool IsValid(IEvaluation target, bool preselection)
                {
                // A null target (nothing under the cursor) is let through, so this filter only
                // ever rejects concrete items.
                if (target == null)
                    {
                    return true;
                    }

                // Visual feedback that no one is a dimensionable target
                IDimensionPresentation dimPresentation = target.GetParent<IDimensionPresentation>();
                IVirtualSharpPresentation vsPresentation = target.GetParent<IVirtualSharpPresentation>();
                // The dimension or virtual sharp that the running command is previewing must not
                // be picked as its own reference. Without this check, hovering over the preview
                // would feed it back into its own creation.
                if (dimPresentation != null || vsPresentation != null)
                {
                    ModifyDimensionCommand cmd = ((ISessionCore)Session.Current).CurrentCommand as ModifyDimensionCommand;
                    if (cmd != null && cmd.InnerCreationCommand != null)
                    {

                        CreateDimensionCommand createDimensionCommand = cmd.InnerCreationCommand;
                        if (dimPresentation != null && createDimensionCommand.CreatedPresentation == dimPresentation)
                        {
                            return false;
                        }

                        if (vsPresentation != null && createDimensionCommand.CreatedVirtualSharp == vsPresentation)
                        {
                            return false;
                        }
                    }
                }

                // With no tool (tool deactivated) every target is rejected. The checks below read
                // manager.Tool and may assume it is set.
                if (manager.Tool == null)
                {
                    return false;
                }

                // if selection mode: Bodies, the user can only select bodies, no features, in any of the Dimension SelectionModes (i.e. But when snapping to a linear body the snap will be to vertices or line segments)
                if (manager.Tool.SelectionMode == DimensionToolSelectionMode.Bodies && target is INominalBody )
                    {
                    return true;
                    }

                if (target is INominalHole)
                    {
                    return true;
                    }

                if (target is IDimensionLeaderPoint)
                    {
                    return true;
                    }

                if (target is IBlockInstance)
                    {
                    return false;
                    }

                if (target is INoteHandleBox)
                    {
                    return false;
                    }

                if (target is IVirtualSharpExtensionPointHandle)
                    {
                    return true;
                    }

                if (target.GetParentOrSelf<IDatumTarget>() != null)
                    {
                    return true;
                    }

                if (target is OblaLio.Drawing.ICrossSectionBodyIntersection)
                    {
                    return true;
                    }

                if (target is IGeneralNoteShoulderHandleBox)
                    {
                    return true;
                    }

                if (target is IDimensionCurveHandle)
                    {
                    return true;
                    }

                if (target is IDimensionExtensionLineHandle)
                    {
                    return true;
                    }

                if (target is ICarGridPresentationLineHandle)
                    {
                    return true;
                    }

                // Only the jog handle with Index -1 is accepted here. Other jog handles fall
                // through to the generic checks further down.
                if (target is IDimensionExtensionLineJogHandle jh && jh.Index == -1)     // Text offset handles do not make sense, do not reject any other handles
                    {
                    return true;
                    }

                if (target is IDimensionExtensionCurveHandle handle)
                    {
                    // An extension curve handle counts only when its grandparent is a dimension.
                    // If that dimension lies on a datum plane not coincident with the current
                    // annotation plane, the handle is rejected so all references come from one
                    // plane.
                    if (handle.Parent.Parent is IDimensionPresentation dimensionPresentation2)
                        {
                        if (dimensionPresentation2.Parent is IDatum plane && manager.AnnotationPlaneAndParentAvailable && !Plane.Coincident(plane.Plane, manager.TryGetAnnotationPlane()))
                            {
                            return false;
                            }

                        return true;
                        }

                    return false;
                    }

                if (target is INote noteTarget && DimensionTextHelper.IsDimensionTextNote(noteTarget))
                    {
                    return true;
                    }

                if (target is IDatumAxis)
                    {
                    return true;
                    }

                // Order matters. The explicit accepts above run before the active-datum, deleted
                // and generated-curve rejections below, so those handle types are accepted even if
                // they would fail the later checks.
                IDatum activeDatum = Window.ActiveDatum;

                if (target == activeDatum)
                    {
                    return false;
                    }

                if (target.IsDeleted)
                    {
                    return false;
                    }

                ISketchCurve sketchCurve = target.GetParentOrSelf<ISketchCurve>();

                // Generated sketch curves are never valid references, whichever type check they
                // might otherwise pass below.
                if (sketchCurve != null && sketchCurve.IsGeneratedCurve)
                    {
                    return false;
                    }

                if (target is IVirtualSharpExtensionHandle)
                    {
                    return true;
                    }

                if ((target as IVirtualSharpPresentation) != null)
                    {
                    return true;
                    }

                if ((target as IBoltCircle) != null || target is IBoltCircleMemberCenterLineHandle)
                    {
                    return true;
                    }

                // With an active datum the target must have geometry projectable onto the
                // annotation plane. Without one, anything except a drawing view is accepted.
                return activeDatum != null ? DerivedGeometryFactory.HasProjectibleGeometry(target, manager.TryGetAnnotationPlane(), true) : (!(target is OblaLio.Drawing.IDrawingView) && true);
                }

            #endregion
            }
        }
    }
