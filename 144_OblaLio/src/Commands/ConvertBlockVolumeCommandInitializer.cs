using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.BlockModeler;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertBlockVolumeCommand: the block volumes and sweep faces (as script selections), the
    /// conversion and the element shape.
    /// </summary>
    public class ConvertBlockVolumeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockVolume> volumes;
        private readonly ICollection<IBlockFace> sweepFaces;

        public ConvertBlockVolumeCommandInitializer(IInteractionWindow window, ICollection<IBlockVolume> volumes, ICollection<IBlockFace> sweepFaces, ConvertBlockType? convertType, ElementShapeType? elementShape, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.volumes = volumes ?? new List<IBlockVolume>();
            this.sweepFaces = sweepFaces ?? new List<IBlockFace>();
            ConvertType = convertType;
            ElementShape = elementShape;
            BlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.volumes.Cast<IEvaluation>().ToList());
            SweepFaceSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.sweepFaces.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block volumes, as the script selects them.</summary>
        public IScriptSelectionObject BlockSelection { get; private set; }

        /// <summary>The sweep faces, as the script selects them.</summary>
        public IScriptSelectionObject SweepFaceSelection { get; private set; }

        /// <summary>The conversion (none: only the element shape changes).</summary>
        public ConvertBlockType? ConvertType { get; private set; }

        /// <summary>The element shape (none: kept).</summary>
        public ElementShapeType? ElementShape { get; private set; }

        public override ICommand GetCommand()
        {
            return new ConvertBlockVolumeCommand(window ?? InteractionWindow.ActiveWindow, volumes, sweepFaces, ConvertType, ElementShape);
        }
    }
}
