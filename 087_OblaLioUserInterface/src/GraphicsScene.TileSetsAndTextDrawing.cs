/*
 * Merges occupied tiles of a square tile grid into rectangles, defines legend snap flags, saves
 * and restores cut-plane drawing flags, and draws annotations in a deferred pass for
 * GraphicsScene. TileSets scans the tile grid row by row. It joins each run of occupied tiles with
 * touching boxes from the row above, then merges any boxes that still overlap. TextDrawingSetup
 * keeps static queues and a nesting level shared by all instances. While setups are nested, the
 * static Add methods queue notes, tables, hole tables and barcode labels. Disposing the outermost
 * setup draws every queued item in that order and then empties the queues.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media;

using OblaLio;
using OblaLio.Api;
using OblaLio.Api.V20;
using OblaLio.Api.V19;
using OblaLio.Api.V18;
using OblaLio.Api.V17;
using OblaLio.Api.V16;
using OblaLio.Api.V14;
using OblaLio.Api.V13;
using OblaLio.Api.V11;
using OblaLio.Api.V9;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using Interval = OblaLio.Geometry.Interval;
using Disposable = OblaLio.Disposable;
using DxWrapper;
using Annotations = OblaLio.Annotations;
using BarcodeLabel = OblaLio.Annotations.BarcodeLabel;
using System.IO;
using Color = System.Drawing.Color;
using System.Runtime.InteropServices;


#endregion

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : IGraphics, IHasCursorRay, ISpinnable, ICustomSelection, INotifyDisposed, IHasVisualOverrideProvider, WpfInterop, IDisposable
    {
        private partial struct TileInfo
        {
            internal TileInfo(int i, int j, int count)
            {
                this.I = i;
                this.J = j;
                this.Count = count;
            }
        }
        private struct TileSet
        {
            public int MinI, MinJ, MaxI, MaxJ;
            public TileSet(int minI, int minJ, int maxI, int maxJ)
            {
                this.MinI = minI;
                this.MinJ = minJ;
                this.MaxI = maxI;
                this.MaxJ = maxJ;
            }
            /// <summary>
            /// Bounds are inclusive, so sharing a single row or column counts as overlap: J ranges
            /// 0..1 and 1..2 overlap, 0..1 and 2..3 do not.
            /// </summary>
            public bool Overlaps(GraphicsScene.TileSet other)
            {
                return this.MinI <= other.MaxI && this.MaxI >= other.MinI && this.MinJ <= other.MaxJ && this.MaxJ >= other.MinJ;
            }
            /// <summary>
            /// first is a struct passed by value, so only the local copy grows and the caller's
            /// left operand is left unchanged.
            /// </summary>
            public static GraphicsScene.TileSet operator +(GraphicsScene.TileSet first, GraphicsScene.TileSet second)
            {
                first.Combine(second);
                return first;
            }
            /// <summary>
            /// Grows this box to the bounding box of both; it never shrinks, so repeated combining
            /// is order-independent.
            /// </summary>
            public void Combine(GraphicsScene.TileSet other)
            {
                if (this.MinJ > other.MinJ)
                {
                    this.MinJ = other.MinJ;
                }
                if (this.MaxJ < other.MaxJ)
                {
                    this.MaxJ = other.MaxJ;
                }
                if (this.MinI > other.MinI)
                {
                    this.MinI = other.MinI;
                }
                if (this.MaxI < other.MaxI)
                {
                    this.MaxI = other.MaxI;
                }
            }
            /// <summary>
            /// Coordinates print J first, then I, so each pair reads as column then row.
            /// </summary>
            public override string ToString()
            {
                return string.Format("min: ({0}, {1}), max: ({2}, {3})", new object[]
				{
					this.MinJ,
					this.MinI,
					this.MaxJ,
					this.MaxI
				});
            }
        }
        /// <summary>
        /// Converts a flat dim by dim array of tile counts into rectangles that cover the occupied
        /// tiles, joining tiles that touch across rows.
        /// </summary>
        private class TileSets
        {
            /// <summary>
            /// Side length of the square grid; tile (i, j) is stored at i*dim+j.
            /// </summary>
            private int dim;
            private GraphicsScene.TileInfo[] tiles;
            /// <summary>
            /// Boxes still open after the current row, kept in ascending J order with newLineCount
            /// valid entries.
            /// </summary>
            private GraphicsScene.TileSet[] newLine;
            /// <summary>
            /// Boxes open after the previous row, in ascending J order; TryCombine consumes them
            /// while the current row's runs arrive.
            /// </summary>
            private GraphicsScene.TileSet[] oldLine;
            private int newLineCount;
            private int oldLineCount;
            /// <summary>
            /// Finished boxes that no later row can extend, plus the final row's boxes, before the
            /// closing merge pass.
            /// </summary>
            private List<GraphicsScene.TileSet> sets;
            public TileSets(GraphicsScene.TileInfo[] tiles, int dim)
            {
                this.tiles = tiles;
                this.dim = dim;
            }
            /// <summary>
            /// A run in row i covers columns min to min+count-1; for min 2 and count 3 the box is
            /// row i, columns 2..4.
            /// </summary>
            private void OnNewSet(int i, int min, int count)
            {
                GraphicsScene.TileSet a = new GraphicsScene.TileSet(i, min, i, min + count - 1);
                this.TryCombine(ref a);
                this.TryAdd(a);
            }
            /// <summary>
            /// Joins the run in set with every box from the previous row whose J range touches it,
            /// and removes those boxes from oldLine. Boxes lying wholly to the left are moved to
            /// the output.
            /// </summary>
            private void TryCombine(ref GraphicsScene.TileSet set)
            {
                if (this.oldLineCount > 0)
                {
                    int i = 0;
                    int j = 0;
                    while (i < this.oldLineCount)
                    {
                        // Runs in a row arrive left to right, so a previous-row box ending before
                        // this run cannot touch this run or any later one and is finished.
                        if (this.oldLine[i].MaxJ < set.MinJ)
                        {
                            this.sets.Add(this.oldLine[i]);
                        }
                        else
                        {
                            // The box lies wholly to the right of the run; it and all later boxes
                            // stay for the next runs of this row.
                            if (this.oldLine[i].MinJ > set.MaxJ)
                            {
                                break;
                            }
                            // The first touching box absorbs the run, and the grown box then
                            // absorbs each following box that starts within its new J range. j
                            // counts those extra boxes.
                            this.oldLine[i].Combine(set);
                            set = this.oldLine[i];
                            i++;
                            for (int k = i; k < this.oldLineCount; k++)
                            {
                                if (this.oldLine[k].MinJ > set.MaxJ)
                                {
                                    break;
                                }
                                this.oldLine[k].Combine(set);
                                set = this.oldLine[k];
                                j++;
                            }
                            break;
                        }
                        i++;
                    }
                    // i now skips the emitted and absorbed boxes; the boxes not yet reached move
                    // to the front, and oldLineCount becomes their number.
                    i += j;
                    j = 0;
                    if (i < this.oldLineCount)
                    {
                        while (i < this.oldLineCount)
                        {
                            this.oldLine[j++] = this.oldLine[i++];
                        }
                    }
                    this.oldLineCount = j;
                }
            }
            /// <summary>
            /// Appends the box unless it touches the last open box of this row, in which case the
            /// two merge. Raw runs are always separated by an empty tile, but a run grown by
            /// TryCombine may reach back over earlier ones.
            /// </summary>
            private void TryAdd(GraphicsScene.TileSet set)
            {
                if (this.newLineCount == 0 || this.newLine[this.newLineCount - 1].MaxJ < set.MinJ)
                {
                    this.newLine[this.newLineCount++] = set;
                    return;
                }
                this.newLine[this.newLineCount - 1].Combine(set);
            }
            /// <summary>
            /// Orders boxes by MinI, then by MinJ; boxes with equal corners compare as 0.
            /// </summary>
            private int Compare(GraphicsScene.TileSet first, GraphicsScene.TileSet second)
            {
                if (first.MinI < second.MinI)
                {
                    return -1;
                }
                if (first.MinI > second.MinI)
                {
                    return 1;
                }
                if (first.MinJ < second.MinJ)
                {
                    return -1;
                }
                if (first.MinJ > second.MinJ)
                {
                    return 1;
                }
                return 0;
            }
            /// <summary>
            /// Scans each row for runs of occupied tiles and feeds each run through OnNewSet. Boxes
            /// not continued by the next row are moved to sets. The result is sorted and
            /// overlapping boxes are merged. Example for dim 3: row 0 has columns 0..1 occupied and
            /// row 1 has columns 1..2. The second run touches the first box at column 1, giving one
            /// box from (I 0, J 0) to (I 1, J 2).
            /// </summary>
            public List<GraphicsScene.TileSet> GetSets()
            {
                this.sets = new List<GraphicsScene.TileSet>();
                // A row of dim tiles holds at most (dim+1)/2 runs separated by gaps; for dim 5
                // that is columns 0, 2 and 4, so 3 slots.
                this.newLine = new GraphicsScene.TileSet[(this.dim + 1) / 2];
                this.oldLine = new GraphicsScene.TileSet[(this.dim + 1) / 2];
                int i = 0;
                int start;
                int count;
                for (; ; )
                {
                    // start and count track the current run and restart for every row.
                    start = (count = 0);
                    for (int j = 0; j < this.dim; j++)
                    {
                        if (this.tiles[i * this.dim + j].Count > 0)
                        {
                            count++;
                        }
                        else
                        {
                            if (count > 0)
                            {
                                this.OnNewSet(i, start, count);
                            }
                            // An empty tile ends any run, so the next run can begin at the
                            // following column.
                            start = j + 1;
                            count = 0;
                        }
                    }
                    if (count > 0)
                    {
                        this.OnNewSet(i, start, count);
                    }
                    // Previous-row boxes that no run in this row touched cannot grow any further
                    // and are finished.
                    for (int k = 0; k < this.oldLineCount; k++)
                    {
                        this.sets.Add(this.oldLine[k]);
                    }
                    // This row's boxes become the previous row for the next pass; the whole array
                    // is copied, but only oldLineCount entries are read.
                    this.newLine.CopyTo(this.oldLine, 0);
                    this.oldLineCount = this.newLineCount;
                    this.newLineCount = 0;
                    i++;
                    if (i >= this.dim)
                    {
                        break;
                    }
                }
                if (count > 0)
                {
                    this.OnNewSet(i - 1, start, count);
                }
                if (this.oldLineCount > 0)
                {
                    for (int k = 0; k < this.oldLineCount; k++)
                    {
                        this.sets.Add(this.oldLine[k]);
                    }
                }
                else
                {
                    for (int k = 0; k < this.newLineCount; k++)
                    {
                        this.sets.Add(this.newLine[k]);
                    }
                }
                // Boxes from separate branches can still overlap once they have grown, so every
                // pair is merged until no overlaps remain.
                if (this.sets.Count > 0)
                {
                    this.sets.Sort(new Comparison<GraphicsScene.TileSet>(this.Compare));
                    i = 0;
                    do
                    {
                        int step = 0;
                        int next = i + 1;
                        while (next < this.sets.Count)
                        {
                            if (this.sets[i].Overlaps(this.sets[next]))
                            {
                                this.sets[i] += this.sets[next];
                                this.sets.RemoveAt(next);
                                // step -1 cancels the following i++ so the same index is scanned
                                // again, because the grown box may now overlap entries that were
                                // checked before it grew.
                                step = -1;
                            }
                            else
                            {
                                next++;
                            }
                        }
                        i += step;
                        i++;
                    }
                    while (i < this.sets.Count);
                }
                return this.sets;
            }
        }
        /// <summary>
        /// Where a dragged legend snapped: to the left or right margin (or, with HorizontalQuarter,
        /// to a quarter or three quarters of the width) and to the top or bottom margin; None
        /// keeps the position it was dropped at.
        /// </summary>
        [System.Flags]
        internal enum SnapZoomLegend
        {
            None = 0,
            Left = 1,
            Right = 2,
            HorizontalQuarter = 4,
            /// <summary>
            /// The masks select one axis: value &amp; HorizontalMask gives the horizontal snap, and
            /// Top and Bottom start at 8 so they stay clear of the horizontal bits.
            /// </summary>
            HorizontalMask = Left | Right | HorizontalQuarter,
            Top = 8,
            Bottom = 16,
            VerticalMask = Top | Bottom,
        }
        internal struct ZoomLegendFormat
        {
            internal string suffix;
            internal double div;
            internal ZoomLegendFormat(string suffix, double div)
            {
                this.suffix = suffix;
                this.div = div;
            }
        }
        /// <summary>
        /// Saves five cut-plane drawing fields of a scene so they can be written back later; a
        /// default instance has no scene, and Initialized is false.
        /// </summary>
        protected struct CutPlaneFlags
        {
            private GraphicsScene scene;
            private bool drawFullBody;
            private bool drawCrossSection;
            private bool shiftBias;
            private bool drawEdges;
            private int bodyAlpha;
            internal CutPlaneFlags(GraphicsScene scene)
            {
                this.scene = scene;
                this.drawFullBody = scene.drawFullBody;
                this.drawCrossSection = scene.drawCrossSection;
                this.shiftBias = scene.shiftBias;
                this.drawEdges = scene.drawEdges;
                this.bodyAlpha = scene.bodyAlpha;
            }
            /// <summary>
            /// Writes back only into the scene the values were taken from; a different scene, a
            /// null scene, or a default instance is left unchanged.
            /// </summary>
            internal void Restore(GraphicsScene scene)
            {
                if (scene != this.scene || scene == null)
                {
                    return;
                }
                scene.drawFullBody = this.drawFullBody;
                scene.drawCrossSection = this.drawCrossSection;
                scene.shiftBias = this.shiftBias;
                scene.drawEdges = this.drawEdges;
                scene.bodyAlpha = this.bodyAlpha;
            }
            public bool Initialized
            {
                get
                {
                    return this.scene != null;
                }
            }
        }
        public partial class TextDrawingSetup : Disposable
        {
            /// <summary>
            /// Static fields shared by every instance: the scene is the one the outermost setup was
            /// given, and level counts the setups currently open.
            /// </summary>
            private static GraphicsScene scene = null;
            private static int level = 0;

            /// <summary>
            /// Items queued by the Add methods until the outermost setup is disposed; draw order is
            /// notes, tables, hole tables, barcode labels.
            /// </summary>
            private static List<DrawNoteData> notes = new List<DrawNoteData>();
            private static List<DrawTableData> tables = new List<DrawTableData>();
            private static List<DrawHoleTableData> holeTables = new List<DrawHoleTableData>();
            private static List<DrawBarcodeLabelData> barcodeLabels = new List<DrawBarcodeLabelData>();

            /// <summary>
            /// Uses a block instance scale of 1, so the note's line weights are drawn unscaled.
            /// </summary>
            public static void AddNote(Annotations.INote note, SelectionStyle selectionStyle, Color noteColor)
            {
                AddNote(note, selectionStyle, noteColor, 1);
            }

            public static void AddNote(Annotations.INote note, SelectionStyle selectionStyle, Color noteColor, double blockInstanceScale)
            {
                notes.Add(new DrawNoteData(note, selectionStyle, noteColor, blockInstanceScale));
            }

            public static void AddTable(Annotations.ITable table, SelectionStyle selectionStyle, Color tableColor)
            {
                tables.Add(new DrawTableData(table, selectionStyle, tableColor));
            }

            public static void AddHoleTable(Annotations.IHoleTable holeTable, SelectionStyle selectionStyle,
                Color holeTableColor)
            {
                holeTables.Add(new DrawHoleTableData(holeTable, selectionStyle, holeTableColor));
            }

            public static void AddBarcodeLabel(Annotations.IBarcodeLabel barcodeLabel, SelectionStyle selectionStyle, Color barcodeLabelColor)
            {
                barcodeLabels.Add(new DrawBarcodeLabelData(barcodeLabel, selectionStyle, barcodeLabelColor));
            }

            /// <summary>
            /// Every constructed setup must be disposed exactly once, or level never returns to
            /// zero and the queued items are never drawn.
            /// </summary>
            public TextDrawingSetup(GraphicsScene ascene)
            {
                // only the outermost setup takes the scene; nested setups just count the level
                if (level++ == 0)
                {
                    scene = ascene;
                }
            }

            // Clears scene data if the system crashes while data is being set
            // in graphics scene. The level count will remain elevated, and will prevent
            // the draw text settings from being cleared
            public static void Reset(GraphicsScene ascene)
            {
                // A Reset for any other scene does nothing, so it cannot clear a setup that a
                // different scene is using.
                if (scene == ascene)
                {
                    scene = null;
                    level = 0;
                    notes.Clear();
                    tables.Clear();
                    holeTables.Clear();
                    barcodeLabels.Clear();
                }
            }

            /// <summary>
            /// Only the disposing path decrements level. When the last setup closes and anything is
            /// queued, all items are drawn inside one TextDrawingSettings scope, and each queue is
            /// cleared after its loop. base.Dispose runs in finally, even if drawing throws.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing)
                    {
                        // dispose the associated text drawing settings for this drawing setup
                        if (--level == 0)
                        {
                            if (notes.Count > 0 || tables.Count > 0 || holeTables.Count > 0 || barcodeLabels.Count > 0)
                            {
                                bool hideTextVisibility = scene.HideAnnotationsBehindModel;

                                using (TextDrawingSettings.Create(hideTextVisibility))
                                {
                                    // An active annotations tool turns off the selection frames
                                    // for notes and tables, but not for barcode labels.
                                    bool isAnnotationTool = (scene.HostWindow.ActiveTool is IAnnotationsTool);

                                    SelectedByEvalType selectedNotes;
                                    // The selection lookup is keyed by type; when nothing is
                                    // found, selectedNotes stays null and no note is treated as
                                    // selected.
                                    scene.SelectedInternal.TryGetValue(typeof(OblaLio.Annotations.Note), out selectedNotes);

                                    foreach (DrawNoteData drawNoteData in notes)
                                    {
                                        Annotations.INote note = drawNoteData.Note;
                                        // The note itself is checked for selection, but its master
                                        // is what gets framed and drawn.
                                        Annotations.INote master = note.GetMaster<Annotations.INote>();
                                        SelectionStyle selectionStyle = drawNoteData.SelectionStyle;
                                        SelectionType selected = SelectionType.Unselected;

                                        // Check whether the note is selected
                                        // The note is not highlighted if the annotation tool is active, or if it's part of a table
                                        if (!isAnnotationTool && selectedNotes != null && selectedNotes.TryGetValue(note, out selected)
                                            && !note.ReferenceEditingOnly && !(note is Annotations.ITableNote))
                                        {
                                            // A selected note is drawn in Primary style, whatever
                                            // style it was queued with.
                                            NoteDrawMethods.DrawSelectionControlFrame(master, scene, true, null);
                                            selectionStyle = SelectionStyle.Primary;
                                        }

                                        DrawNote(scene, master, selectionStyle, drawNoteData.NoteColor, isAnnotationTool, drawNoteData.BlockInstanceScale);
                                    }
                                    notes.Clear();


                                    // selectedNotes is reused for the table lookup and then
                                    // reassigned again for barcode labels.
                                    scene.SelectedInternal.TryGetValue(typeof(OblaLio.Annotations.Table), out selectedNotes);

                                    foreach (DrawTableData drawTableData in tables)
                                    {
                                        Annotations.ITable table = drawTableData.Table;

                                        // Tables are only framed when selected; each is drawn in
                                        // the style it was queued with.
                                        if (!isAnnotationTool && selectedNotes != null && selectedNotes.ContainsKey(table))
                                        {
                                            TableDrawMethods.DrawSelectionControlFrame(table, scene, true, null);
                                        }
                                        DrawTable(scene, drawTableData.Table, drawTableData.SelectionStyle, drawTableData.TableColor);
                                    }
                                    tables.Clear();

                                    foreach (DrawHoleTableData drawHoleTableData in holeTables)
                                    {
                                        DrawHoleTable(scene, drawHoleTableData.HoleTable,
                                            drawHoleTableData.SelectionStyle, drawHoleTableData.HoleTableColor);
                                    }
                                    holeTables.Clear();

                                    scene.SelectedInternal.TryGetValue(typeof(OblaLio.Annotations.BarcodeLabel), out selectedNotes);

                                    foreach (DrawBarcodeLabelData drawBarcodeLabelData in barcodeLabels)
                                    {
                                        // Selection is checked on the queued label, while the
                                        // frame and the drawing use its master.
                                        Annotations.IBarcodeLabel barcodeLabel = drawBarcodeLabelData.BarcodeLabel.GetMaster<Annotations.IBarcodeLabel>();

                                        if (selectedNotes != null && selectedNotes.ContainsKey(drawBarcodeLabelData.BarcodeLabel))
                                        {
                                            BarcodeLabelDrawMethods.DrawSelectionControlFrame(barcodeLabel, scene);
                                        }
                                        DrawBarcodeLabel(scene, barcodeLabel, drawBarcodeLabelData.SelectionStyle, drawBarcodeLabelData.BarcodeLabelColor);
                                    }
                                    barcodeLabels.Clear();

                                }
                            }
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }

            /// <summary>
            /// Draws a note's optional selection fill, then its rasterized text, then the line
            /// geometry that the text produces. Hole table notes are left to the hole table.
            /// </summary>
            void DrawNote(GraphicsScene scene, Annotations.INote note, SelectionStyle selectionStyle,
                Color noteColor, bool isAnnotationTool, double blockInstanceScale)
            {
                // hole table notes are rendered by the hole table
                if (note is Annotations.IHoleTableNote)
                    return;

                Annotations.IText noteText = note.NoteText;
                Point3D origin = noteText.Origin;

                List<Pair<Point3D[], Color>> lines = new List<Pair<Point3D[], Color>>();
                Matrix localToMaster;
                localToMaster = note.TransformToModel;
                BoxUV boxUV = note.PlaneBox;
                if (boxUV.IsEmpty == false)
                {
                    // The fill is drawn for highlight or secondary styles always, and for primary
                    // only when no annotations tool is active; table notes never get it.
                    if (selectionStyle.IsHighlight || selectionStyle.IsSecondary || (selectionStyle.IsPrimary && !isAnnotationTool))
                    {
                        if (!(note is Annotations.ITableNote))
                        {
                            // The fill is blue with alpha 140 for secondary selection and 40
                            // otherwise.
                            int color = Color.FromArgb(selectionStyle.IsSecondary ? 140 : 40, Color.Blue).ToArgb();
                            Plane plane = new Plane(note.Frame.Origin, note.Frame.DirX, note.Frame.DirY);
                            Point3D p_0 = plane.Evaluate(boxUV[0, 0]).Point;
                            Point3D p_1 = plane.Evaluate(boxUV[1, 0]).Point;
                            Point3D p_2 = plane.Evaluate(boxUV[1, 1]).Point;
                            Point3D p_3 = plane.Evaluate(boxUV[0, 1]).Point;


                            GraphicsBufferPositionColored buffer = Gx.Device.DynamicPositionColored;
                            Gx.Device.DynamicSmall.Lock(4, buffer);
                            buffer[0] = new CustomVertex.PositionColored(p_0, color);
                            buffer[1] = new CustomVertex.PositionColored(p_1, color);
                            // The triangle strip goes (0,0), (1,0), (0,1), (1,1), so its two
                            // triangles cover the quad rather than crossing it.
                            buffer[2] = new CustomVertex.PositionColored(p_3, color);
                            buffer[3] = new CustomVertex.PositionColored(p_2, color);

                            Gx.Device.DynamicSmall.Unlock();

                            // The previous shader program is restored once this single draw call
                            // is done.
                            EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderPositionColored);
                            {
                                Gx.Device.SetAlphaScale(1.0f);

                                Gx.Device.BeginProgram();

                                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0,
                                    CustomVertex.PositionColored.StrideSize);

                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

                                Gx.Device.EndProgram();

                                Gx.Device.SetProgram(oldProgram);
                            }
                        }
                    }
                }
                // A baseline note of an ordinate dimension set to hide returns here, after any
                // selection fill has already been drawn.
                IDimensionPresentation dimPresentation = note.GetParent<IDimensionPresentation>();
                if (dimPresentation != null && dimPresentation.Dimension != null && dimPresentation.Dimension is IBaseOrdinateDimension)
                {
                    if (dimPresentation.HideBaselineNote)
                    {
                        return;
                    }
                }
                // Text rasterization must stay between BeginText and EndText; RenderText fills
                // lines with local-space line geometry and a colour for each piece.
                OblaLio.Rasterizer.RenderInfo info = new OblaLio.Rasterizer.RenderInfo(Gx.Device,
                    scene.PrinterGraphics,
                    Color.FromArgb(64, Color.Blue));
                OblaLio.Rasterizer.ScanLine.BeginText(scene.TransformInfo(localToMaster), info);


                OblaLio.Rasterizer.GlyphInfo glyph = new OblaLio.Rasterizer.GlyphInfo();
                RenderTextHelper.RenderText(graphicsDevice, noteText, origin, glyph, localToMaster, lines, noteColor, false);

                OblaLio.Rasterizer.ScanLine.EndText();

                if (lines.Count > 0)
                {
                    DetailSettingsHelper.GetSettings(note);
                    bool antiAliasingEnabled = scene.IsLineWeightEnabled;
                    double lineWeight;
                    double? lineScale;
                    LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin,
                        note, (scene == null ? null : scene.VisualOverrides), null,
                        false, out lineWeight, out lineScale, out _);
                    // With line weights disabled or a zero weight, lines are drawn at weight 0
                    // without anti-aliasing.
                    if (!antiAliasingEnabled || Accuracy.LengthIsZero(lineWeight))
                    {
                        lineWeight = 0;
                        antiAliasingEnabled = false;
                    }

                    // Points are moved into model space in place with localToMaster before
                    // drawing.
                    foreach (Pair<Point3D[], Color> linePair in lines)
                    {
                        Point3D[] newLine = linePair.First;
                        for (int j = 0; j < newLine.Length; j++)
                        {
                            linePair.First[j] = localToMaster * linePair.First[j];
                        }
                        // The weight is divided by the block instance scale: a weight of 0.5 at
                        // scale 2 is drawn as 0.25.
                        scene.DrawAnnotationLines(SystemLineStyleId.SystemSolidId, new Point3D[][][] { new Point3D[][] { linePair.First } },
                            false, antiAliasingEnabled,
                            lineWeight * (1 / blockInstanceScale), lineWeight * (1 / blockInstanceScale),
                            linePair.Second, SelectionStyle.None);
                    }
                }
            }

            /// <summary>
            /// Draws a table's highlighted cells, the hovered cell, the grid lines and the cell
            /// texts, and marks cells whose data source has an unknown property.
            /// </summary>
            void DrawTable(GraphicsScene scene, Annotations.ITable table, SelectionStyle selectionStyle, Color tableColor)
            {
                Annotations.ITableGrid g = table.Grid;
                IEvaluation dataSource = table.DataSource;

                // DrawInProgress stays true for the whole draw and is reset in finally, even if
                // drawing throws.
                g.DrawInProgress = true;
                try
                {
                    Matrix localToMaster;
                    localToMaster = table.TransformToModel;


                    // Fill the highlighted cells with a light blue
                    foreach (Annotations.SelectionInTable selection in table.HighlightedTiles)
                    {
                        foreach (Annotations.TableCell cell in selection.SelectedCells)
                        {
                            // A closed outline: origin, up by the cell height, across by the
                            // width, back down; the fifth point repeats the first. Points are
                            // built in table space, then moved to model space.
                            Point3D[] rectPts = new Point3D[5];
                            int colNum, rowNum;
                            g.TryGetColumnAndRowByCell(cell, out colNum, out rowNum);
                            double width = g.CellWidth(colNum, rowNum);
                            rectPts[0] = g.CellOrigin(colNum, rowNum);
                            rectPts[1] = rectPts[0];
                            rectPts[1].Y += g.CellHeight(colNum, rowNum);
                            rectPts[2] = rectPts[1];
                            rectPts[2].X += width;
                            rectPts[3] = rectPts[0];
                            rectPts[3].X += width;
                            rectPts[0] = table.TransformToModel * rectPts[0];
                            rectPts[1] = table.TransformToModel * rectPts[1];
                            rectPts[2] = table.TransformToModel * rectPts[2];
                            rectPts[3] = table.TransformToModel * rectPts[3];
                            rectPts[4] = rectPts[0];

                            // Fill the selected tiles
                            scene.FillRectangle(rectPts, System.Drawing.Color.FromArgb(80, 167, 176, 201), true, false);
                        }
                    }


                    // check to see if a table cell is being hovered
                    IPlane plane = null;
                    Annotations.IText highlightedText = null;
                    // Only the highlight style tests hover: the cursor ray is intersected with the
                    // table plane and the hit point is converted back to table space.
                    if (selectionStyle.IsHighlight)
                    {
                        ILine line = scene.CursorRay.Ray;
                        if (plane == null)
                        {
                            plane = new Plane(table.Frame.Origin, table.TransformToModel.DirX, table.TransformToModel.DirY);
                        }

                        Point3D clickPoint;
                        if (plane.TryGetPointInPlane(line, out clickPoint))
                        {
                            Point3D localPoint = table.TransformFromModel * clickPoint;
                            int col, row;
                            // if there is a hit, highlight the cell with the default hover color
                            if (g.TryGetTableCellByPoint(localPoint, out col, out row))
                            {
                                // highlightedText receives the hovered cell's text, if it was
                                // filled, so the unknown-property fill below skips that cell.
                                HighlightTableCell(table, plane, col, row, out highlightedText);
                            }
                        }
                    }

                    // render the grid lines
                    DetailSettingsHelper.GetSettings(table);
                    double lineWeight;
                    double? absoluteLineWeight;
                    double lineScale;
                    LineStyleHelper.GetEffectiveLineWeightByObjectType(table, UserDetailSettings.AnnotationType, LineWeight.Thin, null, out lineWeight, out absoluteLineWeight, out lineScale);

                    // Same rule as for notes: no line weight, or a zero weight, means a weight of
                    // 0 without anti-aliasing.
                    bool antiAliasingEnabled = scene.IsLineWeightEnabled;
                    if (!antiAliasingEnabled || Accuracy.LengthIsZero(lineWeight))
                    {
                        lineWeight = 0.0;
                        antiAliasingEnabled = false;
                    }

                    // The capacity is the two outer edges plus two edges per cell.
                    List<Point3D[]> outlineLines = new List<Point3D[]>(2 + 2 * g.Columns.Count * g.Rows.Count);

                    // The outline starts with the left edge and the top edge; each unmerged cell
                    // then adds its own right and bottom edges, which completes the grid.
                    Point3D pt1 = localToMaster * new Point3D(g.Origin.X, g.Origin.Y + g.Height, 0);
                    outlineLines.Add(new Point3D[] { localToMaster * new Point3D(g.Origin.X, g.Origin.Y, 0), pt1 });
                    outlineLines.Add(new Point3D[] { pt1, localToMaster * new Point3D(g.Origin.X + g.Width, g.Origin.Y + g.Height, 0) });

                    List<Pair<Point3D[], Color>> lines = new List<Pair<Point3D[], Color>>();
                    OblaLio.Rasterizer.RenderInfo info = new OblaLio.Rasterizer.RenderInfo(Gx.Device,
                        scene.PrinterGraphics,
                        Color.FromArgb(64, Color.Blue));
                    OblaLio.Rasterizer.ScanLine.BeginText(scene.TransformInfo(localToMaster), info);

                    OblaLio.Rasterizer.GlyphInfo glyph = new OblaLio.Rasterizer.GlyphInfo();
                    // Cells are walked column by column, starting at the top of each column and
                    // moving down by each row's height.
                    Point3D cellOrigin = new Point3D(g.Origin.X, g.Origin.Y + g.Height, 0);
                    for (int colNum = 0; colNum < g.Columns.Count; colNum++)
                    {
                        Annotations.TableColumn colDef = g.Columns[colNum];
                        for (int rowNum = 0; rowNum < g.Rows.Count; rowNum++)
                        {
                            Annotations.TableRow rowDef = g.Rows[rowNum];
                            Annotations.TableCell cell;
                            // Render the border for non-merged-cell table cells
                            if (g.TryGetTableCell(colNum, rowNum, out cell) && !cell.HorzMerge && !cell.VertMerge)
                            {
                                double width = g.CellWidth(colNum, rowNum);
                                double height = g.CellHeight(colNum, rowNum);
                                pt1 = localToMaster * new Point3D(cellOrigin.X + width, cellOrigin.Y - height, 0);
                                outlineLines.Add(new Point3D[] { localToMaster * new Point3D(cellOrigin.X + width, cellOrigin.Y, 0), pt1 });
                                outlineLines.Add(new Point3D[] { pt1, localToMaster * new Point3D(cellOrigin.X, cellOrigin.Y - height, 0) });
                                // The cell at ActiveColumn and ActiveRow has its border drawn but
                                // its text is not rendered here.
                                if (table.ActiveColumn != colNum || table.ActiveRow != rowNum)
                                {
                                    RenderTextHelper.RenderText(graphicsDevice, cell.Text, cell.Text.Origin, glyph, localToMaster, lines, tableColor, false);
                                }

                                // mark the cell if its data source refers to an unknown property
                                if (cell.DataSource != null && cell.Text != highlightedText
                                    && cell.DataSource.DataSourceHasUnknownProperty(dataSource))
                                {
                                    // The plane is built only when hover testing has not already
                                    // made it.
                                    if (plane == null)
                                    {
                                        plane = new Plane(table.Frame.Origin, table.TransformToModel.DirX, table.TransformToModel.DirY);
                                    }
                                    ColorAnnotationText(table, plane, cell.Text,
                                        Color.FromArgb(40, RenderTextHelper.BrokenTextColor));
                                }
                            }
                            // The row height is subtracted for every row, merged or not, so later
                            // cells keep their positions.
                            cellOrigin.Y -= rowDef.Height;
                        }
                        cellOrigin.X += colDef.Width;
                        // Each new column starts again at the table's top edge.
                        cellOrigin.Y = g.Origin.Y + g.Height;
                    }
                    OblaLio.Rasterizer.ScanLine.EndText();

                    scene.DrawAnnotationLines(SystemLineStyleId.SystemSolidId, new Point3D[][][] { outlineLines.ToArray() },
                        false, antiAliasingEnabled,
                        lineWeight, lineWeight, tableColor, SelectionStyle.None);
                }
                finally
                {
                    g.DrawInProgress = false;
                }
            }
            /// <summary>
            /// Fills the text box of the cell at (col, row) with translucent blue and returns that
            /// text; for an implicit reference table, only text with editable fields is filled.
            /// Otherwise highlightedText stays null.
            /// </summary>
            static void HighlightTableCell(Annotations.ITable table, IPlane plane, int col, int row,
                out Annotations.IText highlightedText)
            {
                highlightedText = null;
                Annotations.TableCell cell;

                if (table.Grid.TryGetTableCell(col, row, out cell))
                {
                    Annotations.IText text = cell.Text;

                    if (!(table is IImplicitReferenceTable) || text.HasEditableFields)
                    {
                        Color blendColor = Color.FromArgb(40, Color.Blue);
                        blendColor = ColorAnnotationText(table, plane, text, blendColor);
                        highlightedText = text;
                    }
                }
            }

            /// <summary>
            /// Turns the text's origin and size into a box on the plane by scaling with the
            /// annotation's model scale, then fills it. Example: origin (2, 3), width 10, height 4
            /// at scale 0.5 gives U from 1 to 6 and V from 1.5 to 3.5.
            /// </summary>
            internal static Color ColorAnnotationText(Annotations.IAnnotation annotation, IPlane plane, Annotations.IText text, Color fillColor)
            {
                Point3D origin = text.Origin;
                double width = text.Width;
                double height = text.Height;

                double s = annotation.TransformToModelScale;
                double x = s * origin.X;
                double y = s * origin.Y;
                double w = s * width;
                double h = s * height;

                return ColorBox(new BoxUV(new Interval(x, x + w), new Interval(y, y + h)), plane, fillColor);
            }
            /// <summary>
            /// Fills a plane box with one colour as a four-vertex triangle strip and returns
            /// fillColor unchanged.
            /// </summary>
            internal static Color ColorBox(BoxUV box, IPlane plane, Color fillColor)
            {
                DxWrapper.Generic.GraphicsBuffer<CustomVertex.PositionColored> gBuffer = new DxWrapper.Generic.GraphicsBuffer<CustomVertex.PositionColored>(4);
                int color = fillColor.ToArgb();

                GraphicsBufferPositionColored buffer = Gx.Device.DynamicPositionColored;
                Gx.Device.DynamicSmall.Lock(4, buffer);
                // The strip goes (0,0), (1,0), (0,1), (1,1), so its two triangles cover the box.
                buffer[0] = new CustomVertex.PositionColored(plane.Evaluate(box[0, 0]).Point, color);
                buffer[1] = new CustomVertex.PositionColored(plane.Evaluate(box[1, 0]).Point, color);
                buffer[2] = new CustomVertex.PositionColored(plane.Evaluate(box[0, 1]).Point, color);
                buffer[3] = new CustomVertex.PositionColored(plane.Evaluate(box[1, 1]).Point, color);

                Gx.Device.DynamicSmall.Unlock();

                // The previous shader program is put back after the draw, so callers keep their
                // own program.
                EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderPositionColored);
                {
                    Gx.Device.SetAlphaScale(1.0f);

                    Gx.Device.BeginProgram();

                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0,
                        CustomVertex.PositionColored.StrideSize);

                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

                    Gx.Device.EndProgram();

                    Gx.Device.SetProgram(oldProgram);
                }

                return fillColor;
            }

        }
    }
}
