/*
 * Holds the inputs for creating a planar dimension and turns them into a
 * CreatePlanarDimensionCommand when GetCommand is called. The constructor copies each argument
 * into a public field. GetCommand reads those fields at call time, builds a new command and keeps
 * it, and CreatedDimension then reads its result from that last command.
 */
using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.DCMSketch;

namespace OblaLio.Commands
{
    [CommandHandler(CreatePlanarDimensionCommand.CommandName)]
    public class CreatePlanarDimensionCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        public IDatum DatumPlane;
        /// <summary>
        /// The position and orientation fields are nullable, and a null value is passed to the
        /// command as it is.
        /// </summary>
        public Point3D? DimensionLinePosition;

        public Point3D? DimensionTextPosition;
        public Point3D? PickedPostion1;
        public Point3D? PickedPostion2;

        public bool? IsHorizontal;
        public DimensionConstraintType DimensionType;
        public IList<IEvaluation> SelectedEvaluations;
        public IRootContext RootContext;

        private CreatePlanarDimensionCommand _command;

        public CreatePlanarDimensionCommandInitializer(IRootContext rootContext, IList<IEvaluation> selectedEvaluations, IDatum datumPlane, Point3D? dimensionLinePosition,Point3D? dimensionTextPosition,Point3D?pickedPostion1,Point3D?pickedPostion2,bool? isHorizontal, DimensionConstraintType dimensionType) : base(rootContext)
        {
            this.RootContext = rootContext;
            this.SelectedEvaluations = selectedEvaluations;
            this.DatumPlane = datumPlane;
            this.DimensionLinePosition = dimensionLinePosition;
            this.DimensionTextPosition = dimensionTextPosition;
            this.PickedPostion1 = pickedPostion1;
            this.PickedPostion2 = pickedPostion2;
            this.IsHorizontal = isHorizontal;
            this.DimensionType = dimensionType;
        }

        public override ICommand GetCommand()
        {
            // Fields changed after construction are picked up here; the last three arguments are
            // fixed in this call and callers cannot set them.
            _command = new CreatePlanarDimensionCommand(RootContext, SelectedEvaluations, DatumPlane, DimensionLinePosition, DimensionTextPosition, PickedPostion1, PickedPostion2, IsHorizontal, DimensionType, true, false, ChiralityFlag.Unknown);
            return _command;
        }

        /// <summary>
        /// Null until GetCommand has run, and after that it reports the dimension presentation of
        /// the most recently built command.
        /// </summary>
        public IDimensionPresentation CreatedDimension => _command?.CreatedDimensionPresentation;

        /// <summary>
        /// Reports false for every instance of this initializer.
        /// </summary>
        public bool AddToPreScript { get { return false; } }
    }
}
