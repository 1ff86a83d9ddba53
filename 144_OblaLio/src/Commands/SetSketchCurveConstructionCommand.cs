using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets sketch curves to construction curves or back: the curves given, or the curves a
    /// sketch command creates or changes (the sketch tools run their command through this one when
    /// they draw construction geometry).
    /// </summary>
    public sealed class SetSketchCurveConstructionCommand : ICommand, ICommandReplayable
    {
        private readonly ICommand command;
        private readonly ICollection<ISketchCurve> curves;
        private readonly bool construction;
        private IHasExecutableCommand initializer;

        /// <summary>Runs the command and makes the curves it creates or changes construction curves.</summary>
        public SetSketchCurveConstructionCommand(ICommand command)
        {
            Argument.IsNotNull("command", command);
            this.command = command;
            this.construction = true;
        }

        /// <summary>Makes the curves construction curves (construction true) or plain curves.</summary>
        public SetSketchCurveConstructionCommand(ICollection<ISketchCurve> curves, bool construction)
        {
            Argument.IsNotNull("curves", curves);
            this.curves = curves;
            this.construction = construction;
        }

        /// <summary>Sets the curves to the construction state in the current session.</summary>
        public static void Execute(ICollection<ISketchCurve> curves, bool construction)
        {
            Session.Current.ExecuteCommand(new SetSketchCurveConstructionCommand(curves, construction));
        }

        public string Name
        {
            get { return this.command != null ? this.command.Name : "Construction Line"; }
        }

        public void Prepare()
        {
            if (this.command != null)
                this.command.Prepare();
        }

        public void Apply()
        {
            ICollection<ISketchCurve> targets = this.curves;
            if (this.command != null)
            {
                this.command.Apply();
                var created = this.command as IHasCreatedOrModifiedCurves;
                targets = created != null ? created.CreatedOrModifiedCurves : null;
            }
            if (targets == null)
                return;
            foreach (ISketchCurve curve in targets.Where(c => c != null && !c.IsDeleted))
                curve.IsConstruction = this.construction;
        }

        public void Complete()
        {
            if (this.command != null)
                this.command.Complete();
        }

        public void Finally(bool succeeded)
        {
            if (this.command != null)
                this.command.Finally(succeeded);
        }

        public bool IsAborted
        {
            get { return this.command != null && this.command.IsAborted; }
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            var replayable = this.command as ICommandReplayable;
            if (this.command != null)
                this.initializer = replayable != null ? replayable.StartExecutableCommand() : null;
            else
                this.initializer = new SetSketchCurveConstructionCommandInitializer(this.curves, this.construction);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            var replayable = this.command as ICommandReplayable;
            if (this.command != null && replayable != null)
                return replayable.GetExecutableCommand();
            return this.initializer;
        }
    }
}
