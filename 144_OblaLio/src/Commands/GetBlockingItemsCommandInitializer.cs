using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a GetBlockingItemsCommand: the blockings (as a script selection), the kind of item and the
    /// two points of the box; after it runs, the items found.
    /// </summary>
    public class GetBlockingItemsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlocking> blockings;
        private readonly BlockingType type;

        public GetBlockingItemsCommandInitializer(IInteractionWindow window, ICollection<IBlocking> blockings, OblaLio.Api.V23.Scripting.Commands.BlockingType type, Point3D start, Point3D end, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockings = blockings ?? new List<IBlocking>();
            // The API's item kinds are the block modeler's, in the same order.
            this.type = (BlockingType)(int)type;
            Start = start;
            End = end;
            Blocks = new List<IBlockVolume>();
            Faces = new List<IBlockFace>();
            Edges = new List<IBlockEdge>();
            Vertices = new List<IBlockVertex>();
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blockings.Cast<IEvaluation>().ToList());
        }

        public GetBlockingItemsCommandInitializer(IInteractionWindow window, OblaLio.Api.V23.Scripting.Commands.BlockingType type, Point3D start, Point3D end, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blockings = new List<IBlocking>();
            this.type = (BlockingType)(int)type;
            Start = start;
            End = end;
            Blocks = new List<IBlockVolume>();
            Faces = new List<IBlockFace>();
            Edges = new List<IBlockEdge>();
            Vertices = new List<IBlockVertex>();
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(new List<IEvaluation>());
        }

        /// <summary>The blockings searched, as the script selects them.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        /// <summary>One corner of the box.</summary>
        public Point3D Start { get; private set; }

        /// <summary>The opposite corner of the box.</summary>
        public Point3D End { get; private set; }

        /// <summary>The block volumes found.</summary>
        public ICollection<IBlockVolume> Blocks { get; private set; }

        /// <summary>The block faces found.</summary>
        public ICollection<IBlockFace> Faces { get; private set; }

        /// <summary>The block edges found.</summary>
        public ICollection<IBlockEdge> Edges { get; private set; }

        /// <summary>The block vertices found.</summary>
        public ICollection<IBlockVertex> Vertices { get; private set; }

        public override ICommand GetCommand()
        {
            Blocks.Clear();
            Faces.Clear();
            Edges.Clear();
            Vertices.Clear();
            return new GetBlockingItemsCommand(window ?? InteractionWindow.ActiveWindow, blockings, type, Start, End, Blocks, Faces, Edges, Vertices);
        }
    }
}
