/*
 * Supplies context menus for meshes, mesh points, meshing controls and blocking topology. Mesh and
 * mesh point menus share AddMeshMenuItems, which fills the top of the menu with results, convert,
 * detach and normal items depending on the mesh's state. Several meshing control extensions add a
 * Delete footer, and the blocking extensions allow deletion, only while the meshing integration
 * option is on and the meshing ribbon tab is active. Block volume menus also query the volume's
 * bodies to decide whether a show-body item is offered.
 */
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.ContextMenu
{
    [Extension(typeof(IMesh))]
    class MeshContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (!(e.Target is IMesh mesh)) return;

            AddMeshMenuItems(e, mesh);
        }

        /// <summary>
        /// Shared by the mesh and mesh point menus; isMeshPoint switches the detach item to its
        /// single-piece form. All top-level items share one position counter, whether they are
        /// inserted through e or added to the context menu directly, so they stay in the order
        /// written. The convert submenu uses its own counter starting at 0.
        /// </summary>
        internal static void AddMeshMenuItems(MenuEventArgs e, IMesh mesh, bool isMeshPoint = false)
        {
            var index = 0; 
            var subMenuItemIndex = 0;
            var menu = e.MenuInfo.ContextMenu;

            // A separator follows the special results items only when the helper returns true; the
            // helper advances index past anything it inserted through ref.
            if (BodyContextMenuExtension.AddSpecialResultsBodyMenuItems(mesh, e, ref index))
                e.InsertMenuSeparator(index++);

            // The returned submenu item holds the two conversion choices, with merge faces first.
            var convertToSolidMenu = e.InsertMenuItem(index++, "MeshConvertToSolidSubMenu");
            UICommandHelper.AddMenuItem(convertToSolidMenu, subMenuItemIndex++, "MeshConvertToSolidMergeFaces");
            UICommandHelper.AddMenuItem(convertToSolidMenu, subMenuItemIndex++, "MeshConvertToSolid");

            // Offered only for a mesh that the scene context reports as not connected.
            if (!GraphicsSceneContext.IsMeshConnected(mesh))
                UICommandHelper.AddMenuItem(menu, index++, "MeshConvertToConnected");
            if (isMeshPoint)
                UICommandHelper.AddMenuItem(menu, index++, "MeshDetachPieceContextMenu");
            else
                UICommandHelper.AddMenuItem(menu, index++, "MeshDetachPiecesContextMenu");

            UICommandHelper.AddMenuItem(menu, index++, "MeshReverseFacetNormals");

            // Clearing persistent points, with a closing separator, appears only when the mesh has
            // at least one persistent mesh point child.
            if (mesh.GetChildren<IPersistentMeshPoint>().Count > 0)
            {
                UICommandHelper.AddMenuItem(menu, index++, "ClearAllPersistentMeshPoint");
                e.InsertMenuSeparator(index++);
            }
        }
    }

    [Extension(typeof(IMeshPoint))]
    class MeshPointContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (!(e.Target is IMeshPoint meshPoint)) return;

            var menu = e.MenuInfo.ContextMenu;
            var master = meshPoint.GetMaster();

            var index = 0;

            // A master with a polyline gets only the curve fitting item and a separator. Otherwise
            // the full mesh menu of the master's parent mesh is built, using the single-piece
            // detach item.
            if (master.Poly != null)
            {
                UICommandHelper.AddMenuItem(menu, index++, "MeshFitCurve");
                UICommandHelper.AddMenuSeparator(menu, index++);
            }
            else
            {
                MeshContextMenuExtension.AddMeshMenuItems(e, master.Parent, true);
            }

            // Creating a persistent point is offered only for non-manifold points or for points
            // with no code.
            if (meshPoint.Code == MeshPointCode.NonManifold || meshPoint.Code == MeshPointCode.None)
            {
                UICommandHelper.AddMenuItem(menu, index++, "CreatePersistentMeshPoint");
            }

            // Only points that are already persistent get the delete item and a separator.
            if (meshPoint is IPersistentMeshPoint)
            {
                UICommandHelper.AddMenuItem(menu, index++, "DeletePersistentMeshPoint");
                e.InsertMenuSeparator(index++);
            }
        } 

        public override void PopulateMenuFooter(IEvaluation eval, ContextMenuStrip menu, ref int index)
        {
            // The footer starts with a separator and then the face deletion item, both at the
            // caller's position, which index advances.
            UICommandHelper.AddMenuSeparator(menu, index++);
            UICommandHelper.AddMenuItem(menu, index++, "MeshDeleteFaces");
        }
    }

    [Extension(typeof(IAnalysisMeshEdgeControl))]
    class MeshEdgeSizeContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var obj = e.Target as IAnalysisMeshEdgeControl;
        }

        /// <summary>
        /// Deletion is allowed only while the meshing integration option is on and the meshing
        /// ribbon tab is active. The blocking extensions below use the same rule.
        /// </summary>
        protected override bool CanDelete => IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive();
    }

    [Extension(typeof(IAnalysisMeshFaceControl))]
    class MeshFaceSizeContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var obj = e.Target as IAnalysisMeshFaceControl;
        }

        public override void PopulateMenuFooter(IEvaluation eval, ContextMenuStrip menu, ref int index)
        {
            // CanDelete is true unconditionally, so only this footer item depends on the two
            // meshing conditions.
            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive())
            {
                UICommandHelper.AddMenuSeparator(menu, index++);
                UICommandHelper.AddMenuItem(menu, index++, "Delete");
            }
        }

        protected override bool CanDelete => true;
    }

    [Extension(typeof(IAnalysisMeshBoundaryLayersControl))]
    class MeshBoundaryLayersContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var obj = e.Target as IAnalysisMeshBoundaryLayersControl;
        }

        public override void PopulateMenuFooter(IEvaluation eval, ContextMenuStrip menu, ref int index)
        {
            // This is the same guarded Delete footer as the face size control.
            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive())
            {
                UICommandHelper.AddMenuSeparator(menu, index++);
                UICommandHelper.AddMenuItem(menu, index++, "Delete");
            }
        }

        protected override bool CanDelete => true;
    }

    [Extension(typeof(IAnalysisMeshFaceStyleControl))]
    class MeshMapMeshContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var obj = e.Target as IAnalysisMeshFaceStyleControl;
        }

        public override void PopulateMenuFooter(IEvaluation eval, ContextMenuStrip menu, ref int index)
        {
            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive())
            {
                UICommandHelper.AddMenuSeparator(menu, index++);
                UICommandHelper.AddMenuItem(menu, index++, "Delete");
            }
        }

        protected override bool CanDelete => true;
    }

    [Extension(typeof(IBlockVolume))]
    class BlockVolumeContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (!(e.Target is IBlockVolume blockVolume)) return;

            var index = 0;
            // Block volume items are inserted at the top in this fixed order. Only the show-body
            // item is conditional, so every later item moves up one position when it is absent.
            e.InsertMenuItem(index++, "DeleteNode");
            e.InsertMenuItem(index++, "Blocking.CreateBlockMaterial");
            if (HasAtLeastOneHiddenBody(blockVolume))
                e.InsertMenuItem(index++, "Blocking.ShowBlockVolumeBody");
            e.InsertMenuItem(index++, "Blocking.SelectAssociatedGeometry");
            e.InsertMenuItem(index++, "Blocking.InvertSelected");
            e.InsertMenuItem(index++, "Blocking.ShowAttachedBlocks");
            e.InsertMenuItem(index++, "Blocking.Lock");
            e.InsertMenuSeparator(index++);
        }

        /// <summary>
        /// Wraps the volume in a one-item list for the blocking helper. It returns false when the
        /// volume has no bodies, and true as soon as one body is not visible; for bodies [visible,
        /// hidden, visible] it stops at the second.
        /// </summary>
        public static bool HasAtLeastOneHiddenBody(IBlockVolume blockVolume)
        {
            var bodies = BlockingHelper.GetBlockVolumeBodies(new List<IBlockVolume>() { blockVolume });
            if (bodies.Count == 0) return false;

            foreach (var body in bodies)
                if (!AppearanceHelper.IsVisible(body as IHasVisibility, null))
                    return true;

            return false;
        }

        protected override bool CanDelete => IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive();
    }

    [Extension(typeof(IBlockFace))]
    class BlockFaceContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (!(e.Target is IBlockFace)) return;

            int index = 0;
            // Face and edge menus offer the attached-block and geometry selection items, while the
            // vertex menu offers only geometry selection.
            e.InsertMenuItem(index++, "Blocking.ShowAttachedBlocks");
            e.InsertMenuItem(index++, "Blocking.SelectAssociatedGeometry");
            e.InsertMenuSeparator(index++);
        }

        protected override bool CanDelete => IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive();
    }

    [Extension(typeof(IBlockEdge))]
    class BlockEdgeContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (!(e.Target is IBlockEdge)) return;

            int index = 0;
            e.InsertMenuItem(index++, "Blocking.ShowAttachedBlocks");
            e.InsertMenuItem(index++, "Blocking.SelectAssociatedGeometry");
            e.InsertMenuSeparator(index++);
        }

        protected override bool CanDelete => IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive();
    }

    [Extension(typeof(IBlockVertex))]
    class BlockVertexContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            if (!(e.Target is IBlockVertex)) return;

            int index = 0;
            e.InsertMenuItem(index++, "Blocking.SelectAssociatedGeometry");
            e.InsertMenuSeparator(index++);
        }

        protected override bool CanDelete => IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive();
    }

    [Extension(typeof(IAnalysisMeshMatchControl))]
    class MeshMatchContextMenuExtension : BaseContextMenuExtension
    {
        public override void MenuOpening(MenuEventArgs e)
        {
            var obj = e.Target as IAnalysisMeshMatchControl;
        }

        public override void PopulateMenuFooter(IEvaluation eval, ContextMenuStrip menu, ref int index)
        {
            // The match control also requires the match tool option before its Delete footer is
            // added.
            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive() &&
                IncubatorOptions.MelmedexMatchTool)
            {
                UICommandHelper.AddMenuSeparator(menu, index++);
                UICommandHelper.AddMenuItem(menu, index++, "Delete");
            }
        }

        protected override bool CanDelete => true;
    }
}
