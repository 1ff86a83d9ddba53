/*
 * Builds a box, cylinder or sphere workpiece around selected bodies and faces. The constructor
 * unwraps the selection, computes a workpiece once on the main thread to obtain its cushion, and
 * stores that cushion in the scripting-side WorkpieceCushion property. Execute computes the
 * workpiece again from the stored cushion, which a caller may change in between, and passes it to
 * the create-workpiece command. GetWorkpiece is the shared step that converts the cushion and
 * dispatches on the workpiece type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using Frame = OblaLio.Api.V23.Geometry.Frame;
using IWorkpieceCushion = OblaLio.Api.V23.Scripting.Commands.CommandOptions.IWorkpieceCushion;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using IWorkpieceCushion = OblaLio.Api.V23.Scripting.Commands.CommandOptions.IWorkpieceCushion;
    using WorkpieceType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.WorkpieceType;
    using BoxWorkpieceCushion = OblaLio.Api.V23.Scripting.Commands.CommandOptions.BoxWorkpieceCushion;
    using CylinderWorkpieceCushion = OblaLio.Api.V23.Scripting.Commands.CommandOptions.CylinderWorkpieceCushion;
    using SphereWorkpieceCushion = OblaLio.Api.V23.Scripting.Commands.CommandOptions.SphereWorkpieceCushion;
    public class Workpiece
    {
        /// <summary>
        /// These hold the nominal bodies and faces taken from the selection; after construction at
        /// least one of the two is non-empty.
        /// </summary>
        private readonly ICollection<INominalBody> _nomBodies;
        private readonly ICollection<INominalFace> _nomFaces;
        private readonly WorkpieceOptions _options;

        public IWorkpieceCushion WorkpieceCushion { get; set; }

        /// <summary>
        /// Null options are replaced with defaults, and the selection must implement
        /// IScriptSelection for the casts below.
        /// </summary>
        public Workpiece(ISelection selection, WorkpieceOptions options = null)
        {
            if (options == null)
                options = new WorkpieceOptions();
            _options = options;

            // The OfType filters drop selected items that are neither design bodies nor design
            // faces before unwrapping.
            _nomBodies = DesignBodyGeneral.Unwrap("bodies", ((IScriptSelection)selection).Items.OfType<IDesignBody>().ToList());
            _nomFaces = DesignFaceGeneral.Unwrap("faces", ((IScriptSelection)selection).Items.OfType<IDesignFace>().ToList());

            // A selection with neither bodies nor faces fails here, before any geometry work.
            if (_nomBodies.Count == 0 && _nomFaces.Count == 0)
                throw new ArgumentException("Invalid selection -- selection must contain at least on body or face.");

            if (options.WorkpieceCushion != null)
                WorkpieceCushion = options.WorkpieceCushion;

            // The calculation runs through ExecuteAllOnMainThread, and only its Cushion is kept.
            var cushion = ScriptHelper.ExecuteAllOnMainThread(() => GetWorkpiece(_nomBodies, _nomFaces,
                options.WorkpieceType, options.CushionProportion, options.WorkpieceCushion,
                Frame.Unwrap("Frame", options.Frame)).Cushion);
            // The cushion is converted to the scripting type by trying the box, cylinder and
            // sphere factories in that order and keeping the first non-null result.
            WorkpieceCushion = BoxWorkpieceCushion.Create(cushion) ??
                               CylinderWorkpieceCushion.Create(cushion) as IWorkpieceCushion ??
                               SphereWorkpieceCushion.Create(cushion);
        }

        public WorkpieceResult Execute(ICommandInfo info = null)
        {
            // Without caller-supplied command info a temporary one is created for the initializer
            // and the result.
            info = (info) ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // This reads the WorkpieceCushion property rather than the options' cushion, so edits
            // made to the property after construction take effect.
            var workpiece = ScriptHelper.ExecuteAllOnMainThread(() => GetWorkpiece(_nomBodies,
                _nomFaces, _options.WorkpieceType, _options.CushionProportion, WorkpieceCushion,
                    Frame.Unwrap("Frame", _options.Frame)));

            // Bodies and faces are passed as selection points, together with the computed
            // workpiece and the cushion proportion; the initializer's outcome and the info form
            // the result.
            return new WorkpieceResult(new CreateWorkpieceCommandInitializer(
                InteractionWindow.ActiveWindow, _nomBodies.Select(b => new SelectionPoint(b)).ToList(),
                _nomFaces.Select(f => new SelectionPoint(f)).ToList(), workpiece, _options.CushionProportion, info).Execute(), info);
        }

        [SelectionValidationAttribute2("WorkpieceCushion", "selection", SelectionType.AllObjects, 0, default(ValidationComparer), displayName: "ScriptSelection", errorMessage: "ScriptSelectionError")]
        public static WorkpieceResult Create(ISelection selection,
            [LocalizedParameter("options", "ScriptOptions")]
            WorkpieceOptions options, ICommandInfo commandInfo = null)
        {
            var workpiece = new Workpiece(selection, options);
            return workpiece.Execute(commandInfo);
        }

        [SelectionValidationAttribute2("WorkpieceCushion", "selection", SelectionType.AllObjects, 0, default(ValidationComparer), displayName: "ScriptSelection", errorMessage: "ScriptSelectionError")]
        public static WorkpieceResult Create(ISelection selection, ICommandInfo commandInfo = null)
        {
            return Create(selection, new WorkpieceOptions(), commandInfo);
        }

        private static OblaLio.Commands.IWorkpiece GetWorkpiece(ICollection<INominalBody> nomBodies, ICollection<INominalFace> nomFaces, WorkpieceType workpieceType, double cushionProportion, IWorkpieceCushion workpieceCushion,
            OblaLio.Geometry.IFrame frame = null)
        {
            OblaLio.Commands.IWorkpiece workpiece;

            // If none of the three casts matches, including when the cushion is null,
            // convertedCushion stays null and is passed on as null.
            OblaLio.IWorkpieceCushion convertedCushion = null;
            var boxCushion = workpieceCushion as BoxWorkpieceCushion;
            if (boxCushion != null)
                convertedCushion = boxCushion.GetConvertedCushion();

            var cylCushion = workpieceCushion as CylinderWorkpieceCushion;
            if (cylCushion != null)
                convertedCushion = cylCushion.GetConvertedCushion();

            var spheCushion = workpieceCushion as SphereWorkpieceCushion;
            if (spheCushion != null)
                convertedCushion = spheCushion.GetConvertedCushion();

            // A null frame means the world frame.
            if (frame == null)
                frame = OblaLio.Geometry.Frame.World;

            // With nothing to enclose, no workpiece is built.
            if (nomBodies.Count == 0 && nomFaces.Count == 0)
                return null;

            switch (workpieceType)
            {
                case WorkpieceType.Box:
                    workpiece = BoxWorkpiece.Create(nomBodies, nomFaces, convertedCushion as OblaLio.BoxWorkpieceCushion, cushionProportion, frame);
                    break;

                case WorkpieceType.Cylinder:
                    // The cylinder's axis runs through the frame origin along the frame's Z
                    // direction.
                    OblaLio.Geometry.ILine axis = new OblaLio.Geometry.Line(frame.Origin, frame.DirZ);
                    workpiece = CylinderWorkpiece.Create(nomBodies, nomFaces, convertedCushion as OblaLio.CylinderWorkpieceCushion, cushionProportion, axis);
                    break;

                case WorkpieceType.Sphere:
                    // The sphere uses only the bodies; the faces and the frame have no effect on
                    // it.
                    workpiece = SphereWorkpiece.Create(nomBodies, convertedCushion as OblaLio.SphereWorkpieceCushion, cushionProportion);
                    break;

                // An unrecognised workpiece type yields null.
                default:
                    return null;
            }

            return workpiece;
        }
    }


}
