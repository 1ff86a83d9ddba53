/*
 * Builds a box, cylinder, sphere or custom-shape enclosure around the bodies and meshes in a
 * script selection, then runs the create-enclosure command on it. The constructor unwraps the
 * selection. Unless a cushion is supplied, it computes a default enclosure once and stores that
 * enclosure's cushion, in its scripting type, in EnclosureCushion so a script can adjust it.
 * Execute recomputes the enclosure on the main thread from the stored options and that cushion,
 * runs the command initializer and records the created bodies on the command info. The static
 * Create overloads chain construction and Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using BoxEnclosureCushion = OblaLio.BoxEnclosureCushion;
using CylinderEnclosureCushion = OblaLio.CylinderEnclosureCushion;
using SphereEnclosureCushion = OblaLio.SphereEnclosureCushion;
using Frame = OblaLio.Geometry.Frame;
using ILine = OblaLio.Geometry.ILine;
using Line = OblaLio.Geometry.Line;
using Session = OblaLio.UserInterface.Session;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using Api = global::OblaLio.Api;
    public class Enclosure
    {
        /// <summary>
        /// Internal bodies unwrapped from the selection's design bodies at construction and reused
        /// by every Execute call.
        /// </summary>
        private readonly ICollection<INominalBody> _nomBodies;

        private readonly ICollection<IMesh> _meshes;

        /// <summary>
        /// Execute reads the enclosure type, proportion, frame, custom body and subtract flag from
        /// these options, but takes the cushion from EnclosureCushion instead.
        /// </summary>
        private readonly EnclosureOptions _options;

        [UsedImplicitly]
        public OblaLio.IEnclosureCushion EnclosureCushion { get; set; }

        public Enclosure(ISelection selection, EnclosureOptions options = null)
        {
            if (options == null)
                options = new EnclosureOptions();

            _options = options;
            _nomBodies = DesignBody.Unwrap("bodies", selection.Items.OfType<IDesignBody>().ToList());
            _meshes = DesignMesh.Unwrap("mesh", selection.Items.OfType<IDesignMesh>().ToList());

            // An empty selection is rejected here instead of silently producing no enclosure
            // later.
            if (_nomBodies.Count == 0 && _meshes.Count == 0)
                throw new ArgumentException("Invalid selection -- selection must contain at least on body or mesh.");

            if (options.EnclosureCushion != null)
            {
                // An explicitly supplied cushion wins, and no default enclosure is computed.
                EnclosureCushion = options.EnclosureCushion;
                return;
            }

            // GetEnclosure passes no cushion to custom-shape enclosures, so none is derived and
            // EnclosureCushion stays null for that type.
            if (options.EnclosureType != CommandOptions.EnclosureType.CustomShape)
            {
                // Geometry work runs on the main thread, and this enclosure is built only to read
                // its default cushion.
                var cushion = ScriptHelper.ExecuteAllOnMainThread(() =>
                    GetEnclosure(_nomBodies, _meshes, options.EnclosureType, options.CushionProportion, options.EnclosureCushion, Api.V17.Geometry.Frame.Unwrap("Frame", options.Frame), options.CustomBody == null ? null : DesignBody.Unwrap("body", options.CustomBody)).Cushion);

                // Each Create tries to wrap the cushion as its scripting counterpart, and the
                // first non-null result is kept, so the cushion's own shape decides which type the
                // property holds.
                EnclosureCushion = CommandOptions.BoxEnclosureCushion.Create(cushion) ??
                                   CommandOptions.CylinderEnclosureCushion.Create(cushion) ??
                                   CommandOptions.SphereEnclosureCushion.Create(cushion);
            }
        }

        public EnclosureResult  Execute(ICommandInfo info = null)
        {
            // The enclosure is rebuilt here rather than reused from the constructor, so that
            // changes made to EnclosureCushion after construction take effect.
            var enclosure = ScriptHelper.ExecuteAllOnMainThread(() =>
                GetEnclosure(_nomBodies, _meshes, _options.EnclosureType, _options.CushionProportion, EnclosureCushion, Api.V17.Geometry.Frame.Unwrap("Frame", _options.Frame), _options.CustomBody == null ? null : DesignBody.Unwrap("body", _options.CustomBody)));

            // Without a caller-supplied info, a temporary one is created. The as-cast yields null
            // if that object is not an ICommandInfo.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var initializer = new CreateEnclosureCommandInitializer(
                _nomBodies.Select(b => new SelectionPoint(b)).ToList(),
                _meshes.Select(m => new SelectionPoint(m)).ToList(),
                enclosure,
                _options.CushionProportion,
                _options.Subtract,
                false,
                info);

            initializer.Execute();

            // Success is reported only when the command created bodies and an info exists to
            // record them on.
            if (initializer.CreatedNomBodies.Any() && info != null)
            {
                info.AddToCreated(initializer.CreatedNomBodies.Cast<IEvaluation>().ToList());

                return new EnclosureResult(true, info);
            }

            return new EnclosureResult(false, info);
        }

        public static EnclosureResult Create(ISelection selection, EnclosureOptions options, ICommandInfo commandInfo = null)
        {
            var enclosure = new Enclosure(selection, options);
            var result = enclosure.Execute(commandInfo);

            return result;
        }

        public static EnclosureResult Create(ISelection selection, ICommandInfo commandInfo = null)
        {
            var result = Create(selection, new EnclosureOptions(), commandInfo);

            return result;
        }



        private static IEnclosure GetEnclosure(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes, CommandOptions.EnclosureType enclosureType, double cushionProportion, OblaLio.IEnclosureCushion enclosureCushion, IFrame frame = null, INominalBody customBody = null)
        {
            IEnclosure enclosure;

            // This block and the next two map the scripting cushion to its internal form by type.
            // A null or unrecognised cushion leaves null, and each Create below then receives no
            // cushion.
            OblaLio.IEnclosureCushion nomEnclosureCushion = null;
            {
                var boxCushion = enclosureCushion as CommandOptions.BoxEnclosureCushion;
                if (boxCushion != null)
                    nomEnclosureCushion = boxCushion.GetConvertedCushion();
            }

            {
                var cylCushion = enclosureCushion as CommandOptions.CylinderEnclosureCushion;
                if (cylCushion != null)
                    nomEnclosureCushion = cylCushion.GetConvertedCushion();
            }

            {
                var sphereCushion = enclosureCushion as CommandOptions.SphereEnclosureCushion;
                if (sphereCushion != null)
                    nomEnclosureCushion = sphereCushion.GetConvertedCushion();
            }

            // The world frame is the default, but only the box and cylinder cases use the frame.
            if (frame == null)
                frame = Frame.World;

            if (nomBodies.Count == 0 && meshes.Count == 0)
                return null;

            switch (enclosureType)
            {
                case CommandOptions.EnclosureType.Box:
                    enclosure = BoxEnclosure.Create(nomBodies, meshes, nomEnclosureCushion as BoxEnclosureCushion, cushionProportion, frame, null);
                    break;
                case CommandOptions.EnclosureType.Cylinder:
                    // The cylinder axis runs through the frame origin along the frame's Z
                    // direction.
                    ILine line = new Line(frame.Origin, frame.DirZ);
                    enclosure = CylinderEnclosure.Create(nomBodies, meshes, nomEnclosureCushion as CylinderEnclosureCushion, cushionProportion, line, null);
                    break;
                case CommandOptions.EnclosureType.Sphere:
                    enclosure = SphereEnclosure.Create(nomBodies, meshes, nomEnclosureCushion as SphereEnclosureCushion, cushionProportion, null);
                    break;
                case CommandOptions.EnclosureType.CustomShape:
                    // A custom shape with no custom body yields no enclosure.
                    enclosure = customBody != null ? CustomShapeEnclosure.Create(nomBodies, meshes, customBody) : null;
                    break;

                default:
                    return null;
            }

            return enclosure;
        }
    }

}
