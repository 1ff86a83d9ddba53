/*
 * Holds the update and execute handlers for the block-conversion options of the face style tool,
 * together with enums for vertex modes and conversion choices. The tetra and hexa commands are
 * enabled when converting to free or when the resolved block type is sweepable. Each is checked
 * when its shape is the explicit choice, or, when neither shape is chosen, when the resolved solid
 * shape of a sweepable block matches. The panel refresh sets the group's visibility and, when
 * volume blocking exists, defaults the conversion to swept.
 */
using System;
using System.Collections.Generic;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using BriveVik = OblaLio.ElroNia;
namespace OblaLio.UserInterface
{
    internal partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
    {
        public sealed partial class ConvertBlockTypeOptions : DynamicToolOptionsPanelGroupBuilder
        {
            private void BlkConvertHexa_Update(object sender, EventArgs e)
            {
                // Each handler does nothing while the tool handler is inactive, so the command
                // state is left untouched.
                if (!handler.IsActive)
                {
                    return;
                }
                UICommand uiCommand = (UICommand)sender;
                ElementShapeType? solidElementShape = handler.GetResolvedSolidElementShape();
                ConvertBlockType? resolvedConvertBlockType = handler.GetResolvedConvertBlockType();
                // The flag is true only when no explicit tetra or hexa choice is made, the
                // resolved block is Sweepable and the resolved shape is Hexahedral. Example: the
                // choice is neither shape, the block is Sweepable and the shape is Hexahedral, so
                // the command shows checked without being picked.
                bool sweepableHexa = ConvertSolidElementShapeType != ElementShapeType.Tetrahedral && ConvertSolidElementShapeType != ElementShapeType.Hexahedral && resolvedConvertBlockType.HasValue && resolvedConvertBlockType.Value == ConvertBlockType.Sweepable && solidElementShape.HasValue && solidElementShape.Value == ElementShapeType.Hexahedral;
                uiCommand.Enabled = UiConvertBlockType == UIConvertBlockType.ToFree || (resolvedConvertBlockType.HasValue && resolvedConvertBlockType.Value == ConvertBlockType.Sweepable);
                // Otherwise the command is checked only when its enable condition holds and
                // Hexahedral is the explicit choice.
                uiCommand.Checked = sweepableHexa || ((UiConvertBlockType == UIConvertBlockType.ToFree || (resolvedConvertBlockType.HasValue && resolvedConvertBlockType.Value == ConvertBlockType.Sweepable)) && ConvertSolidElementShapeType == ElementShapeType.Hexahedral);
            }

            private void BlkConvertTetra_Execute(object sender, UICommandEventArgs e)
            {
                if (!handler.IsActive)
                {
                    return;
                }

                // Setting both the option and the handler's currentElementShape keeps the panel
                // and the handler agreeing on the chosen shape.
                ConvertSolidElementShapeType = ElementShapeType.Tetrahedral;
                handler.currentElementShape = ElementShapeType.Tetrahedral;
            }

            private void BlkConvertTetra_Update(object sender, EventArgs e)
            {
                if (!handler.IsActive)
                {
                    return;
                }
                UICommand uiCommand = (UICommand)sender;
                ElementShapeType? solidElementShape = handler.GetResolvedSolidElementShape();
                ConvertBlockType? resolvedConvertBlockType = handler.GetResolvedConvertBlockType();
                // Here the flag of that name tests the resolved shape against Tetrahedral,
                // mirroring the hexa handler.
                bool sweepableHexa = ConvertSolidElementShapeType != ElementShapeType.Tetrahedral && ConvertSolidElementShapeType != ElementShapeType.Hexahedral && resolvedConvertBlockType.HasValue && resolvedConvertBlockType.Value == ConvertBlockType.Sweepable && solidElementShape.HasValue && solidElementShape.Value == ElementShapeType.Tetrahedral;
                uiCommand.Enabled = UiConvertBlockType == UIConvertBlockType.ToFree || (resolvedConvertBlockType.HasValue && resolvedConvertBlockType.Value == ConvertBlockType.Sweepable);
                uiCommand.Checked = sweepableHexa || ((UiConvertBlockType == UIConvertBlockType.ToFree || (resolvedConvertBlockType.HasValue && resolvedConvertBlockType.Value == ConvertBlockType.Sweepable)) && ConvertSolidElementShapeType == ElementShapeType.Tetrahedral);
            }

            public void UpdateConvertBlockTypeOptionsGroupPanel()
            {
                // Without a window or root context, visibility and the conversion settings are
                // left as they were.
                if (handler.Window == null || handler.Window.RootContext == null)
                {
                    return;
                }
                bool hasVolumeBlocking = AmiMeshSettingsHelper.CheckModelHasVolumeBlocking(handler.Window);
                base.Visible = (hasVolumeBlocking || handler.SelectMode == MappedMeshControlSelectMode.Bodies || handler.SelectMode == MappedMeshControlSelectMode.SweepFaces);
                // Without volume blocking, the target block type and the UI conversion type stay
                // unchanged.
                if (!hasVolumeBlocking)
                {
                    return;
                }
                TargetBlockType = HexaBlockType.Sweepable;
                UiConvertBlockType = UIConvertBlockType.ToSwept;
            }
        }
        public enum MappedMeshControlVertexTypeMode
        {
            Side,
            Corner,
            End,
            // The vertex modes of block faces (their block topology's vertices) and of no vertex picking; each its own value.
            Topology,
            None
        }
        public enum UIConvertBlockType
        {
            None,
            ToMapped,
            ToSwept,
            ToFree,
            // The handler's other choices: the default (no conversion, as the namespace's UIConvertBlockType has it),
            // keeping the current type, and assigning a mesher type.
            ToDefault = None,
            /// <summary>
            /// ToDefault aliases None as 0, so the next implicit value would be 1 and collide with
            /// ToMapped; the explicit 4 and 5 keep both members distinct.
            /// </summary>
            ToCurrent = 4,
            AssignMesherType = 5
        }
    }
}
