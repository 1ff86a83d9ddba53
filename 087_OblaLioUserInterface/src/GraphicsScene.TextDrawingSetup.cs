/*
 * Records text-like items for drawing, renders hole tables and barcode labels through the scene,
 * and provides a scoped helper that sets device blend and depth states for text. Each Draw...Data
 * record captures an item, its selection style and its colour at construction and exposes them
 * read-only. The static constructor resets a level counter to zero and preallocates the per-kind
 * lists, with room for far more notes than tables, hole tables or barcode labels. DrawHoleTable
 * brackets all label rendering in one ScanLine.BeginText/EndText pair, and TextDrawingSettings
 * swaps the device states on creation and puts them back when disposed.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Rasterizer;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene
    {
        public partial class TextDrawingSetup : Disposable
        {
            /// <summary>
            /// The private parameterless constructor leaves only the four-argument one usable
            /// outside the class, so every record built elsewhere carries its values; the fields
            /// are set only in that constructor and never reassigned.
            /// </summary>
            private class DrawNoteData
            {
                INote note;
                SelectionStyle selectionStyle;
                Color noteColor;
                double blockInstanceScale;


                DrawNoteData()
                { }

                public DrawNoteData(INote note, SelectionStyle selectionStyle, Color noteColor, double blockInstanceScale)
                {
                    this.note = note;
                    this.selectionStyle = selectionStyle;
                    this.noteColor = noteColor;
                    this.blockInstanceScale = blockInstanceScale;
                }

                internal double BlockInstanceScale
                {
                    get { return blockInstanceScale; }
                }

                internal INote Note
                {
                    get { return note; }
                }

                internal SelectionStyle SelectionStyle
                {
                    get { return selectionStyle; }
                }

                internal Color NoteColor
                {
                    get { return noteColor; }
                }
            }

            /// <summary>
            /// Same shape as the note record but without a block instance scale; the table, hole
            /// table and barcode label records differ only in the item type they hold.
            /// </summary>
            private class DrawTableData
            {
                ITable table;
                SelectionStyle selectionStyle;
                Color tableColor;

                DrawTableData()
                { }

                public DrawTableData(ITable table, SelectionStyle selectionStyle, Color tableColor)
                {
                    this.table = table;
                    this.selectionStyle = selectionStyle;
                    this.tableColor = tableColor;
                }

                internal ITable Table
                {
                    get { return table; }
                }

                internal SelectionStyle SelectionStyle
                {
                    get { return selectionStyle; }
                }

                internal Color TableColor
                {
                    get { return tableColor; }
                }
            }

            private class DrawHoleTableData
            {
                IHoleTable holeTable;
                SelectionStyle selectionStyle;
                Color holeTableColor;

                DrawHoleTableData()
                { }

                public DrawHoleTableData(IHoleTable holeTable, SelectionStyle selectionStyle, Color holeTableColor)
                {
                    this.holeTable = holeTable;
                    this.selectionStyle = selectionStyle;
                    this.holeTableColor = holeTableColor;
                }

                internal IHoleTable HoleTable
                {
                    get { return holeTable; }
                }

                internal SelectionStyle SelectionStyle
                {
                    get { return selectionStyle; }
                }

                internal Color HoleTableColor
                {
                    get { return holeTableColor; }
                }
            }

            private class DrawBarcodeLabelData
            {
                IBarcodeLabel barcodeLabel;
                SelectionStyle selectionStyle;
                Color barcodeLabelColor;

                DrawBarcodeLabelData()
                { }

                public DrawBarcodeLabelData(IBarcodeLabel barcodeLabel, SelectionStyle selectionStyle, Color barcodeLabelColor)
                {
                    this.barcodeLabel = barcodeLabel;
                    this.selectionStyle = selectionStyle;
                    this.barcodeLabelColor = barcodeLabelColor;
                }

                internal IBarcodeLabel BarcodeLabel
                {
                    get { return barcodeLabel; }
                }

                internal SelectionStyle SelectionStyle
                {
                    get { return selectionStyle; }
                }

                internal Color BarcodeLabelColor
                {
                    get { return barcodeLabelColor; }
                }
            }

            private void DrawHoleTable(GraphicsScene scene, IHoleTable holeTable, SelectionStyle selectionStyle, Color holeTableColor)
            {
                // A degenerate table that has a coordinate origin draws nothing; a degenerate
                // table without an origin still goes on to draw its labels.
                if (holeTable.IsDegenerate && holeTable.HasOrigin)
                {
                    return;
                }

                // One model transform serves both the ScanLine setup and every label below, so all
                // labels are placed in the same table space.
                Matrix toScene = holeTable.TransformToModel;
                // The colour given here is blue at alpha 64 of 255, about a quarter opacity; each
                // label itself is rendered with holeTableColor.
                RenderInfo renderInfo = new RenderInfo(Gx.Device, scene.PrinterGraphics, Color.FromArgb(64, Color.Blue));
                ScanLine.BeginText(scene.TransformInfo(toScene), renderInfo);
                GlyphInfo glyphInfo = new GlyphInfo();

                List<Pair<Point3D[], Color>> lines = new List<Pair<Point3D[], Color>>();

                // The X and Y origin labels are drawn before the hole labels, each at its own
                // origin point.
                if (holeTable.HasOrigin)
                {
                    IText labelX = holeTable.RectangularCoordinateOrigin.LabelX;
                    RenderTextHelper.RenderText(graphicsDevice, labelX, labelX.Origin, glyphInfo, toScene, lines,
                        holeTableColor);

                    IText labelY = holeTable.RectangularCoordinateOrigin.LabelY;
                    RenderTextHelper.RenderText(graphicsDevice, labelY, labelY.Origin, glyphInfo, toScene, lines,
                        holeTableColor);
                }

                foreach (IHoleTableLabel label in holeTable.Labels)
                {
                    RenderTextHelper.RenderText(graphicsDevice, label.Label, label.Label.Origin, glyphInfo, toScene, lines,
                        holeTableColor);
                }


                // Closes the text batch opened by BeginText; any drawing added to this method must
                // stay between the two calls.
                ScanLine.EndText();
            }

            private void DrawBarcodeLabel(GraphicsScene scene, IBarcodeLabel barcodeLabel, SelectionStyle selectionStyle, Color barcodeLabelColor)
            {
                // Passes the label's own model transform and null for the last argument, so the
                // barcode is placed by the label and not by a caller-supplied transform.
                scene.DrawBarcode(barcodeLabel.Barcode, barcodeLabelColor, barcodeLabel.TransformToModel, null);
            }

            /// <summary>
            /// Runs once before the type is first used; the capacities only preallocate, and the
            /// lists still grow past them.
            /// </summary>
            static TextDrawingSetup()
            {
                level = 0;
                notes = new List<DrawNoteData>(1024);
                tables = new List<DrawTableData>(16);
                holeTables = new List<DrawHoleTableData>(16);
                barcodeLabels = new List<DrawBarcodeLabelData>(16);
            }

            public partial class TextDrawingSettings : Disposable
            {
                /// <summary>
                /// The states the device returned when this instance replaced them, kept so Restore
                /// can put them back.
                /// </summary>
                int blendState;
                int depthState;

                /// <summary>
                /// Text is blended over what is drawn; with the z-buffer enabled it is tested
                /// against the model's depth without writing depth, otherwise drawn in front. The
                /// states it replaces are kept for Restore.
                /// </summary>
                private TextDrawingSettings(bool enableZBuffer)
                {
                    this.blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    this.depthState = Gx.Device.SetDepthState(enableZBuffer ? Device.DepthState2 : Device.DepthState0);
                }

                /// <summary>
                /// Suits a using block. Because each instance restores only what it replaced,
                /// nested instances must be disposed in reverse creation order, or an outer state
                /// is restored over an inner one.
                /// </summary>
                public static TextDrawingSettings Create(bool enableZBuffer)
                {
                    return new TextDrawingSettings(enableZBuffer);
                }

                private void Restore()
                {
                    // Restore both of these states
                    Gx.Device.SetBlendState(blendState);
                    Gx.Device.SetDepthState(depthState);
                }

                /// <summary>
                /// Restores the states only when disposing is true, that is, on explicit disposal;
                /// the base disposal runs in the finally block even if Restore throws.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                    try
                    {
                        if (disposing)
                            Restore();
                    }
                    finally
                    {
                        base.Dispose(disposing);
                    }
                }
            }
        }
    }
}
