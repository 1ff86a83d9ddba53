/*
 * Tool that converts the selected bodies to sheet metal when enabled and then highlights the
 * problems its handler found. The handler is created on construction and reached through a typed
 * property. After selection rendering, the tool draws every body's sharp and non-squared-up edges
 * and its error and bumped bend faces in translucent red. It then draws the preselection and the
 * selection on top, with the device blend state set for that pass and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class SmtConvertTool : AbstractSmtBaseTool, ICustomRenderAfterSelection
    {
        public SmtConvertTool(IInteractionWindow window) : base(window)
        {
            base.Handler = new SmtConvertHandler(window);
        }

        protected SmtConvertHandler Handler
        {
            get
            {
                return (SmtConvertHandler)base.Handler;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                // Conversion is skipped while the undo manager is rolling, so no conversion
                // command is started during that time.
                if (value && !OblaLio.UndoManagerBase.Instance.IsRolling)
                {
                    if (ConvertSelectedObjects(CurrentContext.Selection))
                    {
                        Handler.Mode = SmtConvertHandler.ToolMode.AssignJunctions;
                    }
                }
            }
        }

        /// <summary>
        /// Only unfolded sheet metal is skipped, so folded sheet metal bodies are still collected.
        /// Parts and components contribute all their bodies, and bare bodies contribute themselves.
        /// An empty result returns false and leaves the mode unchanged.
        /// </summary>
        private bool ConvertSelectedObjects(ICollection<IEvaluation> selection)
        {
            Set<INominalBody> nominalBodies = new Set<INominalBody>();
            foreach (IEvaluation evaluation in selection)
            {
                if (!SheetMetalHelper.IsUnfoldedSheetMetal(evaluation))
                {
                    IPart part = evaluation as IPart;
                    if (part != null)
                    {
                        nominalBodies.AddRange(part.WalkAllBodies);
                    }
                    IComponent component = evaluation as IComponent;
                    if (component != null)
                    {
                        nominalBodies.AddRange(((IPart)component.SourceOccurrence).WalkAllBodies);
                    }
                    INominalBody nominalBody = evaluation as INominalBody;
                    if (nominalBody != null)
                    {
                        nominalBodies.Add(nominalBody);
                    }
                }
            }
            if (nominalBodies.Count == 0)
            {
                return false;
            }

            SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
            return Session.Current.ExecuteCommand(new ConvertBodiesToSheetMetalAndCreatePartCommand(base.Window, new CollectionConverter<INominalBody, IEvaluation>(nominalBodies), settings.Create2DCorners));
        }

        public void Select(IEnumerable<IEvaluation> evals)
        {
            Handler.Select(evals);
        }

        bool ICustomRenderAfterSelection.RenderAfterSelection(IGraphics graphics, double pixelSize, bool highLight)
        {
        // Without a graphics scene nothing is drawn, but true is still returned.
        GraphicsScene scene = GraphicsScene.GetScene(graphics);
        if (scene == null)
            return true;

        // Alpha 100 of 255 makes the red about 39 percent opaque, so the geometry under the marks
        // stays visible.
        System.Drawing.Color reddishColor = System.Drawing.Color.FromArgb(100, 255, 0, 0);
        // Set when the preselected object is one of the problem entities drawn below. It decides
        // the preselection's colour at the end.
        bool selected = false;

        var value = CurrentContext.Preselection;
        var selectionStyle = new SelectionStyle(SelectionType.FaceRubberBand, reddishColor);
        var errorStyle = new SelectionStyle(SelectionType.Face, reddishColor);
        var errorHighlightStyle = new SelectionStyle(SelectionType.FaceRubberBand, System.Drawing.Color.Cyan);
        foreach (var bodyInfo in Handler.BodyInfoMap.Values)
        {
            foreach (var r in bodyInfo.SharpEdges)
            {
                graphics.DrawEdge(r, selectionStyle);
                if (r == (IEvaluation)value)
                {
                    selected = true;
                }
            }

            foreach (var r in bodyInfo.NonSquaredUpEdges)
            {
                graphics.DrawEdge(r, selectionStyle);
                if (r == (IEvaluation)value)
                {
                    selected = true;
                }
            }

            // A pair's faces are drawn only when the pair has a second face, but a preselected key
            // face still counts as selected either way. Faces in the current highlight get the
            // cyan style instead of red.
            foreach (var r in bodyInfo.ErrorBendFacePairs)
            {
                if (r.Value != null)
                {
                    graphics.DrawFace(r.Key, CurrentContext.Highlight.Contains(r.Key) ? errorHighlightStyle : errorStyle, true, true);
                    graphics.DrawFace(r.Value, CurrentContext.Highlight.Contains(r.Value) ? errorHighlightStyle : errorStyle, true, true);
                }

                if (r.Key == (IEvaluation)value || r.Value == (IEvaluation)value)
                {
                    selected = true;
                }
            }

            foreach (var list in bodyInfo.BumpedBendFacePairs)
            {
                foreach (var f2 in list)
                {
                    graphics.DrawFace(f2, CurrentContext.Highlight.Contains(f2) ? errorHighlightStyle : errorStyle, true, true);
                    if (f2 == (IEvaluation)value)
                    {
                        selected = true;
                    }
                }
            }
        }

        {
                // using the burned in BlendStateDoBlendDontWrite might ruin the blending of the following drawings
                var blend = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

                // A preselected problem entity is drawn in red rather than with the normal
                // prehighlight.
                if (value != null)
                {
                    if (selected)
                    {
                        var selectionStyleToCurrentValue = new SelectionStyle(SelectionType.FaceRubberBand, reddishColor);
                        scene.DrawObject(value, selectionStyleToCurrentValue);
                    }
                    else
                    {
                        scene.DrawObject(value, SelectionStyle.Prehighlight);
                    }
                }

                // The preselected object is skipped here so it is not drawn over in the primary
                // style.
                foreach (var eval in CurrentContext.Selection)
                {
                    if (eval != value)
                    {
                        scene.DrawObject(eval, SelectionStyle.Primary);
                    }
                }

                // Restores the blend state saved above so later drawing is unaffected.
                DxWrapper.Gx.Device.SetBlendState(blend);
            }

            return true;
        }

        private bool IsAssigningJunctions(bool enabled)
        {
            return Handler.Mode == SmtConvertHandler.ToolMode.AssignJunctions;
        }
    }
}
