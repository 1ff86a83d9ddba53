/*
 * Builds an enclosure shape around the selected design bodies and meshes and runs the
 * create-enclosure command with it. The constructor unwraps the selection into nominal bodies and
 * meshes. When no cushion is supplied and the shape is not a custom shape, it builds a trial
 * enclosure on the main thread to get a default cushion. Execute builds the enclosure again with
 * whatever EnclosureCushion holds at that moment, passes it to CreateEnclosureCommandInitializer
 * and records the created bodies in the command info. The static Create validates the selection
 * against the attribute on that method and then constructs and executes in one call.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
    public class Enclosure
    {
        private readonly ICollection<INominalBody> _nomBodies;
        private readonly ICollection<IMesh> _meshes;
        private readonly EnclosureOptions _options;

        /// <summary>
        /// Execute reads this property rather than the options, so a caller can change the cushion
        /// between construction and Execute. It stays null for a custom shape built without a
        /// cushion, or when none of the three wrapper Create calls in the constructor returns a
        /// value.
        /// </summary>
        public CommandOptions.IEnclosureCushion EnclosureCushion { get; set; }

        public Enclosure(ISelection selection, EnclosureOptions options = null)
        {
            if (options == null)
                options = new EnclosureOptions();

            _options = options;

            _nomBodies = DesignBodyGeneral.Unwrap("bodies", ((IScriptSelection)selection).Items
                .OfType<IDesignBody>()
                .ToList());

            _meshes = DesignMeshGeneral.Unwrap("mesh", ((IScriptSelection)selection).Items
                .OfType<IDesignMesh>()
                .ToList());

            // Either kind of input alone is enough; a selection of only meshes passes this check.
            if (_nomBodies.Count == 0 && _meshes.Count == 0)
                throw new ArgumentException("Invalid selection -- selection must contain at least on body or mesh.");

            if (options.EnclosureCushion != null)
            {
                EnclosureCushion = options.EnclosureCushion;
            }
            else if (options.EnclosureType != CommandOptions.EnclosureType.CustomShape)
            {
                // In this branch options.EnclosureCushion is always null, so GetEnclosure converts
                // no cushion and the enclosure code derives it from CushionProportion; only the
                // resulting Cushion is kept.
                var cushion = ScriptHelper.ExecuteAllOnMainThread(() => GetEnclosure(
                        _nomBodies,
                        _meshes,
                        options.EnclosureType,
                        options.CushionProportion,
                        options.EnclosureCushion,
                        OblaLio.Api.V23.Geometry.Frame.Unwrap("Frame", options.Frame),
                        options.CustomBody == null ? null : DesignBodyGeneral.Unwrap("body", options.CustomBody)).Cushion);

                // The first non-null of the box, cylinder and sphere Create results is kept, so
                // the order of the three calls decides which wrapper is tried first.
                EnclosureCushion = CommandOptions.BoxEnclosureCushion.Create(cushion) ??
                    CommandOptions.CylinderEnclosureCushion.Create(cushion) ??
                    CommandOptions.SphereEnclosureCushion.Create(cushion);
            }
        }

        public EnclosureResult Execute(ICommandInfo info = null)
        {
            var enclosure = ScriptHelper.ExecuteAllOnMainThread(() => GetEnclosure(
                        _nomBodies,
                        _meshes,
                        _options.EnclosureType,
                        _options.CushionProportion,
                        this.EnclosureCushion,
                        OblaLio.Api.V23.Geometry.Frame.Unwrap("Frame", _options.Frame),
                        _options.CustomBody == null ? null : DesignBodyGeneral.Unwrap("body", _options.CustomBody)));

            // The "as" cast can yield null; in that case the null check below makes Execute return
            // a failed result even if bodies were created.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var init = new CreateEnclosureCommandInitializer(
                _nomBodies.Select(b => new SelectionPoint(b, null)).ToList(),
                _meshes.Select(m => new SelectionPoint(m, null)).ToList(),
                enclosure,
                _options.CushionProportion,
                _options.Subtract,
                _options.CreateShareTopology,
                info);

            init.Execute();

            // Success requires at least one created nominal body and a command info to record it
            // in.
            if (init.CreatedNomBodies.Any() && info != null)
            {
                info.AddToCreated(init.CreatedNomBodies.Cast<IEvaluation>().ToList());
                return new EnclosureResult(true, info);
            }
            else return new EnclosureResult(false, info);
        }

        /// <summary>
        /// Create reads this attribute back through reflection, so it must stay on this overload;
        /// the threshold 0 with Minimum sets the lower bound on design bodies.
        /// </summary>
        [SelectionValidationAttribute2("CreateEnclosure", "selection", SelectionType.DesignBodies, 0, ValidationComparer.Minimum, "ScriptSelection", null, "ScriptBodySelectionError")]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static EnclosureResult Create(ISelection selection, EnclosureOptions options, ICommandInfo commandInfo = null)
        {
            selection = new OblaLio.Api.V23.Scripting.Selection.Selection(
                DocObjectGeneral.Wrap(
                    SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(),
                    selection, null)));

            var enclosure = new Enclosure(selection, options);

            return enclosure.Execute(commandInfo);
        }

        public static EnclosureResult Create(ISelection selection, ICommandInfo commandInfo = null)
        {
            // Validation still runs because this overload forwards to the attributed one.
            return Enclosure.Create(selection, new EnclosureOptions(), commandInfo);
        }
        private static IEnclosure GetEnclosure(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes, CommandOptions.EnclosureType enclosureType, double cushionProportion, CommandOptions.IEnclosureCushion enclosureCushion, IFrame frame = null, INominalBody customBody = null)
        {
            OblaLio.IEnclosureCushion cushion = null;

            // At most one of these type tests can match; a cushion of any other type leaves
            // cushion null.
            if (enclosureCushion is CommandOptions.BoxEnclosureCushion boxCushion)
                cushion = boxCushion.GetConvertedCushion();

            if (enclosureCushion is CommandOptions.CylinderEnclosureCushion cylinderCushion)
                cushion = cylinderCushion.GetConvertedCushion();

            if (enclosureCushion is CommandOptions.SphereEnclosureCushion sphereCushion)
                cushion = sphereCushion.GetConvertedCushion();

            // Without a frame, the world frame is used, so a cylinder axis defaults to the world Z
            // axis through the origin.
            if (frame == null)
                frame = OblaLio.Geometry.Frame.World;

            if (nomBodies.Count == 0 && meshes.Count == 0)
                return null;
            switch (enclosureType)
            {
                case OblaLio.Api.V23.Scripting.Commands.CommandOptions.EnclosureType.Box:
                    // The "as" cast yields null if the cushion was made for a different shape, for
                    // example a sphere cushion with a box enclosure.
                    return BoxEnclosure.Create(nomBodies, meshes, cushion as OblaLio.BoxEnclosureCushion, cushionProportion, frame, null);
                case OblaLio.Api.V23.Scripting.Commands.CommandOptions.EnclosureType.Cylinder:
                    // The cylinder axis runs along the frame's Z direction through its origin; the
                    // frame's X and Y directions are not used.
                    var line = new Line(frame.Origin, frame.DirZ);
                    return CylinderEnclosure.Create(nomBodies, meshes, cushion as OblaLio.CylinderEnclosureCushion, cushionProportion, line, null);
                case OblaLio.Api.V23.Scripting.Commands.CommandOptions.EnclosureType.Sphere:
                    // A sphere ignores the frame entirely.
                    return SphereEnclosure.Create(nomBodies, meshes, cushion as OblaLio.SphereEnclosureCushion, cushionProportion, null);
                case OblaLio.Api.V23.Scripting.Commands.CommandOptions.EnclosureType.CustomShape:
                    // A custom shape ignores both the cushion and the proportion and gives null
                    // when no custom body was given.
                    return customBody == null ? null : CustomShapeEnclosure.Create(nomBodies, meshes, customBody);
            }
            return null;
        }
    }
}
