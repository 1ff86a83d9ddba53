/*
 * Supports three editing tasks: recording which faces, surface directions and per-face lists of
 * value-and-curve pairs make up an edit-blend set, together with a sketch that is pruned section
 * by section; tracking the sketch curves and sketches made for faces that a helper reports as
 * fillet faces, refreshing them from the face's cross section or discarding them when the face is
 * gone; and building cached UI commands for inserting blocks and removing symbol library paths.
 * Block commands carry thumbnail images drawn with GDI+ from the block's curves, note outlines and
 * nested instances. Several caches are static and shared by every BlockManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using Matrix = OblaLio.Geometry.Matrix;
namespace OblaLio
{


    /// <summary>
    /// Both fields are public and unset by default, so sets and editBlendToolObj stay null until a
    /// caller assigns them; Name always returns the same caption.
    /// </summary>
    public struct EditBlendState : IUIState
    {
        public List<EditBlendSet> sets;
        public object editBlendToolObj;
        public string Name { get { return "Edit Blend"; } }
    }

    /// <summary>
    /// Being a struct that holds only references, a copy made by assignment shares the same lists
    /// and sketch, so pruning through one copy changes what every copy sees; the default value has
    /// all fields null.
    /// </summary>
    public struct EditBlendSet
    {
        private readonly IEditBlendSketch sketch;
        private readonly List<INominalFace> faces;
        private readonly List<UorV> surfaceDirs;
        private readonly List<IList<Pair<double, ITrimmedCurve>>> baseKnotsAndGrids;

        /// <summary>
        /// Used only by Clone: the outer list and each inner list are new, but their elements and
        /// the given sketch are reused rather than rebuilt.
        /// </summary>
        private EditBlendSet(IList<INominalFace> faces, IList<UorV> surfaceDirs,
                             IList<IList<Pair<double, ITrimmedCurve>>> grids, IEditBlendSketch sketch)
        {
            this.faces = new List<INominalFace>(faces);
            this.surfaceDirs = new List<UorV>(surfaceDirs);
            baseKnotsAndGrids = new List<IList<Pair<double, ITrimmedCurve>>>();
            foreach (var grid in grids)
                baseKnotsAndGrids.Add(new List<Pair<double, ITrimmedCurve>>(grid));
            this.sketch = sketch;
        }
        /// <summary>
        /// Copies the inputs the same way as the private constructor, then builds a fresh sketch
        /// from the faces and the copied grids.
        /// </summary>
        public EditBlendSet(IList<INominalFace> faces, IList<UorV> surfaceDirs,
                            IList<IList<Pair<double, ITrimmedCurve>>> grids)
        {
            this.faces = new List<INominalFace>(faces);
            this.surfaceDirs = new List<UorV>(surfaceDirs);
            baseKnotsAndGrids = new List<IList<Pair<double, ITrimmedCurve>>>();
            foreach (var grid in grids)
                baseKnotsAndGrids.Add(new List<Pair<double, ITrimmedCurve>>(grid));
            sketch = EditBlendSketch.GetSketch(faces, baseKnotsAndGrids);
        }

        public IEditBlendSketch Sketch
        {
            get { return sketch; }
        }
        /// <summary>
        /// The getters hand out the internal lists themselves, so callers that modify them change
        /// this set's state directly.
        /// </summary>
        public List<INominalFace> Faces
        {
            get { return faces; }
        }
        public List<UorV> SurfaceDirs
        {
            get { return surfaceDirs; }
        }
        public List<IList<Pair<double, ITrimmedCurve>>> BaseKnotsAndGrids
        {
            get { return baseKnotsAndGrids; }
        }

        /// <summary>
        /// Removing entries from the clone's grids leaves the original's grids untouched, but the
        /// sketch object is shared, so a section removed through the clone's sketch is gone from
        /// the original's too.
        /// </summary>
        public EditBlendSet Clone()
        {
            return new EditBlendSet(faces, surfaceDirs, baseKnotsAndGrids, sketch);
        }



        public INominalBody ParentLoftBody
        {
            get
            {
                INominalBody parent;
                // Yields the nominal body common to all faces, or null when the helper reports
                // that none exists.
                return NominalHelper.TryGetCommonNominalBody(faces, out parent) ? parent : null;
            }
        }

        /// <summary>
        /// Removes targeted sections from the sketch
        /// </summary>
        /// <param name="sections">zero-based indices</param>
        public bool PreparedBlendPlaneToDelete(ICollection<int> sections)
        {
            // The input is copied and sorted ascending so that subtracting i below accounts for
            // the entries already removed; for sections {4, 1} the order is [1, 4], so index 1
            // goes first and then index 3, which is where the original fourth entry has moved;
            // duplicates are not merged, so {2, 2} removes indices 2 and 1.
            var indices = new List<int>(sections);
            indices.Sort();

            for (var i = 0; i < indices.Count; i++)
            {
                var index = indices[i] - i;
                // Walks faces.Count grids, so baseKnotsAndGrids must have at least as many entries
                // as faces; a grid too short for the index is left as it is.
                for (var j = 0; j < faces.Count; j++)
                {
                    if (baseKnotsAndGrids[j].Count > index)
                        baseKnotsAndGrids[j].RemoveAt(index);
                }
                // The sketch section is removed for every index, whether or not any grid had an
                // entry there.
                Sketch.RemoveSection(indices[i] - i);
            }
            // Always reports success.
            return true;
        }
    }

    /// <summary>
    /// v12.1:Build 6 内部创建圆角
    /// </summary>
    public class InternalRound
    {

        /// <summary>
        /// 圆角草图线与圆角草图面的关系
        /// </summary>
        public Dictionary<ISketchCurve, ITrimmedCurve> SketCurveToCurve
        {
            get { return sketCurveToCurve; }
            set { sketCurveToCurve = value; }
        }

        /// <summary>
        /// 圆角草图线与圆角面：1对1
        /// </summary>
        public Dictionary<ISketchCurve, INominalFace> RoundCurveToFace
        {
            get { return roundCurveToFace; }
            set { roundCurveToFace = value; }
        }

        /// <summary>
        /// 圆角草图线与圆角半径
        /// </summary>
        public Dictionary<ISketchCurve, double> RoundCurveToRadius
        {
            get { return roundCurveToRadius; }
            set { roundCurveToRadius = value; }
        }

        /// <summary>
        /// 圆角草图集合
        /// </summary>
        public ICollection<IEvaluation> RoundSketches
        {
            get { return roundSketches; }
            set { roundSketches = value; }
        }

        /// <summary>
        /// 圆角草图线集合
        /// </summary>
        public ICollection<ISketchCurve> RoundSketchCurves
        {
            get { return roundSketchCurves; }
            set { roundSketchCurves = value; }
        }

        /// <summary>
        /// 轨迹集合
        /// </summary>
        public ICollection<ITrimmedCurve> RoundCurves
        {
            get { return roundCurves; }
            set { roundCurves = value; }
        }

        /// <summary>
        /// 退出内部创建圆角功能
        /// </summary>
        /// <param name="window"></param>
        public void ClearInternalRoundData(IInteractionWindow window)
        {
            // Only when round sketch curves exist and something is selected: the selection is
            // rebuilt without those curves before they are deleted below, so deleted curves do not
            // remain selected.
            if (RoundSketchCurves.Count > 0 && window.RootContext.Selection.Count > 0)
            {
                // This local shadows the roundSketches field; it starts as a copy of the
                // selection, not of the round sketches.
                ICollection<IEvaluation> roundSketches = new Set<IEvaluation>(window.RootContext.Selection);
                foreach (var sel in window.RootContext.Selection)
                {
                    ISketchCurve sketchCurve = sel as ISketchCurve;
                    if (sketchCurve != null && RoundSketchCurves.Contains(sketchCurve))
                        roundSketches.Remove(sel);
                }
                window.RootContext.Selection = roundSketches;
            }

            // The curve, radius and face maps are emptied; SketCurveToCurve is not touched by this
            // method.
            if (RoundCurves.Count > 0)
                RoundCurves.Clear();
            if (RoundCurveToRadius.Count > 0)
                RoundCurveToRadius.Clear();
            if (RoundCurveToFace.Count > 0)
                RoundCurveToFace.Clear();
            // Sketch curves are deleted before their sketches, skipping any already deleted, and
            // each collection is emptied afterwards.
            if (RoundSketchCurves.Count > 0)
            {
                foreach (var sketchCurve in RoundSketchCurves)
                {
                    if (!sketchCurve.IsDeleted)
                        sketchCurve.Delete();
                }
                RoundSketchCurves.Clear();
            }
            if (RoundSketches.Count > 0)
            {
                foreach (var roundSketch in RoundSketches)
                {
                    if (!roundSketch.IsDeleted)
                        roundSketch.Delete();
                }
                RoundSketches.Clear();
            }

        }

        /// <summary>
        /// Refreshes only entries whose face is present, not deleted and still a fillet face; other
        /// entries are left in place.
        /// </summary>
        public void UpdateInternalRoundCurve()
        {
            if (RoundCurveToFace.Count > 0)
            {
                foreach (var curveToFace in CollectionHelper.Copy(RoundCurveToFace.Keys))
                {
                    INominalFace face;
                    RoundCurveToFace.TryGetValue(curveToFace, out face);
                    if (face != null && !face.IsDeleted && Fillet3DHelper.IsFilletFace(face))
                    {
                        UpdateInternalCurve(curveToFace);
                    }

                }
            }
        }

        public void UpdateInternalRoundData()
        {
            if (RoundCurveToFace.Count > 0)
            {
                // Iterates over a copy of the keys because RemoveInternalRound removes keys from
                // RoundCurveToFace during the loop, which would break enumeration of the live
                // collection.
                foreach (var curveToFace in CollectionHelper.Copy(RoundCurveToFace.Keys))
                {
                    INominalFace face;
                    RoundCurveToFace.TryGetValue(curveToFace, out face);
                    // A deleted face or one that is no longer a fillet face removes the entry; a
                    // surviving face refreshes it; an entry whose face is null matches neither
                    // branch and is kept.
                    if (face != null && (face.IsDeleted || !Fillet3DHelper.IsFilletFace(face)))
                    {
                        RemoveInternalRound(curveToFace);
                    }
                    else
                    {
                        if (face != null && !face.IsDeleted)
                            UpdateInternalCurve(curveToFace);
                    }

                }
            }
        }

        /// <summary>
        /// Drops the curve from every map and collection except SketCurveToCurve, removes and
        /// deletes its parent sketch, then the curve itself; sketCurve.Parent is dereferenced, so
        /// it must not be null.
        /// </summary>
        public void RemoveInternalRound(ISketchCurve sketCurve)
        {
            RoundCurveToFace.Remove(sketCurve);
            RoundCurveToRadius.Remove(sketCurve);
            RoundCurves.Remove(sketCurve.TrimmedCurve);

            RoundSketches.Remove(sketCurve.Parent);
            if (!sketCurve.Parent.IsDeleted)
                sketCurve.Parent.Delete();

            RoundSketchCurves.Remove(sketCurve);
            if (!sketCurve.IsDeleted)
                sketCurve.Delete();
        }

        /// <summary>
        /// A missing key leaves face null and passes it to the helper; when cross sections are
        /// produced, each returned curve is assigned in turn, so with several results the last one
        /// remains, and the returned radii are not stored in RoundCurveToRadius.
        /// </summary>
        public void UpdateInternalCurve(ISketchCurve sketCurve)
        {
            INominalFace face = null;
            RoundCurveToFace.TryGetValue(sketCurve, out face);
            ICollection<KeyValuePair<ITrimmedCurve, double>> curvesAndRadius = new List<KeyValuePair<ITrimmedCurve, double>>();
            if (Fillet3DHelper.TryCreateCrossSections(face, 1, out curvesAndRadius))
            {
                // 更新圆角草图线
                foreach (var curveAndRadius in curvesAndRadius)
                    sketCurve.TrimmedCurve = curveAndRadius.Key;
            }
        }

        /// <summary>
        /// No method in this class reads this map; it is reachable only through SketCurveToCurve.
        /// </summary>
        private Dictionary<ISketchCurve, ITrimmedCurve> sketCurveToCurve = new Dictionary<ISketchCurve, ITrimmedCurve>();
        // 圆角草图线与圆角草图面
        private Dictionary<ISketchCurve, INominalFace> roundCurveToFace = new Dictionary<ISketchCurve, INominalFace>();
        // 圆角草图线与圆角半径
        private Dictionary<ISketchCurve, double> roundCurveToRadius = new Dictionary<ISketchCurve, double>();
        /// <summary>
        /// v12.1:Build 6 内部圆角
        /// 圆角草图集合
        /// </summary>
        ICollection<IEvaluation> roundSketches = new Set<IEvaluation>();
        /// <summary>
        ///  v12.1:Build 6 内部圆角
        /// 圆角草图线集合 
        /// </summary>
        ICollection<ISketchCurve> roundSketchCurves = new Set<ISketchCurve>();

        /// <summary>
        /// Holds trajectory curves; RemoveInternalRound removes the curve currently attached to the
        /// sketch curve.
        /// </summary>
        ICollection<ITrimmedCurve> roundCurves = new Set<ITrimmedCurve>();
    }
    /// <summary>
    /// Local block commands are cached per instance and named with the window id, while external
    /// block commands and library removal commands live in static dictionaries shared by all
    /// instances.
    /// </summary>
    public class BlockManager
    {
        /// <summary>
        /// Cleared lazily by the CurrentBlock getter once the block reports itself deleted.
        /// </summary>
        private IBlock currentBlock;
        private IInteractionWindow window;
        /// <summary>
        /// All blocks that can be inserted in the current context, keyed by resolved monikers
        /// </summary>
        public static IDictionary<Pair<bool, Pair<IMoniker<IBlock>, string>>, UICommand> ExternalBlockInfoMap
        {
            get
            {
                return externalBlockInfoMap;
            }
        }

        /// <summary>
        /// All blocks that can be inserted in the current context, keyed by resolved monikers
        /// </summary>
        public IDictionary<Pair<bool, Pair<IMoniker<IBlock>, string>>, UICommand> LocalBlockInfoMap
        {
            get
            {
                return localBlockInfoMap;
            }
        }

        /// <summary>
        /// Reads and writes the search path stored in the default user settings.
        /// </summary>
        public static StringCollection ExternalSymbolFiles
        {
            get
            {
                return UserSettings.Default.SymbolFileSearchPath;
            }
            set
            {
                UserSettings.Default.SymbolFileSearchPath = value;
            }
        }

        /// <summary>
        /// Builds a new collection and assigns it back so the settings property receives a new
        /// instance instead of being changed in place; StringCollection.Remove drops only the first
        /// matching path.
        /// </summary>
        public static void RemoveDocPath(string docPath)
        {
            StringCollection sc = new StringCollection();
            foreach (string path in ExternalSymbolFiles)
                sc.Add(path);
            sc.Remove(docPath);
            ExternalSymbolFiles = sc;
        }

        /// <summary>
        /// Appends without checking for an existing entry, so the same path can be listed twice.
        /// </summary>
        public static void AddDocPath(string docPath)
        {
            StringCollection sc = new StringCollection();
            foreach (string path in ExternalSymbolFiles)
                sc.Add(path);
            sc.Add(docPath);
            ExternalSymbolFiles = sc;
        }

        public IBlock CurrentBlock
        {
            get
            {
                // A deleted block is forgotten here so later reads return null without checking
                // again.
                if (currentBlock != null && currentBlock.IsDeleted)
                {
                    currentBlock = null;
                    return null;
                }
                return currentBlock;
            }
            set
            {
                currentBlock = value;
            }
        }

        IDictionary<Pair<bool, Pair<IMoniker<IBlock>, string>>, UICommand> localBlockInfoMap = new Dictionary<Pair<bool, Pair<IMoniker<IBlock>, string>>, UICommand>();

        /// <summary>
        /// Thumbnail edge lengths in pixels: the small image has a transparent background, the
        /// large one a white background with a border.
        /// </summary>
        private static readonly int SmallSize = 32;
        private static readonly int LargeSize = 80;

        public BlockManager(IInteractionWindow window)
        {
            this.window = window;
        }

        /// <summary>
        /// Find the 0-based index for this block relative to the other IBlock children of its parent
        /// </summary>
        /// <param name="block"></param>
        public static int GetBlockIndex(IBlock block)
        {
            // Returns -1 for a null block and, through IndexOf, for a block not among its parent's
            // block children; the parent is dereferenced, so it must be set.
            if (block == null)
                return -1;
            IList<IBlock> blocks = block.Parent.GetChildren<IBlock>();
            return blocks.IndexOf(block);
        }

        /// <summary>
        /// Keys pair a flag that is true for local blocks with a block moniker and a string; these
        /// maps are shared across all windows.
        /// </summary>
        static IDictionary<Pair<bool, Pair<IMoniker<IBlock>, string>>, UICommand> externalBlockInfoMap = new Dictionary<Pair<bool, Pair<IMoniker<IBlock>, string>>, UICommand>();
        static IDictionary<string, UICommand> externalSymbolLibrariesRemoveCommands = new Dictionary<string, UICommand>();

        public static IDictionary<string, UICommand> ExternalSymbolLibrariesRemoveCommands
        {
            get
            {
                return externalSymbolLibrariesRemoveCommands;
            }
        }

        /// <summary>
        /// Returns the cached command for a path when present, ignoring the index and handlers
        /// passed this time; otherwise the name depends only on the slot, so index0 = 2 gives
        /// "DeleteSymbolLib_d_3". An existing command of that name belongs to whatever path held
        /// the slot before, so it is unregistered and its path's cache entry dropped. Always
        /// returns true.
        /// </summary>
        public static bool TryGetRemoveSymbolLibraryCommand(int index0, string docPath,
           UICommandEventHandler executeHandler, EventHandler updateHandler, out UICommand command)
        {
            UICommand ucCommand;
            if (!externalSymbolLibrariesRemoveCommands.TryGetValue(docPath, out ucCommand))
            {
                string commandName = string.Format("DeleteSymbolLib_{0}_{1}", 'd', index0 + 1);

                UICommand currCommand = UICommandManager.Instance.GetUICommand(commandName);
                if (currCommand != null)
                {
                    UICommandManager.Instance.RemoveUICommand(currCommand);
                    string oldPath = currCommand.Tag as string;
                    if (oldPath != null)
                        externalSymbolLibrariesRemoveCommands.Remove(oldPath);
                }
                // The path is kept in Tag so a later replacement at the same slot can find and
                // drop this cache entry.
                ucCommand = new UICommand { CommandName = commandName, Text = docPath, Hint = docPath, Tag = docPath };
                ucCommand.Execute += executeHandler;
                ucCommand.Update += updateHandler;
                ucCommand.Enabled = true;
                externalSymbolLibrariesRemoveCommands.Add(docPath, ucCommand);
            }
            command = ucCommand;
            return true;
        }
        /// <summary>
        /// Chooses the local or shared external cache from block.First and returns a cached command
        /// when present. Otherwise it resolves the moniker, failing when that yields null, renders
        /// both thumbnails, and names the command: window id 5 with block index 3 gives
        /// "SelectBlock_5_0_3", while an external block with index0 = 0 and index1 = 2 gives
        /// "SelectBlock_x_1_2".
        /// </summary>
        public bool TryGetInsertSymbolCommand(int index0, int index1, IEvalContext context, Pair<bool, Pair<IMoniker<IBlock>, string>> block,
            UICommandEventHandler executeHandler, EventHandler updateHandler, out UICommand command)
        {
            command = null;
            bool isLocalBlock = block.First;
            IDictionary<Pair<bool, Pair<IMoniker<IBlock>, string>>, UICommand> currBlockInfoMap = isLocalBlock ? localBlockInfoMap : externalBlockInfoMap;
            if (!currBlockInfoMap.TryGetValue(block, out command))
            {
                IBlock blk = block.Second.First.Resolve(context);
                if (blk == null)
                    return TryGetHelper.Failed(out command);
                Image smallImage = ExtractImageFromBlock(blk, SmallSize, false);
                Image largeImage = ExtractImageFromBlock(blk, LargeSize, true);
                int id = window.Id;
                string commandName = string.Empty;
                if (isLocalBlock)
                {
                    commandName = string.Format("SelectBlock_{0}_{1}_{2}", id, 0, GetBlockIndex(blk));
                }
                else
                {
                    commandName = string.Format("SelectBlock_{0}_{1}_{2}", 'x', index0 + 1, index1);
                }
                UICommand currCommand = UICommandManager.Instance.GetUICommand(commandName);
                // A name clash replaces an older local command, but for an external block the call
                // fails and the images just rendered are disposed, since no command will own them.
                if (currCommand != null)
                {
                    if (isLocalBlock)
                        UICommandManager.Instance.RemoveUICommand(currCommand);
                    else
                    {
                        smallImage.Dispose();
                        largeImage.Dispose();
                        return TryGetHelper.Failed(out command);
                    }
                }
                currCommand = new UICommand { CommandName = commandName, Text = CaptionHelper.GetName(blk, true), Hint = CaptionHelper.GetName(blk, true), Image = smallImage, LargeImage = largeImage, Tag = block };
                currCommand.Execute += executeHandler;
                currCommand.Update += updateHandler;
                currBlockInfoMap.Add(block, currCommand);
                command = currCommand;
            }
            //需要更新上次加载的图签名称
            else if (isLocalBlock)
            {
                IBlock blk = block.Second.First.Resolve(context);
                if (blk != null)
                {
                    command.Text = CaptionHelper.GetName(blk, true);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the block children of the context's presentation.
        /// </summary>
        public static IList<IBlock> CurrentDocumentBlocks(IInteractionContext context)
        {
            return context.Presentation.GetChildren<IBlock>();
        }

        /// <summary>
        /// Gathers the block's sketch curves, a four-segment outline of each note's text box and,
        /// recursively, the curves of nested block instances, all transformed by inputMatrix, while
        /// growing box to enclose them. It returns false only for a null block.
        /// </summary>
        static bool TryExtractTrimmedCurvesFromBlock(Matrix inputMatrix, IBlock block, out List<ITrimmedCurve> curves, out Box box)
        {
            curves = new List<ITrimmedCurve>();
            box = Box.Empty;
            if (block == null)
                return false;
            foreach (ISketchCurve childSketchCurve in block.GetChildren<ISketchCurve>())
            {
                ITrimmedCurve trimmedCurve = TrimmedCurve.Create(childSketchCurve.TrimmedCurve, inputMatrix);
                Box curveBox = trimmedCurve.GetBoundingBox(Matrix.Identity);
                box = box + curveBox;
                curves.Add(trimmedCurve);
            }
            foreach (OblaLio.Annotations.INote note in block.GetChildren<OblaLio.Annotations.INote>())
            {
                Point3D a1;
                Point3D corner;
                Point3D corner2;
                Point3D point;
                note.NoteText.GetNominalTextBox(0.0, note.TransformToModel, out a1, out corner, out corner2, out point);
                // Skips text boxes where adjacent corners coincide, so no zero-length segment is
                // made; the four segments join a1, corner, point and corner2 into a closed
                // outline.
                if (!(a1 == corner) && !(a1 == corner2) && !(corner2 == point) && !(point == corner))
                {
                    LineSegment lineSegment = new LineSegment(a1, corner);
                    LineSegment lineSegment2 = new LineSegment(a1, corner2);
                    LineSegment lineSegment3 = new LineSegment(corner2, point);
                    LineSegment lineSegment4 = new LineSegment(point, corner);
                    foreach (ITrimmedCurve item in Walk.Over<ITrimmedCurve>(lineSegment, lineSegment2, lineSegment3, lineSegment4))
                    {
                        ITrimmedCurve transformedSegment = TrimmedCurve.Create(item, inputMatrix);
                        box += transformedSegment.GetBoundingBox(Matrix.Identity);
                        curves.Add(transformedSegment);
                    }
                }
            }
            foreach (IBlockInstance blockInstance in block.GetChildren<IBlockInstance>())
            {
                Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(blockInstance.BlockOccurrence);
                List<ITrimmedCurve> nestedCurves;
                Box nestedBox;
                // Nested geometry goes through the outer matrix composed with the instance's
                // transform from its master; the call fails only when the instance's block is
                // null, and that instance is then skipped.
                if (TryExtractTrimmedCurvesFromBlock(inputMatrix * transformFromMaster, blockInstance.Block, out nestedCurves, out nestedBox))
                {
                    curves.AddRange(nestedCurves);
                    box += nestedBox;
                }
            }
            return true;
        }

        /// <summary>
        /// Fits the block's geometry into a size-by-size square at 90% of its edge and centres it.
        /// With a largest box edge of 200 and size 32 the scale is 32 / 200 * 0.9 = 0.144, an axis
        /// of that length becomes 28.8 and its offset (32 - 28.8) / 2 = 1.6. Only X and Y are
        /// drawn.
        /// </summary>
        static Image ExtractImageFromBlock(IBlock block, int size, bool whiteBackground)
        {
            Box box = new Box();
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            TryExtractTrimmedCurvesFromBlock(Matrix.Identity, block, out curves, out box);
            // An empty or zero-size box is replaced by a unit cube centred on the origin, which
            // keeps the scale below finite.
            if (box.IsEmpty || box.MaxEdgeLength == 0.0)
                box = new Box(-0.5, -0.5, -0.5, 0.5, 0.5, 0.5);
            double margin = 0.9;
            Matrix transform = Matrix.CreateScale((size / box.MaxEdgeLength) * margin);
            Box scaledBox = transform * box;
            double dx = (size - scaledBox.Size.X) / 2;
            double dy = (size - scaledBox.Size.Y) / 2;
            Point3D min = scaledBox.Min;
            // Scaling comes first, then the translation moves the scaled minimum corner to the
            // centring offsets.
            Matrix imageTransform = Matrix.CreateTranslation(-min.X + dx, -min.Y + dy, 0) * transform;
            Bitmap image = new Bitmap(size, size);
            System.Drawing.Graphics gdiGraphics = System.Drawing.Graphics.FromImage(image);
            gdiGraphics.SmoothingMode = SmoothingMode.HighQuality;
            if (whiteBackground)
            {
                gdiGraphics.Clear(Color.White);
                using (Pen borderPen = new Pen(Color.FromArgb(220, 220, 220)))
                {
                    gdiGraphics.DrawRectangle(borderPen, 0, 0, size - 1, size - 1);
                }
            }
            foreach (ITrimmedCurve originalCurve in curves)
            {
                GraphicsPath path = new GraphicsPath();
                ITrimmedCurve imageCurve = TrimmedCurve.Create(originalCurve, imageTransform);
                // A full circle is drawn as an ellipse from its bounding box; every other curve is
                // drawn as a polyline, and one with fewer than two points adds nothing to the
                // path.
                if (imageCurve.IsGeometry<ICircle>() && TrimmedCurve.IsPeriodic(imageCurve))
                {
                    Box circleBox = imageCurve.GetBoundingBox(Matrix.Identity);
                    path.AddEllipse((float)circleBox.Min.X, (float)circleBox.Min.Y, (float)circleBox.Size.X, (float)circleBox.Size.Y);
                }
                else
                {
                    Point3D[] polyline = imageCurve.GetPolyline(GraphicsSceneContext.TessellationQuality);
                    for (int i = 1; i < polyline.Length; i++)
                    {
                        PointF firstGdiPoint = new PointF((float)polyline[i - 1].X, (float)polyline[i - 1].Y);
                        PointF secondGdiPoint = new PointF((float)polyline[i].X, (float)polyline[i].Y);
                        path.AddLine(firstGdiPoint, secondGdiPoint);
                    }
                }
                using (Pen pen = new Pen(Color.Black))
                {
                    gdiGraphics.DrawPath(pen, path);
                }
                path.Dispose();
            }
            gdiGraphics.Dispose();
            // Rotate180FlipX amounts to a vertical flip, so a model's upward Y axis appears upward
            // in GDI+'s downward-growing image coordinates.
            image.RotateFlip(RotateFlipType.Rotate180FlipX);
            return image;
        }



    }
}
