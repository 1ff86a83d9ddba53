/*
 * Gives scripts access to standard hole features: creating holes at face locations, finding holes
 * on bodies, converting found holes to standard holes, changing their settings, removing their
 * standard associations and reversing them. Most operations have two overloads. One takes an
 * ISelection, checks it against its own SelectionValidationAttribute2 through reflection and
 * passes the resulting objects to the other. The other unwraps script objects into internal ones,
 * builds a command initializer on the active interaction window, executes it, and wraps the
 * outcome with an ICommandInfo, creating a temporary one when the caller gives none. Each
 * single-property Modify method reads every hole's current options, changes one field and runs
 * Modify on that hole alone.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System;
using OblaLio.Api.V23;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
#pragma warning restore 0108
#pragma warning disable 1591
namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Scripting for Standard Hole Commands
    /// </summary>
    [ScriptGeneratorType(typeof(CreateStandardHolesCommandInitializer))]
    [ScriptGeneratorType(typeof(IdentifyStandardHolesCommandInitializer))]
    [ScriptGeneratorType(typeof(IdentifyStandardHolesCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyStandardHolesCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesSeriesNameCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesFastenerNameCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHoleFitCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHoleDiameterCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesDrillSizeCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHoleDepthCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesDepthMeasurementCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesCountersinkDiameterCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesCountersinkAngleCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesCounterboreDiameterCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesCounterboreDepthCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesDrillPointAngleCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesCosmeticThreadCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesTappedCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyHolesTapDepthCommandInitializer))]
    [ScriptGeneratorType(typeof(RemoveStandardHoleAssociationsCommandInitializer))]
    [ScriptGeneratorType(typeof(ReverseStandardHolesCommandInitializer))]
    public class StandardHoles
    {
        /// <summary>
        /// Creates associations between user selected faces and standard hole features.
        /// </summary>
        /// <param name="nomFaceToLocations">Map of faces to hole locations.</param>
        /// <param name="secondarySelection">Create a list of holes from all of the holes on a selected face.
        ///The selection must be 1 nominal face that contains holes.</param>
        /// <param name="options">Options</param>
        [LocalizedParameter("nomFaceToLocations", localParameterName: "ScriptNomFaceToLocations")]
        [LocalizedParameter("options", localParameterName: "ScriptOptions")]
        [SelectionValidationAttribute2("StandardHoles", "secondarySelection", SelectionType.All, 0, ValidationComparer.Equal, "ScriptSecondarySelection", errorMessage: "ScriptSelectionError")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateStandardHolesResult Create(global::System.Collections.Generic.IList<HoleLocation> nomFaceToLocations, ISelection secondarySelection = null, OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = null, ICommandInfo info = null)
        {
            // With no info supplied, a temporary command info comes from the current session's
            // script object manager; the same instance goes to the initializer and to the returned
            // result, so both carry the same info.
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The script options are converted once into a NominalHoleCreationInfo, and that one
            // object is handed to the initializer for all holes created by this call.
            NominalHoleCreationInfo internalOptions = options.GetHoleCreationInfo();
            // The map is keyed by nominal face and holds several hole locations per face, so two
            // input entries naming the same face are both kept under that face.
            var internalMap = new global::OblaLio.Collections.MultiValueDictionary<global::OblaLio.INominalFace, global::OblaLio.Commands.CreateStandardHolesCommand.HoleLocation>();
            // Entries are processed in list order. An empty list yields an empty map, and the
            // command still runs with it and with the optional secondary face.
            foreach (var pair in nomFaceToLocations)
            {
                // Face and location lose their script wrappers here, so the internal command
                // receives the underlying document objects and never the script-facing ones.
                var nomFace = WrapperHelper.RemoveWrapper(pair.Face);
                var location = WrapperHelper.RemoveWrapper(pair.Location);
                // A missing override point stays null, and a present one is unwrapped. The
                // explicit Point3D? casts give both branches of the conditional the same nullable
                // type, which the conditional operator needs to compile.
                var overridePoint = pair.OverridePoint.HasValue == false
                    ? (OblaLio.Geometry.Point3D?)null
                    : (OblaLio.Geometry.Point3D?)WrapperHelper.RemoveWrapper(pair.OverridePoint.GetValueOrDefault());
                // Same pattern as the override point: no direction stays null, and a given
                // direction is unwrapped into the internal Direction type.
                var direction = pair.Direction.HasValue == false
                    ? (OblaLio.Geometry.Direction?)null
                    : (OblaLio.Geometry.Direction?)WrapperHelper.RemoveWrapper(pair.Direction.GetValueOrDefault());
                // The type test runs on the unwrapped face, because only the internal object shows
                // whether it is a nominal face. A face of another kind throws before the command
                // runs, so no entry from the list, earlier or later, produces a hole.
                if (nomFace is global::OblaLio.INominalFace == false)
                {
                    throw new ArgumentException("CreateStandardHoles expects IDesignFaces in HoleLocations to be INominalFaces", "nomFaceToLocations");
                }
                // The cast to INominalFace cannot fail at this point because the test above has
                // already thrown for any other type. The location, override point and direction
                // are packed into the command's own HoleLocation.
                internalMap.Add((global::OblaLio.INominalFace)nomFace, new global::OblaLio.Commands.CreateStandardHolesCommand.HoleLocation(location, overridePoint, direction));
            }

            // The secondary selection is optional. When present it must evaluate to exactly one
            // object, and that object must be a nominal face. For example, two selected faces give
            // a count of 2 and throw, and a single selected edge gives a count of 1 but fails the
            // type test and throws.
            if (secondarySelection != null)
            {
                // The || short-circuits: when the count is not 1 the First call is never reached,
                // so an empty evaluation list throws the ArgumentException below rather than
                // failing inside First.
                if (secondarySelection.TryGetEvaluations().Count != 1 || secondarySelection.TryGetEvaluations().First() is global::OblaLio.INominalFace == false)
                {
                    throw new ArgumentException("CreateStandardHoles expects secondarySelection to be null, or a SINGLE INominalFace.", "secondarySelection");
                }
            }
            
            // For a null selection the conditional yields null, and casting null to INominalFace
            // stays null, so the initializer gets no secondary face. Otherwise the checks above
            // ensure FirstOrDefault returns the single nominal face.
            var nomFaceFromSecondary = (global::OblaLio.INominalFace)(secondarySelection == null ? null : secondarySelection.TryGetEvaluations().FirstOrDefault());
            // Execute runs the creation command on the active interaction window. Its outcome is
            // wrapped together with the same info into the script-level CreateStandardHolesResult.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateStandardHolesResult(new CreateStandardHolesCommandInitializer(InteractionWindow.ActiveWindow, internalMap, nomFaceFromSecondary, internalOptions, info).Execute(), info);
        }

        /// <summary>
        /// Creates associations between user selected faces and standard hole features.
        /// </summary>
        /// <param name="nomFaceToLocations">Map of faces to hole locations.</param>
        /// <param name="options">Options</param>
        [LocalizedParameter("nomFaceToLocations", localParameterName: "ScriptNomFaceToLocations")]
        [LocalizedParameter("options", localParameterName: "ScriptOptions")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateStandardHolesResult Create(global::System.Collections.Generic.IList<HoleLocation> nomFaceToLocations, OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options, ICommandInfo info = null)
        {
            // Passes null as the secondary selection, so only the explicit face-to-location list
            // decides where holes are created; options and info are forwarded unchanged.
            return Create(nomFaceToLocations, null, options, info);
        }


        // Concatenates the faces of the given holes into one list in hole order. A List keeps
        // duplicates, so a face reported by two holes appears twice, and an empty collection gives
        // an empty list.
        public static System.Collections.Generic.ICollection<IDesignFace> GetHoleFaces(System.Collections.Generic.ICollection<IdentifiedHole> holes)
        {
            List<IDesignFace> holeFaces = new List<IDesignFace>();
            foreach (IdentifiedHole hole in holes)
            {
                holeFaces.AddRange(hole.Faces);
            }
            return holeFaces;
        }

        // Uses default find options over every design body under the active context root, then
        // gathers the faces of all holes found.
        public static System.Collections.Generic.ICollection<IDesignFace> GetHoleFaces()
        {
            List<IDesignFace> holeFaces = new List<IDesignFace>();
            // This Find overload takes its bodies from the active window's active context, so the
            // result depends on which window and context are active when the call is made.
            foreach (IdentifiedHole hole in Find(new OblaLio.Api.V23.Scripting.Commands.CommandOptions.FindStandardHoleOptions()))
            {
                holeFaces.AddRange(hole.Faces);
            }
            return holeFaces;
        }

        // Restricts the search to the bodies passed in and uses default find options. An empty
        // body collection is passed on to Find unchanged.
        public static System.Collections.Generic.ICollection<IDesignFace> GetHoleFaces(System.Collections.Generic.ICollection<IDesignBody> selBodies)
        {
            List<IDesignFace> holeFaces = new List<IDesignFace>();
            foreach (IdentifiedHole hole in Find(selBodies, new OblaLio.Api.V23.Scripting.Commands.CommandOptions.FindStandardHoleOptions()))
            {
                holeFaces.AddRange(hole.Faces);
            }
            return holeFaces;
        }

        // Searches all design bodies in the active context, like the parameterless overload, but
        // uses the caller's find options instead of the defaults.
        public static System.Collections.Generic.ICollection<IDesignFace> GetHoleFaces(OblaLio.Api.V23.Scripting.Commands.CommandOptions.FindStandardHoleOptions options)
        {
            List<IDesignFace> holeFaces = new List<IDesignFace>();
            foreach (IdentifiedHole hole in Find(options))
            {
                holeFaces.AddRange(hole.Faces);
            }
            return holeFaces;
        }

        [SelectionValidationAttribute2("GetHoleFaces", "selection", SelectionType.Component | SelectionType.Body, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptBodyComponentSelectionError")]
        [LocalizedParameter("options", localParameterName: "ScriptOptions")]
        public static System.Collections.Generic.ICollection<IDesignFace> GetHoleFaces(ISelection selection, FindStandardHoleOptions options)
        {
            // The validation rules are read from this method's own attributes through reflection,
            // so the attribute above is the one place that decides which selections this overload
            // accepts. The validated objects are then split by type.
            var selections = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");
            // Nominal bodies in the selection become script design bodies directly.
            var selBodies = selections
                .OfType<global::OblaLio.INominalBody>()
                .Select(e => DesignBodyGeneral.Wrap(e))
                .ToList();
            // Every selected component adds all design bodies beneath it. A body selected both
            // directly and through its component enters the list twice, because nothing here
            // removes duplicates.
            foreach (var comps in selections
                .OfType<global::OblaLio.IComponent>()
                .Select(e => DocObjectGeneral.Wrap(e) as IComponent))
            {
                // GetDescendants collects bodies at every depth below the component, so nested
                // subcomponents add their bodies as well.
                selBodies.AddRange(comps.GetDescendants<IDesignBody>());
            }

            // The gathered bodies and the caller's options go to the collection Find, and the
            // faces of each hole found are flattened in the same way as in the other GetHoleFaces
            // overloads.
            List<IDesignFace> holeFaces = new List<IDesignFace>();
            foreach (IdentifiedHole hole in Find(selBodies, options))
            {
                holeFaces.AddRange(hole.Faces);
            }
            return holeFaces;
        }


        // Shared search path for every Find and GetHoleFaces overload. It unwraps the bodies,
        // converts the options, builds a FindStandardHolesCommand and reads its identifiedHoles
        // right after construction, with no Execute call, then wraps each entry as an
        // IdentifiedHole.
        public static System.Collections.Generic.ICollection<IdentifiedHole> Find(System.Collections.Generic.ICollection<IDesignBody> selBodies, OblaLio.Api.V23.Scripting.Commands.CommandOptions.FindStandardHoleOptions options, ICommandInfo info = null)
        {
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Script bodies are unwrapped to the internal body type that the find command's
            // constructor takes; the list keeps the input order.
            var internalBodies = selBodies
                .Select(e => DesignBodyGeneral.Unwrap("e", e))
                .ToList();
            // Converts the script find options into the internal options type through the static
            // helper on FindStandardHoleOptions.
            var internalOptions = CommandOptions.FindStandardHoleOptions.GetInternalOptions(options);
            var cmdResults = new global::OblaLio.Commands.FindStandardHolesCommand(InteractionWindow.ActiveWindow, internalBodies, internalOptions).identifiedHoles;
            // Each internal result becomes a new IdentifiedHole wrapper. ToList materializes the
            // query, so the returned collection does not rerun the wrapping when a caller
            // enumerates it again.
            return cmdResults
                .Select(e => new IdentifiedHole(e))
                .ToList();
        }

        [SelectionValidationAttribute2("FindStandardHoles", "selection", SelectionType.Component | SelectionType.Body, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptBodyComponentSelectionError")]
        [LocalizedParameter("options", localParameterName: "ScriptOptions")]
        public static System.Collections.Generic.ICollection<IdentifiedHole> Find(ISelection selection, FindStandardHoleOptions options, ICommandInfo info = null)
        {
            // Same reflection-based check as in GetHoleFaces, but against this method's own
            // FindStandardHoles attribute, which admits components and bodies.
            var selections = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");
            var selBodies = selections
                .OfType<global::OblaLio.INominalBody>()
                .Select(e => DesignBodyGeneral.Wrap(e))
                .ToList();
            // Components add all their descendant design bodies, as in GetHoleFaces, so selecting
            // an assembly component searches every body inside it.
            foreach (var comps in selections
                .OfType<global::OblaLio.IComponent>()
                .Select(e => DocObjectGeneral.Wrap(e) as IComponent))
            {
                selBodies.AddRange(comps.GetDescendants<IDesignBody>());
            }
            // The info is resolved here before forwarding, so the collection overload always
            // receives a non-null info from this path.
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return Find(selBodies, options, info);
        }

        public static System.Collections.Generic.ICollection<IdentifiedHole> Find(FindStandardHoleOptions options, ICommandInfo info = null)
        {
            // The search set is every IDesignBody under the root of the active window's active
            // context; the info is passed through as given, including null.
            return Find(Window.ActiveWindow.ActiveContext.Root.GetDescendants<IDesignBody>(), options, info);
        }

        [LocalizedParameter("holes", localParameterName: "ScriptHoles")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ConvertStandardHolesResult Convert(System.Collections.Generic.ICollection<IdentifiedHole> holes, ICommandInfo info = null)
        {
            // Resolves the info before the command is built, because the initializer and the
            // returned result must get the same instance.
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Each script IdentifiedHole is mapped back to its internal identification through
            // GetInternal, keeping the order of the input collection.
            var cmdOptions = holes
                .Select(e => IdentifiedHole.GetInternal(e))
                .ToList();
            // The info is passed to the initializer and used when wrapping the result.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.ConvertStandardHolesResult(new IdentifyStandardHolesCommandInitializer(InteractionWindow.ActiveWindow, cmdOptions, info).Execute(), info);
        }

        [SelectionValidationAttribute2("ConvertByFaces", "selection", SelectionType.DesignFace, 0, ValidationComparer.Equal, "ScriptVertexSelection",
            errorMessage: "ScriptFaceSelectionError")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ConvertStandardHolesResult ConvertByFaces(ISelection selection, ICommandInfo info = null)
        {
            // Validation admits design faces only; the validated objects are wrapped into script
            // objects and cast to IDesignFace for the collection overload.
            var faces = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IDesignFace)
                .ToList();
            // The info argument is forwarded to the collection overload.
            return ConvertByFaces(faces, info);
        }

        [LocalizedParameter("faces", "ScriptFaces")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ConvertStandardHolesResult ConvertByFaces(ICollection<IDesignFace> faces, ICommandInfo info = null)
        {
            // The bodies to search are the distinct parents of the given faces, so the HashSet
            // searches each body once. For example, three faces on body A and one on body B lead
            // to two bodies being searched.
            ICollection<IDesignBody> bodies = new HashSet<IDesignBody>(faces.Select(e => e.Parent));
            // Default find options are used, so the candidate holes are whatever the search
            // reports for those bodies with no caller filtering.
            var findOptions = new OblaLio.Api.V23.Scripting.Commands.CommandOptions.FindStandardHoleOptions();
            // Null info lets Find create its own temporary info for the search, kept apart from
            // the info that the conversion below uses.
            ICollection<IdentifiedHole> allHoles = Find(bodies, findOptions, null);
            // A set is used so that a hole reached through several selected faces is converted
            // only once. Two selected faces of the same hole match it twice but add it once.
            HashSet<IdentifiedHole> holes = new HashSet<IdentifiedHole>();
            // Each selected face is tested against every hole found, so the work grows as the
            // number of faces times the number of holes.
            foreach (var face in faces)
            {
                foreach (var hole in allHoles)
                {
                    // Membership is decided by the hole's own face collection, so a selected face
                    // that belongs to no identified hole adds nothing.
                    if (hole.Faces.Contains(face))
                    {
                        holes.Add(hole);
                    }
                }

            }
            // When no selected face belongs to any found hole, the call throws before any
            // conversion. An empty face collection also ends here, because no body is searched and
            // no hole is added.
            if (!holes.Any()) { throw new ArgumentException("Selection contains no valid Hole Faces"); }
            // The info argument is forwarded to Convert.
            return Convert(holes, info);
        }

        // Applies one set of options to every hole in the collection through a single command,
        // unlike the single-property methods below, which run one command per hole.
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ModifyStandardHolesResult Modify(ICollection<IHole> holes, StandardHolesOptions options, ICommandInfo info = null)
        {
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The options are converted once and the same creation info is passed for all holes,
            // so each hole receives identical settings.
            NominalHoleCreationInfo internalOptions = options.GetHoleCreationInfo();
            // Each script hole is unwrapped and cast to the internal INominalHole type that the
            // modify command initializer takes, in input order.
            List<global::OblaLio.INominalHole> internalHoles = holes
                .Select(e => DocObjectGeneral.Unwrap("e", e) as global::OblaLio.INominalHole)
                .ToList();
            // Executes the modify command on the active interaction window and wraps its outcome
            // with the info that was resolved above.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.ModifyStandardHolesResult(new ModifyStandardHolesCommandInitializer(InteractionWindow.ActiveWindow, internalHoles, internalOptions, info).Execute(), info);
        }

        // Each selection overload in this class carries its own ScriptGeneratorMethodId, and the
        // ids 0 through 17 are distinct across the class.
        [SelectionValidationAttribute2("ModifyStandardHoles", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("options", localParameterName: "ScriptOptions")]
        [ScriptGeneratorMethodId(0)]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ModifyStandardHolesResult Modify(ISelection selection, StandardHolesOptions options, ICommandInfo info = null)
        {
            // The validated hole features are wrapped and cast to IHole, then passed with the
            // options and info to the collection overload.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            return Modify(holes, options, info);
        }

        // This reads the current settings of a hole, changes only the series name, and applies the
        // result through Modify. Each pass applies that hole's settings to that hole only.
        public static void ModifySeriesName(ICollection<IHole> selHoles, string seriesName, ICommandInfo info = null)
        {
            // Holes are handled one at a time in collection order, and an empty collection runs
            // nothing. When info is null, each Modify call creates its own temporary info, so n
            // holes give n separate commands.
            foreach (IHole hole in selHoles)
            {
                // The options start from this hole's present settings, so every field except the
                // series name keeps its current value. Building them once for the whole collection
                // would copy the first hole's settings onto the others.
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.SeriesName = seriesName;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        [SelectionValidationAttribute2("ModifySeriesName", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("seriesName", localParameterName: "ScriptSeriesName")]
        [ScriptGeneratorMethodId(1)]
        public static void ModifySeriesName(ISelection selection, string seriesName, ICommandInfo info = null)
        {
            // Validation admits hole features only; they are wrapped and cast to IHole before the
            // per-hole loop runs.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifySeriesName(holes, seriesName, info);
        }

        // Changes only the fastener name of each hole, using the same read-change-apply loop as
        // ModifySeriesName: one Modify command per hole, based on that hole's own current options.
        public static void ModifyFastenerName(ICollection<IHole> selHoles, string fastenerName, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                // The hole's current options are read fresh on every pass, so a hole with a
                // different series or size keeps those values and only its fastener name changes.
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.FastenerName = fastenerName;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        [SelectionValidationAttribute2("ModifyFastenerName", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("fastenerName", localParameterName: "ScriptFastenerName")]
        [ScriptGeneratorMethodId(2)]
        public static void ModifyFastenerName(ISelection selection, string fastenerName, ICommandInfo info = null)
        {
            // The selection is validated against this method's ModifyFastenerName attribute, then
            // wrapped into IHole objects for the loop.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyFastenerName(holes, fastenerName, info);
        }

        // Sets the fit on each hole separately. A null fit is stored as is in the options and
        // replaces the hole's current fit value with null before Modify applies them.
        public static void ModifyHoleFit(ICollection<IHole> selHoles, HoleFit? fit, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.HoleFit = fit;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // The fit parameter is nullable here too, so a script can pass null through this overload
        // into the collection overload unchanged.
        [SelectionValidationAttribute2("ModifyHoleFit", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("fit", localParameterName: "ScriptFit")]
        [ScriptGeneratorMethodId(3)]
        public static void ModifyHoleFit(ISelection selection, HoleFit? fit, ICommandInfo info = null)
        {
            // The selected hole features are wrapped to IHole and passed to the per-hole loop with
            // the caller's info.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyHoleFit(holes, fit, info);
        }

        // Writes the given value into the HoleRadius field of each hole's current options and
        // applies them one hole at a time; the radius is not converted or range-checked here.
        public static void ModifyHoleRadius(ICollection<IHole> selHoles, double holeRadius, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.HoleRadius = holeRadius;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // The declared range runs from double.MinValue to double.MaxValue, so the ValueParameter
        // attribute puts no bound on the radius; it marks the value as a length.
        [SelectionValidationAttribute2("ModifyHoleRadius", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("holeRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptHoleRadius", null)]
        [ScriptGeneratorMethodId(4)]
        public static void ModifyHoleRadius(ISelection selection, double holeRadius, ICommandInfo info = null)
        {
            // Wrapped selection holes go to the collection overload, which runs one Modify per
            // hole.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyHoleRadius(holes, holeRadius, info);
        }

        // The depth is nullable. A null depth is written into the options as null, and a number
        // replaces the current depth. Every other field stays as read from that hole.
        public static void ModifyHoleDepth(ICollection<IHole> selHoles, double? holeDepth, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.HoleDepth = holeDepth;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // As with the radius, the length range spans the whole double range, so the attribute
        // alone rejects no depth value.
        [SelectionValidationAttribute2("ModifyHoleDepth", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("holeDepth", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptHoleDepth", null)]
        [ScriptGeneratorMethodId(5)]
        public static void ModifyHoleDepth(ISelection selection, double? holeDepth, ICommandInfo info = null)
        {
            // The validated hole features are wrapped and passed to the per-hole depth loop with
            // the caller's info.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyHoleDepth(holes, holeDepth, info);
        }

        // Changes how depth is measured on each hole, a nullable enum written straight into the
        // options. The depth value itself is left as read from the hole.
        public static void ModifyHoleDepthMeasurement(ICollection<IHole> selHoles, HoleDepthMeasurementType? depthMeasurement, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.DepthMeasurement = depthMeasurement;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // The depth measurement parameter is localized through ScriptDepthMeasurement rather than
        // bounded through a ValueParameter, since it is an enum and not a number.
        [SelectionValidationAttribute2("ModifyHoleDepthMeasurement", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("depthMeasurement", localParameterName: "ScriptDepthMeasurement")]
        [ScriptGeneratorMethodId(6)]
        public static void ModifyHoleDepthMeasurement(ISelection selection, HoleDepthMeasurementType? depthMeasurement, ICommandInfo info = null)
        {
            // The validated selection becomes IHole objects for the depth measurement loop.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyHoleDepthMeasurement(holes, depthMeasurement, info);
        }

        // Writes the drill size string into each hole's options as given; the string is not
        // checked against any list of sizes here, so its validity is left to the modify command.
        public static void ModifyDrillSize(ICollection<IHole> selHoles, string drillSize, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.DrillSize = drillSize;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // This overload validates hole features and hands the drill size through untouched.
        [SelectionValidationAttribute2("ModifyDrillSize", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("drillSize", localParameterName: "ScriptDrillSize")]
        [ScriptGeneratorMethodId(7)]
        public static void ModifyDrillSize(ISelection selection, string drillSize, ICommandInfo info = null)
        {
            // Wrapped holes and the drill size string are forwarded to the per-hole loop.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyDrillSize(holes, drillSize, info);
        }

        // Sets the drill point angle on each hole; the value is a plain double, so a script cannot
        // pass null to clear it through this method.
        public static void ModifyDrillPointAngle(ICollection<IHole> selHoles, double drillPointAngle, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.DrillPointAngle = drillPointAngle;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // The ValueParameter marks the value as an angle, not a length, and still allows the full
        // double range.
        [SelectionValidationAttribute2("ModifyDrillPointAngle", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("drillPointAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDrillPointAngle", null)]
        [ScriptGeneratorMethodId(8)]
        public static void ModifyDrillPointAngle(ISelection selection, double drillPointAngle, ICommandInfo info = null)
        {
            // The validated hole features are wrapped and passed to the angle loop with the
            // caller's info.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyDrillPointAngle(holes, drillPointAngle, info);
        }

        // Sets the countersink radius per hole from a nullable value; null is written into the
        // options as null, and the other countersink and counterbore fields keep their current
        // values.
        public static void ModifyCountersinkRadius(ICollection<IHole> selHoles, double? countersinkRadius, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.CountersinkRadius = countersinkRadius;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // Length-typed parameter with no effective bounds from the attribute.
        [SelectionValidationAttribute2("ModifyCountersinkRadius", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("countersinkRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptCountersinkRadius", null)]
        [ScriptGeneratorMethodId(9)]
        public static void ModifyCountersinkRadius(ISelection selection, double? countersinkRadius, ICommandInfo info = null)
        {
            // The selected hole features are wrapped into IHole and forwarded with the nullable
            // radius.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyCountersinkRadius(holes, countersinkRadius, info);
        }

        // Sets the countersink angle per hole; like the radius it is nullable, and the drill point
        // angle is left as the hole already has it.
        public static void ModifyCountersinkAngle(ICollection<IHole> selHoles, double? countersinkAngle, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.CountersinkAngle = countersinkAngle;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // Angle-typed parameter, bounded only by the double range in the attribute.
        [SelectionValidationAttribute2("ModifyCountersinkAngle", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("countersinkAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptCountersinkAngle", null)]
        [ScriptGeneratorMethodId(10)]
        public static void ModifyCountersinkAngle(ISelection selection, double? countersinkAngle, ICommandInfo info = null)
        {
            // Wrapped holes and the nullable angle go to the collection overload.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyCountersinkAngle(holes, countersinkAngle, info);
        }

        // Sets the counterbore radius per hole from a nullable value, keeping the counterbore
        // depth and all other settings as read from that hole.
        public static void ModifyCounterboreRadius(ICollection<IHole> selHoles, double? counterboreRadius, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.CounterboreRadius = counterboreRadius;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // Length-typed parameter with the full double range, so negative values pass the attribute
        // as well.
        [SelectionValidationAttribute2("ModifyCounterboreRadius", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("counterboreRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptCounterboreRadius", null)]
        [ScriptGeneratorMethodId(11)]
        public static void ModifyCounterboreRadius(ISelection selection, double? counterboreRadius, ICommandInfo info = null)
        {
            // Validated hole features are wrapped and forwarded to the counterbore radius loop.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyCounterboreRadius(holes, counterboreRadius, info);
        }

        // Sets the counterbore depth per hole; null is written into the options as null, and a
        // number replaces the current counterbore depth.
        public static void ModifyCounterboreDepth(ICollection<IHole> selHoles, double? counterboreDepth, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.CounterboreDepth = counterboreDepth;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // Length-typed value with no effective bound from the attribute.
        [SelectionValidationAttribute2("ModifyCounterboreDepth", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("counterboreDepth", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptCounterboreDepth", null)]
        [ScriptGeneratorMethodId(12)]
        public static void ModifyCounterboreDepth(ISelection selection, double? counterboreDepth, ICommandInfo info = null)
        {
            // The selected holes are wrapped and passed to the counterbore depth loop with the
            // caller's info.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyCounterboreDepth(holes, counterboreDepth, info);
        }

        // Sets the tapped flag per hole; the tap depth is left as read from the hole, so switching
        // tapping on keeps any depth the hole already has.
        public static void ModifyTap(ICollection<IHole> selHoles, bool tapped, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.Tapped = tapped;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // This overload carries method id 14, while the cosmetic thread overload below carries id
        // 13.
        [SelectionValidationAttribute2("ModifyTap", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("tapped", localParameterName: "ScriptTapped")]
        [ScriptGeneratorMethodId(14)]
        public static void ModifyTap(ISelection selection, bool tapped, ICommandInfo info = null)
        {
            // The validated hole features are wrapped to IHole and forwarded with the tapped flag.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyTap(holes, tapped, info);
        }

        // Sets the cosmetic thread flag per hole on top of that hole's current options; the tapped
        // flag and tap depth keep their present values.
        public static void ModifyCosmeticThread(ICollection<IHole> selHoles, bool cosmeticThread, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.CosmeticThread = cosmeticThread;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        [SelectionValidationAttribute2("ModifyCosmeticThread", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [LocalizedParameter("cosmeticThread", localParameterName: "ScriptCosmeticThread")]
        [ScriptGeneratorMethodId(13)]
        public static void ModifyCosmeticThread(ISelection selection, bool cosmeticThread, ICommandInfo info = null)
        {
            // Wrapped selection holes and the flag go to the collection overload.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyCosmeticThread(holes, cosmeticThread, info);
        }

        // Sets the tap depth per hole from a non-nullable double. The tapped flag is left as read,
        // so this changes only the stored depth.
        public static void ModifyTapDepth(ICollection<IHole> selHoles, double tapDepth, ICommandInfo info = null)
        {
            foreach (IHole hole in selHoles)
            {
                OblaLio.Api.V23.Scripting.Commands.CommandOptions.StandardHolesOptions options = StandardHolesOptions.GetStandardHoleOptions(hole);
                options.TapDepth = tapDepth;
                Modify(new List<IHole> { hole }, options, info);
            }
        }

        // Length-typed parameter, again bounded only by the double range.
        [SelectionValidationAttribute2("ModifyTapDepth", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ValueParameter("tapDepth", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTapDepth", null)]
        [ScriptGeneratorMethodId(15)]
        public static void ModifyTapDepth(ISelection selection, double tapDepth, ICommandInfo info = null)
        {
            // The validated hole features are wrapped and passed to the tap depth loop with the
            // caller's info.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            ModifyTapDepth(holes, tapDepth, info);
        }

        /// <summary>
        /// Disassociates user holes from standard hole definitions while retaining the
        /// dimension and creation information that was previously associated.
        /// </summary>
        /// <param name="holes">user holes that contain standard hole features</param>
        [LocalizedParameter("holes", localParameterName: "ScriptHoles")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.RemoveStandardHoleAssociationsResult RemoveAssociations(ICollection<IHole> holes, ICommandInfo info = null)
        {
            // Resolves the info before building the initializer so that the command and its
            // returned result share it.
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // A fresh GeometryCommandOptions is built on every call with all three flags false.
            // Scripts cannot set these flags through this method.
            var geometryOptions = new global::OblaLio.Commands.GeometryCommandOptions(
                false,
                false,
                false);
            // Script holes are unwrapped and cast to the internal INominalHole type that the
            // initializer takes.
            var internalHoles = holes
                .Select(e => DocObjectGeneral.Unwrap("e", e) as global::OblaLio.INominalHole)
                .ToList();
            // Executes the command on the active interaction window and wraps its outcome with the
            // resolved info.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.RemoveStandardHoleAssociationsResult(new RemoveStandardHoleAssociationsCommandInitializer(InteractionWindow.ActiveWindow, internalHoles, geometryOptions, info).Execute(), info);
        }

        [SelectionValidationAttribute2("RemoveStandardHoleAssociations", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ScriptGeneratorMethodId(16)]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.RemoveStandardHoleAssociationsResult RemoveAssociations(ISelection selection, ICommandInfo info = null)
        {
            // The validated hole features are wrapped to IHole and forwarded to the collection
            // overload.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Wrap()
                .Select(e => e as IHole)
                .ToList();
            return RemoveAssociations(holes, info);
        }

        /// <summary>
        /// Redefines the standard holes as different geometry objects.
        /// </summary>
        /// <param name="holes">Holes to reverse.  Only holes with standard hole definitions are considered.</param>
        [LocalizedParameter("holes", localParameterName: "ScriptHoles")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ReverseStandardHolesCommandResult Reverse(ICollection<global::OblaLio.INominalHole> holes, ICommandInfo info = null)
        {
            // This overload takes internal INominalHole objects directly, so no unwrapping step
            // runs before the initializer receives them.
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The reverse command runs on the active interaction window, and its outcome is
            // wrapped with the same info.
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.ReverseStandardHolesCommandResult(new ReverseStandardHolesCommandInitializer(InteractionWindow.ActiveWindow, holes, info).Execute(), info);
        }

        /// <summary>
        /// Redefines the standard holes as different geometry objects.
        /// </summary>
        /// <param name="selection">Selected holes to reverse.  Only holes with standard hole definitions are considered.</param>
        [SelectionValidationAttribute2("ReverseStandardHoles", "selection", SelectionType.HoleFeature, 0, ValidationComparer.Equal, "ScriptSelection",
            errorMessage: "ScriptStandardHoleSelectionError")]
        [ScriptGeneratorMethodId(17)]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ReverseStandardHolesCommandResult Reverse(ISelection selection, ICommandInfo info = null)
        {
            // Unlike the other selection overloads, the validated objects are not wrapped. They
            // are cast straight to the internal INominalHole type that the collection overload
            // expects.
            var holes = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection")
                .Select(e => e as global::OblaLio.INominalHole)
                .ToList();
            return Reverse(holes, info);
        }

    }
}
