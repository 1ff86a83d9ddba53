/*
 * Packages the parts handed to a flatten-assembly run as script-recordable data. The first part
 * becomes the command target. Every part is cast to an evaluation, and those evaluations are
 * turned into a generated script selection. GetCommand then builds a FlattenAssemblyCommand for
 * the first part.
 */
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    public class FlattenAssemblyCommandInitializer : EvalTrackerCommandInitializer
    {
        FlattenAssemblyCommand _command;
        public FlattenAssemblyCommandInitializer(List<IPart> parts, ICommandInfo info = null) : base(info != null, info)
        {
            // An empty list leaves Part null, and that null is what GetCommand later passes on.
            this.Part = parts.FirstOrDefault();
            this.MethodId = 12;
            this.Evals = parts.ToList().Cast<IEvaluation>().ToList();
            this.Selection = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.Evals);
        }
        [ScriptDefineMethodAttribute]
        public int MethodId { get; set; }
        [ScriptParameterAttribute(false)]
        public IScriptSelectionObject Selection { get; private set; }
        [ScriptParameterAttribute(false)]
        public IPart Part { get; }
        public List<IEvaluation> Evals { get; set; }
        /// <summary>
        /// Each call creates a new command for Part and keeps only the latest one in _command.
        /// </summary>
        public override ICommand GetCommand()
        {
            this._command = new FlattenAssemblyCommand(this.Part);
            return this._command;
        }
    }
}
