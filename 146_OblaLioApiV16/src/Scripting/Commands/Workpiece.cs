/*
 * Builds a stock workpiece (box, cylinder or sphere) around selected bodies and faces, then runs
 * the create-workpiece command to add it to the design. The constructor splits the selection into
 * nominal bodies and faces and computes a first workpiece once. That first workpiece only supplies
 * a cushion, which is exposed as WorkpieceCushion so a caller can read or change it before
 * Execute. Execute computes the workpiece again from the same inputs plus that cushion and passes
 * it to the command initializer. Both computations go through ScriptHelper.ExecuteAllOnMainThread.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using GeometryFrame = OblaLio.Geometry.Frame;
using IGeometryFrame = OblaLio.Geometry.IFrame;
using GeometryILine = OblaLio.Geometry.ILine;
using GeometryLine = OblaLio.Geometry.Line;
using MasterFrame = OblaLio.Api.V16.Geometry.Frame;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using WorkpieceType = OblaLio.Api.V16.Scripting.Commands.CommandOptions.WorkpieceType;
    public class Workpiece
    {
        /// <summary>
        /// Unwrapped from the selection in the constructor and reused unchanged by every Execute
        /// call.
        /// </summary>
        private readonly ICollection<INominalBody> _nomBodies;
        private readonly ICollection<INominalFace> _nomFaces;

        private readonly WorkpieceOptions _options;

        public CommandOptions.IWorkpieceCushion WorkpieceCushion { get; set; }

        /// <summary>
        /// A null options argument becomes a default WorkpieceOptions. A selection with no design
        /// bodies and no design faces throws ArgumentException before any geometry is computed.
        /// </summary>
        public Workpiece(ISelection selection, WorkpieceOptions options = null)
        {
            if (options == null)
            {
                options = new WorkpieceOptions();
            }
            _options = options;

            _nomBodies = DesignBodyGeneral.Unwrap("bodies", selection.Items.OfType<IDesignBody>().ToList());
            _nomFaces = DesignFaceGeneral.Unwrap("faces", selection.Items.OfType<IDesignFace>().ToList());

            if (_nomBodies.Count == 0 && _nomFaces.Count == 0)
            {
                throw new System.ArgumentException(
                    "Invalid selection -- selection must contain at least on body or face.");
            }

            if (options.WorkpieceCushion != null)
            {
                WorkpieceCushion = options.WorkpieceCushion;
            }

            // The cushion passed in here comes from the options, not from the property, because
            // the property is overwritten on the next statement anyway.
            OblaLio.IWorkpieceCushion cushion = ScriptHelper.ExecuteAllOnMainThread(
                () => GetWorkpiece(_nomBodies, _nomFaces, options.WorkpieceType, options.CushionProportion, options.WorkpieceCushion,
                                   MasterFrame.Unwrap("Frame", options.Frame)).Cushion);
            // Each cushion wrapper is tried in turn, and the first non-null result is kept, so the
            // property matches the kind of the computed workpiece.
            WorkpieceCushion = CommandOptions.BoxWorkpieceCushion.Create(cushion)
                            ?? CommandOptions.CylinderWorkpieceCushion.Create(cushion)
                            ?? CommandOptions.SphereWorkpieceCushion.Create(cushion);
        }

        /// <summary>
        /// Recomputes the workpiece using the current WorkpieceCushion, so changes a caller made to
        /// the property after construction take effect here.
        /// </summary>
        public WorkpieceResult Execute(ICommandInfo commandInfo = null)
        {
            IWorkpiece workpiece = ScriptHelper.ExecuteAllOnMainThread(
                () => GetWorkpiece(_nomBodies, _nomFaces, _options.WorkpieceType, _options.CushionProportion, WorkpieceCushion,
                                   MasterFrame.Unwrap("Frame", _options.Frame)));

            CreateWorkpieceCommandInitializer initializer =
                new CreateWorkpieceCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow,
          _nomBodies.Select(b => new SelectionPoint(b, null)).ToList(),
                          _nomFaces.Select(f => new SelectionPoint(f, null)).ToList(), workpiece,
                          _options.CushionProportion,
                          commandInfo);
            initializer.Execute();
            // An empty CreatedNomBodies gives an unsuccessful result with null bodies instead of
            // an empty collection.
            if (initializer.CreatedNomBodies.Any())
                return new WorkpieceResult(success:true, bodies: DesignBodyGeneral.Wrap(initializer.CreatedNomBodies));
            else
                return new WorkpieceResult(success:false, bodies:null);
        }

        /// <summary>
        /// Constructs and executes in one call, so the workpiece geometry is computed twice: once
        /// in the constructor and once in Execute.
        /// </summary>
        public static WorkpieceResult Create(ISelection selection, WorkpieceOptions options, ICommandInfo commandInfo = null)
        {
            var pc = new Workpiece(selection, options);
            return pc.Execute(commandInfo);
        }

        public static WorkpieceResult Create(ISelection selection, ICommandInfo commandInfo = null)
        {
            return Create(selection, new WorkpieceOptions(), commandInfo);
        }

        /// <summary>
        /// Converts the script-level cushion into the matching nominal cushion. A null cushion, or
        /// a type other than the three handled here, leaves it null, and each Create call then
        /// receives null.
        /// </summary>
        private static IWorkpiece GetWorkpiece(ICollection<INominalBody> nomBodies, ICollection<INominalFace> nomFaces,
            WorkpieceType workpieceType, double cushionProportion, CommandOptions.IWorkpieceCushion workpieceCushion, IGeometryFrame frame = null)
        {
            IWorkpiece workpiece;
            OblaLio.IWorkpieceCushion nomWorkpieceCushion = null;

            CommandOptions.BoxWorkpieceCushion boxCushion = workpieceCushion as CommandOptions.BoxWorkpieceCushion;
            if (boxCushion != null)
                nomWorkpieceCushion = boxCushion.GetConvertedCushion();

            CommandOptions.CylinderWorkpieceCushion cylinderCushion = workpieceCushion as CommandOptions.CylinderWorkpieceCushion;
            if (cylinderCushion != null)
                nomWorkpieceCushion = cylinderCushion.GetConvertedCushion();

            CommandOptions.SphereWorkpieceCushion sphereCushion = workpieceCushion as CommandOptions.SphereWorkpieceCushion;
            if (sphereCushion != null)
                nomWorkpieceCushion = sphereCushion.GetConvertedCushion();

            // With no frame given, the world frame is used; it orients the box and sets the
            // cylinder axis.
            if (frame == null)
                frame = GeometryFrame.World;

            if (nomBodies.Count == 0 && nomFaces.Count == 0) //Just in case. This is also validated before this point.
                return null;

            switch (workpieceType)
            {
                case WorkpieceType.Box:
                    workpiece = BoxWorkpiece.Create(nomBodies, nomFaces, nomWorkpieceCushion as OblaLio.BoxWorkpieceCushion,
                        cushionProportion, frame);
                    break;
                case WorkpieceType.Cylinder:
                    // The cylinder axis passes through the frame origin along its Z direction.
                    GeometryILine axis = new GeometryLine(frame.Origin, frame.DirZ);
                    workpiece = CylinderWorkpiece.Create(nomBodies, nomFaces, nomWorkpieceCushion as OblaLio.CylinderWorkpieceCushion, cushionProportion, axis);
                    break;
                case WorkpieceType.Sphere:
                    // A sphere is sized from the bodies and cushion alone; the selected faces and
                    // the frame are not used.
                    workpiece = SphereWorkpiece.Create(nomBodies, nomWorkpieceCushion as OblaLio.SphereWorkpieceCushion,
                        cushionProportion);
                    break;
                // An unknown workpiece type gives null rather than an exception.
                default:
                    return null;
            }
            return workpiece;
        }
    }
}
