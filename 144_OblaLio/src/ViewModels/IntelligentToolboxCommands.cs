/*
 * Lists the command names offered by the intelligent toolbox and groups them into selectors, each
 * pairing a rule over AppState with the commands it contributes. Commands is a flat list of names.
 * The selector arrays and ShortcutsByCategory define which subsets apply, using rules built from
 * the IsMeshing, IsSketching and IsFaceting extension methods at the end. Rules are lambdas
 * evaluated against an AppState the caller supplies, so each check reads the window and command
 * state at the moment it runs.
 */
using System.Linq;
using RalvoLio.ViewModels;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels
{
    public static class IntelligentToolboxCommands
    {
        /// <summary>
        /// Every command name used by the selectors below appears here, and some appear only here,
        /// for example Ami.MeshingMode and the AdditiveMfg check, fix and export tools.
        /// </summary>
        public static readonly string[] Commands = new[]
        {
            "Select",
            "PullTool",
            "Transform",
            "Loft",
            "Fill",
            "IntersectTool",
            "SetModeSketch",
            "SetModeSection",
            "SetMode3D",
            "HideSection",
            "SelectNewSketchPlane",
            "MoveSketchPlane",
            "ViewOntoSection",
            "Line",
            "TangentLine",
            "ConstructionLine",
            "Rect",
            "ThreePointRectangle",
            "Ellipse",
            "Circle",
            "ThreePointCircle",
            "Polygon",
            "TangentArc",
            "ThreePointArc",
            "SweepArc",
            "Spline",
            "Point",
            "CurveOnSolid",
            "CaeSlice",
            "Ami.MeshingMode",
            "Ami.UpdateMeshTool",
            "Ami.MeshBodiesTool",
            "Ami.DeleteMeshTool",
            "AdditiveMfgCheckMeshTool",
            "AdditiveMfgAutoFixTool",
            "AdditiveMfgIntersectionsTool",
            "AdditiveMfgFixNonManifold",
            "AdditiveMfgHolesTool",
            "AdditiveMfgFixSharpsTool",
            "MeshDetachPiecesTool",
            "MeshSplitAllTool",
            "MeshJoinTool",
            "AdditiveMfgMergeTool",
            "AdditiveMfgSubtractTool",
            "AdditiveMfgIntersectTool",
            "AdditiveMfgSplitTool",
            "AdditiveMfgShellTool",
            "AdditiveMfgScaleTool",
            "AdditiveMfgThickenTool",
            "AdditiveMfgSmoothTool",
            "AdditiveMfgReduceTool",
            "AdditiveMfgRegularizeTool",
            "AdditiveMfgThicknessTool",
            "AdditiveMfgOverhangsTool",
            "AdditiveMfgMeshClearanceTool",
            "AdditiveMfgConvertTool",
            "AdditiveMfgShrinkwrapTool",
            "AdditiveMfgExportTool"
        };

        public static readonly ShortcutSelector[] ImmediateAccessCommands =
        {
            new ShortcutSelector
            {
                // Offers Ami.UpdateMeshTool only while the Ami.MeshingMode UI command is checked.
                Rule = state => IsMeshing(state),
                Commands = new[]
                {
                    "Ami.UpdateMeshTool"
                }
            }
        };

        /// <summary>
        /// Each selector's rule is checked on its own, so several can match at once. In
        /// FacetPreview mode with meshes present, the mode switches and the facet tools both apply,
        /// alongside the always-on core tools. The CaeSlice rule needs at least one INominalBody in
        /// the selection, so an empty selection, including the case with no root context, fails it.
        /// </summary>
        public static readonly ShortcutSelector[] ToolboxCommands =
        {
            new ShortcutSelector
            {
                // An always-true rule: these six core tools are offered in every state.
                Rule = state => true,
                Commands = new[]
                {
                    "Select",
                    "PullTool",
                    "Transform",
                    "Loft",
                    "Fill",
                    "IntersectTool"
                }
            },
            new ShortcutSelector
            {
                Rule = state => state.SectionMode == SectionMode.FacetPreview,
                Commands = new[]
                {
                    "SetModeSketch",
                    "SetModeSection"
                }
            },
            new ShortcutSelector
            {
                Rule = state => IsMeshing(state),
                Commands = new[]
                {
                    "Ami.MeshBodiesTool",
                    "Ami.DeleteMeshTool"
                }
            },
            new ShortcutSelector
            {
                Rule = state => IsSketching(state),
                Commands = new[]
                {
                    "Line",
                    "TangentLine",
                    "ConstructionLine",
                    "Rect",
                    "ThreePointRectangle",
                    "Ellipse",
                    "Circle",
                    "ThreePointCircle",
                    "Polygon",
                    "TangentArc",
                    "ThreePointArc",
                    "SweepArc",
                    "Spline",
                    "Point",
                    "CurveOnSolid"
                }
            },
            new ShortcutSelector
            {
                Rule = state => state.Selection.Any(x => x is INominalBody),
                Commands = new[]
                {
                    "CaeSlice"
                }
            },
            new ShortcutSelector
            {
                Rule = state => IsFaceting(state),
                Commands = new[]
                {
                    "AdditiveMfgConvertTool",
                    "AdditiveMfgShrinkwrapTool",
                    "AdditiveMfgMergeTool",
                    "AdditiveMfgSubtractTool",
                    "AdditiveMfgIntersectTool",
                    "AdditiveMfgSplitTool",
                    "AdditiveMfgShellTool",
                    "AdditiveMfgScaleTool",
                    "AdditiveMfgThickenTool",
                    "AdditiveMfgSmoothTool",
                    "AdditiveMfgReduceTool",
                    "AdditiveMfgRegularizeTool",
                    "AdditiveMfgThicknessTool",
                    "AdditiveMfgOverhangsTool"
                }
            }
        };

        /// <summary>
        /// The same six core tools as the first ToolboxCommands selector, offered unconditionally.
        /// </summary>
        public static readonly ShortcutSelector[] PrimaryCommands =
        {
            new ShortcutSelector
            {
                Rule = state => true,
                Commands = new[]
                {
                    "Select",
                    "PullTool",
                    "Transform",
                    "Loft",
                    "Fill",
                    "IntersectTool"
                }
            }
        };

        /// <summary>
        /// Both selectors always match, so all five commands are offered whatever the mode.
        /// </summary>
        public static readonly ShortcutSelector[] ModeCommands =
        {
            new ShortcutSelector
            {
                Rule = state => true,
                Commands = new[]
                {
                    "SetModeSketch",
                    "SetModeSection",
                    "SetMode3D"
                }
            },
            new ShortcutSelector
            {
                Rule = state => true,
                Commands = new[]
                {
                    "AdditiveMfgConvertTool",
                    "Ami.UpdateMeshTool"
                }
            }
        };

        /// <summary>
        /// Groups selectors under titles. The Sketch, Facet and Mesh rules test the same conditions
        /// as the matching ToolboxCommands selectors, with Sketch and Mesh calling the extension
        /// methods in member form.
        /// </summary>
        public static readonly ShortcutCategory[] ShortcutsByCategory =
        {
            new ShortcutCategory
            {
                Title = "Sketch",
                Shortcuts = new[]
                {
                    new ShortcutSelector
                    {
                        Rule = state => state.IsSketching(),
                        Commands = new[]
                        {
                            "Line",
                            "TangentLine",
                            "ConstructionLine",
                            "Rect",
                            "ThreePointRectangle",
                            "Ellipse",
                            "Circle",
                            "ThreePointCircle",
                            "Polygon",
                            "TangentArc",
                            "ThreePointArc",
                            "SweepArc",
                            "Spline",
                            "Point",
                            "CurveOnSolid"
                        }
                    }
                }
            },
            new ShortcutCategory
            {
                Title = "Facet",
                Shortcuts = new[]
                {
                    new ShortcutSelector
                    {
                        Rule = state => IsFaceting(state),
                        Commands = new[]
                        {
                            "AdditiveMfgConvertTool",
                            "AdditiveMfgShrinkwrapTool",
                            "AdditiveMfgMergeTool",
                            "AdditiveMfgSubtractTool",
                            "AdditiveMfgIntersectTool",
                            "AdditiveMfgSplitTool",
                            "AdditiveMfgShellTool",
                            "AdditiveMfgScaleTool",
                            "AdditiveMfgThickenTool",
                            "AdditiveMfgSmoothTool",
                            "AdditiveMfgReduceTool",
                            "AdditiveMfgRegularizeTool",
                            "AdditiveMfgThicknessTool",
                            "AdditiveMfgOverhangsTool"
                        }
                    }
                }
            },
            new ShortcutCategory
            {
                Title = "Mesh",
                Shortcuts = new[]
                {
                    new ShortcutSelector
                    {
                        Rule = state => state.IsMeshing(),
                        Commands = new[]
                        {
                            "Ami.MeshBodiesTool",
                            "Ami.DeleteMeshTool"
                        }
                    }
                }
            }
        };

        /// <summary>
        /// Meshing is read from the checked state of the Ami.MeshingMode UI command; if that
        /// command is not registered, IsChecked returns false and meshing reads as off.
        /// </summary>
        public static bool IsMeshing(this AppState state)
        {
            return state.IsChecked("Ami.MeshingMode");
        }

        /// <summary>
        /// True only in Sketch section mode; FacetPreview does not count as sketching.
        /// </summary>
        public static bool IsSketching(this AppState state)
        {
            return state.SectionMode == SectionMode.Sketch;
        }

        /// <summary>
        /// Needs both FacetPreview mode and at least one mesh. FacetPreview with no meshes gives
        /// false, so the facet tools are left out while the FacetPreview mode switches in
        /// ToolboxCommands still match.
        /// </summary>
        public static bool IsFaceting(this AppState state)
        {
            return state.SectionMode == SectionMode.FacetPreview && state.HasMeshes;
        }
    }
}
