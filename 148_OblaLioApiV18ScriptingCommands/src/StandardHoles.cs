using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;

namespace OblaLio.Api.V18.Scripting.Commands
{
    // Each attribute registers a command initializer for script generation.
    // IdentifyStandardHolesCommandInitializer is listed twice.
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
        #region StandardHoles.Commands
        /// <summary>
        /// Creates a new hole in a selected nominal solid with the specified hole diameter in the specified positions.
        /// </summary>
        /// <param name="nomFaceToLocations">list of holes to generate</param>
        /// <param name="secondarySelection">required only for Some hole types; defines a second nominal face</param>
        /// <param name="options">hole creation options</param>
        /// <param name="info"></param>
        /// <returns />
        public static CreateStandardHolesResult Create(IList<HoleLocation> nomFaceToLocations, ISelection secondarySelection = null, StandardHolesOptions options = null, ICommandInfo info = null)
        {
            // With no info from the caller, a temporary command info comes from the current
            // session's script object manager. The same fallback opens most public entry points in
            // this class.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            //Convert from Script-API HoleCreationInfo to the internal version.
            var holeCreationInfo = options.GetHoleCreationInfo();

            // A face may carry several locations here, so repeating the same face in the input
            // adds more holes to that face instead of replacing the earlier location.
            var locations = new OblaLio.Collections.MultiValueDictionary<OblaLio.INominalFace, OblaLio.Commands.CreateStandardHolesCommand.HoleLocation>();

            //Convert nomFaceToLocations to the type that StandardHolesCommand wants
            foreach (var c in nomFaceToLocations)
            {
                var nominalFace = WrapperHelper.RemoveWrapper(c.Face);
                var p = WrapperHelper.RemoveWrapper(c.Location);
                // The override point is optional. When absent, a typed null Point3D? is passed so
                // the command gets no override rather than a default point.
                var p2 = (c.OverridePoint != null ? WrapperHelper.RemoveWrapper(c.OverridePoint.GetValueOrDefault()) : (OblaLio.Geometry.Point3D?)null);
                // The direction is optional in the same way. A missing direction reaches the
                // command as a null Direction?.
                var d = (c.Direction != null ? WrapperHelper.RemoveWrapper(c.Direction.GetValueOrDefault()) : (OblaLio.Geometry.Direction?)null);
                // The check runs after unwrapping, because only the internal nominal face type is
                // accepted. A wrong entry throws and discards every location gathered so far.
                if (!(nominalFace is INominalFace))
                    throw new ArgumentException("CreateStandardHoles expects IDesignFaces in HoleLocations to be INominalFaces", "nomFaceToLocations");
                locations.Add((INominalFace)nominalFace, new OblaLio.Commands.CreateStandardHolesCommand.HoleLocation(p, p2, d));
            }

            //Convert secondarySelection to the type that StandardHolesCommand wants
            if (secondarySelection != null)
            {
                // The secondary selection must evaluate to exactly one nominal face. Zero faces,
                // several faces or a non-face all throw before any command is built.
                var evaluations = SelectionMethods.TryGetEvaluations(secondarySelection);
                if (evaluations.Count != 1 || !(evaluations.First() is INominalFace))
                    throw new ArgumentException("CreateStandardHoles expects secondarySelection to be null, or a SINGLE INominalFace.", "secondarySelection");
            }

            // The selection is evaluated again here. After the check above, this is always a
            // nominal face when a selection was given, and null otherwise.
            var nominalFaceOrNull = (secondarySelection != null ? SelectionMethods.TryGetEvaluations(secondarySelection).FirstOrDefault() : null) as INominalFace;

            // The command always targets the active interaction window, so scripts act on
            // whichever window is active when they run.
            var command = new OblaLio.Commands.CreateStandardHolesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, locations,
                nominalFaceOrNull, holeCreationInfo, info);

            // Execute runs the command, and the result keeps the same info that was passed in.
            return new CreateStandardHolesResult(command.Execute(), info);
        }

        /// <summary>
        /// Creates a new hole in the selected nominal body with the specified hole diameter in the specified faces.
        /// </summary>
        /// <param name="nomFaceToLocations">base location of the hole</param>
        /// <param name="options">hole creation options</param>
        /// <param name="info"></param>
        /// <returns />
        public static CreateStandardHolesResult Create(IList<HoleLocation> nomFaceToLocations, StandardHolesOptions options, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            //Get and convert options
            var holeCreationInfo = options.GetHoleCreationInfo();

            // The same conversion as the overload above, without a secondary face. The command
            // below always gets null for it.
            var locations = new OblaLio.Collections.MultiValueDictionary<OblaLio.INominalFace, OblaLio.Commands.CreateStandardHolesCommand.HoleLocation>();
            foreach (var c in nomFaceToLocations)
            {
                var nominalFace = WrapperHelper.RemoveWrapper(c.Face);
                var p = WrapperHelper.RemoveWrapper(c.Location);
                var p2 = (c.OverridePoint != null ? WrapperHelper.RemoveWrapper(c.OverridePoint.GetValueOrDefault()) : (OblaLio.Geometry.Point3D?)null);
                var d = (c.Direction != null ? WrapperHelper.RemoveWrapper(c.Direction.GetValueOrDefault()) : (OblaLio.Geometry.Direction?)null);
                if (!(nominalFace is INominalFace))
                    throw new ArgumentException("CreateStandardHoles expects IDesignFaces in HoleLocations to be INominalFaces", "nomFaceToLocations");
                locations.Add((INominalFace)nominalFace, new OblaLio.Commands.CreateStandardHolesCommand.HoleLocation(p, p2, d));
            }

            // Null stands for "no secondary face", the same value the other overload passes when
            // its secondary selection is null.
            var command = new OblaLio.Commands.CreateStandardHolesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, locations,
                null, holeCreationInfo, info);

            return new CreateStandardHolesResult(command.Execute(), info);
        }

        /// <summary>
        /// Gets nominal faces of the identified standard holes.
        /// </summary>
        /// <param name="holes">identified holes</param>
        /// <returns />
        public static ICollection<IDesignFace> GetHoleFaces(ICollection<IdentifiedHole> holes)
        {
            // Faces of every hole are concatenated. A face that belongs to more than one hole
            // appears more than once.
            var faces = new List<IDesignFace>();
            foreach (var hole in holes)
                faces.AddRange(hole.Faces);
            return faces;
        }
        #endregion

        #region StandardHoles.Find
        /// <summary>
        /// Returns a collection of nominal faces for identified standard holes in all bodies.
        /// </summary>
        /// <returns />
        public static ICollection<IDesignFace> GetHoleFaces()
        {
            var faces = new List<IDesignFace>();
            // Default find options over all bodies under the active context root.
            var listholes = Find(new FindStandardHoleOptions(), null);
            foreach (var hole in listholes)
                faces.AddRange(hole.Faces);
            return faces;
        }

        /// <summary>
        /// Returns a collection of faces for identified standard holes in the given bodies.
        /// </summary>
        /// /// <param name="selBodies">Body/bodies you need holes from</param>
        /// <returns />
        public static ICollection<IDesignFace> GetHoleFaces(ICollection<IDesignBody> selBodies)
        {
            var faces = new List<IDesignFace>();
            // Searches only the given bodies with default options.
            var listholes = Find(selBodies, new FindStandardHoleOptions(), null);
            foreach (var hole in listholes)
                faces.AddRange(hole.Faces);
            return faces;
        }

        /// <summary>
        /// Returns a collection of faces for identified standard holes in the given bodies, unless specified otherwise by the options.
        /// </summary>
        /// <param name="options">Restricts the bodies or parameters searched</param>
        /// <returns />
        public static ICollection<IDesignFace> GetHoleFaces(FindStandardHoleOptions options)
        {
            var faces = new List<IDesignFace>();
            var listholes = Find(options, null);
            foreach (var hole in listholes)
                faces.AddRange(hole.Faces);
            return faces;
        }

        /// <summary>
        /// Returns a collection of faces for identified standard holes in the given bodies.
        /// </summary>
        /// <param name="selection">Body/bodies you need holes from</param>
        /// <param name="options">restricts the bodies or parameters searched</param>
        /// <returns />
        [SelectionValidation("GetHoleFaces", "selection", "Select Bodies to return Standard Hole Faces", SelectionType.Body, 0, ValidationComparer.GreaterThan, "The GetHoleFaces command must include a Body selection")]
        public static ICollection<IDesignFace> GetHoleFaces(ISelection selection, FindStandardHoleOptions options)
        {
            // The validation rules are read by reflection from the attribute on this method.
            // GetCurrentMethod resolves to this exact overload, so the attribute must stay on this
            // method.
            var collection = SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection");
            // Directly selected bodies are wrapped first. Bodies inside selected components are
            // then added, so a body that is both selected and inside a selected component is
            // searched twice.
            var selBodies = collection.OfType<INominalBody>().Select(e => DesignBodyGeneral.Wrap(e)).ToList();
            foreach (var selComp in collection.OfType<OblaLio.IComponent>().Select(e => DocObjectGeneral.Wrap(e) as IComponent))
                selBodies.AddRange(selComp.GetDescendants<IDesignBody>());
            var faces = new List<IDesignFace>();
            var listholes = Find(selBodies, options, null);
            foreach (var hole in listholes)
                faces.AddRange(hole.Faces);
            return faces;
        }

        /// <summary>
        /// Returns identified holes in the selected bodies
        /// </summary>
        /// <param name="selBodies">bodies to search</param>
        /// <param name="options">restricts the bodies or parameters searched</param>
        /// <param name="info"></param>
        /// <returns />
        public static ICollection<IdentifiedHole> Find(ICollection<IDesignBody> selBodies, FindStandardHoleOptions options, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var nominalBodies = selBodies.Select(e => DesignBodyGeneral.Unwrap("e", e)).ToList();
            var findCommand = new OblaLio.Commands.FindStandardHolesCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, nominalBodies, FindStandardHoleOptions.GetInternalOptions(options));

            // Each internal identified hole is wrapped for the script API. The list holds as many
            // entries as the command found, which may be none.
            return findCommand.identifiedHoles.Select(e => new IdentifiedHole(e)).ToList();
        }

        /// <summary>
        /// Returns identified holes in the NEW bodies
        /// </summary>
        /// <param name="selection">bodies to search</param>
        /// <param name="options">restricts the bodies or parameters searched</param>
        /// <param name="info"></param>
        /// <returns />
        [SelectionValidation("FindStandardHoles", "selection", "Select Bodies to find Standard Holes", SelectionType.Body, 0, ValidationComparer.GreaterThan, "The FindStandardHoles command must include a Body selection")]
        public static ICollection<IdentifiedHole> Find(ISelection selection, FindStandardHoleOptions options, ICommandInfo info = null)
        {
            // Validation is read from this overload's own attribute, which expects at least one
            // body in the selection.
            var selCollection = SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection");
            // Bodies come from the selection itself plus every design body below each selected
            // component.
            var selBodies = selCollection.OfType<INominalBody>().Select(e => DesignBodyGeneral.Wrap(e)).ToList();
            foreach (var selComp in selCollection.OfType<OblaLio.IComponent>().Select(e => DocObjectGeneral.Wrap(e) as IComponent))
                selBodies.AddRange(selComp.GetDescendants<IDesignBody>());
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            return Find(selBodies, options, info);
        }

        /// <summary>
        /// Returns identified holes in ALL bodies
        /// </summary>
        /// <param name="options">restricts the bodies or parameters searched</param>
        /// <param name="info"></param>
        /// <returns />
        public static ICollection<IdentifiedHole> Find(FindStandardHoleOptions options, ICommandInfo info = null)
        {
            // All design bodies under the root of the active window's active context are searched.
            return Find(Window.ActiveWindow.ActiveContext.Root.GetDescendants<IDesignBody>(), options, info);
        }
        #endregion

        #region StandardHoles.Convert
        /// <summary>
        /// Converts identified holes into standard holes.
        /// </summary>
        /// <param name="holes">holes to convert</param>
        /// <param name="info"></param>
        /// <returns />
        public static ConvertStandardHolesResult Convert(ICollection<IdentifiedHole> holes, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The script wrappers are turned back into internal identified holes before the
            // convert command is built.
            var identifiedHolesList = holes.Select(e => IdentifiedHole.GetInternal(e)).ToList();
            var command = new OblaLio.Commands.IdentifyStandardHolesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, identifiedHolesList, info
            );

            return new ConvertStandardHolesResult(command.Execute(), info);
        }

        /// <summary>
        /// Converts Hole Faces from any pre-existing cone/cylinders into standard holes.
        /// </summary>
        /// <param name="selection">IDesignFaces to convert</param>
        /// <param name="info"></param>
        /// <returns />
        [SelectionValidation("ConvertByFaces", "selection", "Select Hole Faces to convert", SelectionType.Face, 0, ValidationComparer.GreaterThan, "The ConvertByFaces command must include a Face selection")]
        public static ConvertStandardHolesResult ConvertByFaces(ISelection selection, ICommandInfo info = null)
        {
            // Every validated item is wrapped and cast with "as", so an item that is not a face
            // becomes a null entry in the list.
            return ConvertByFaces(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IDesignFace).ToList(), info);
        }

        /// <summary>
        /// Converts Hole Faces from any pre-existing cone/cylinders into standard holes.
        /// </summary>
        /// <param name="faces">Hole faces to convert</param>
        /// <param name="info"></param>
        /// <returns />
        public static ConvertStandardHolesResult ConvertByFaces(ICollection<IDesignFace> faces, ICommandInfo info = null)
        {
            // A HashSet of parent bodies means a body with several selected faces is searched only
            // once. Find runs with default options.
            var Holes = Find(new System.Collections.Generic.HashSet<IDesignBody>(faces.Select(e => (IDesignBody)DocObjectGeneral.Wrap(e.Parent))), new FindStandardHoleOptions());

            // A HashSet means a hole reached through several of its selected faces is converted
            // only once.
            var selholes = new System.Collections.Generic.HashSet<IdentifiedHole>();
            foreach (var f in faces)
            {
                // Each selected face is checked against every found hole, so the work grows as
                // faces times holes.
                foreach (var hole in Holes)
                {
                    if (hole.Faces.Contains(f))
                        selholes.Add(hole);
                }
            }

            // If none of the faces belongs to an identified hole, this throws before any
            // conversion command runs.
            if (!selholes.Any())
                throw new ArgumentException("Selection contains no valid Hole Faces");

            return Convert(selholes, info);
        }
        #endregion

        #region StandardHoles.Modify
        /// <summary>
        /// Changes the hole profile or location definition of standard holes according to the parameters specified in the options.
        /// </summary>
        /// <param name="holes">Holes to be modified</param>
        /// <param name="options">Holes' new parameters or location</param>
        /// <param name="info"></param>
        /// <returns />
        public static ModifyStandardHolesResult Modify(ICollection<IHole> holes, StandardHolesOptions options, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var holeCreationInfo = options.GetHoleCreationInfo();

            // Each wrapper is unwrapped and cast with "as", so an object that is not a nominal
            // hole becomes null in the list.
            var internalHoles = holes.Select(e => DocObjectGeneral.Unwrap("e", e) as INominalHole).ToList();

            var command = new OblaLio.Commands.ModifyStandardHolesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, internalHoles,
                holeCreationInfo, info);
            return new ModifyStandardHolesResult(command.Execute(), info);
        }

        /// <summary>
        /// Changes the hole profile or location definition of standard holes according to the parameters specified in the options.
        /// </summary>
        /// <param name="selection">Holes to be modified</param>
        /// <param name="options">Holes' new parameters or location</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(0)]
        [SelectionValidation("ModifyStandardHoles", "selection", "Select Holes to Modify", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyStandardHoles command must include a Hole selection")]
        public static ModifyStandardHolesResult Modify(ISelection selection, StandardHolesOptions options, ICommandInfo info = null)
        {
            // Validation expects at least one hole in the selection, and the call then delegates
            // to the collection overload with the same options and info.
            return Modify(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), options, info);
        }

        #region Modify Various Properties
        /// <summary>
        /// Changes custom threads/Series Name property of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="seriesName">new custom thread series name</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifySeriesName(ICollection<IHole> selHoles, string seriesName, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                // The options are read from each hole in turn, one property is replaced, and they
                // are applied to that hole only, so its other settings are kept.
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.SeriesName = seriesName;
                // Modify runs once per hole, each time over that single hole.
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes custom threads/Series Name property of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="seriesName">new custom thread series name</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(1)]
        [SelectionValidation("ModifySeriesName", "selection", "Select Holes to Modify Series Name", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifySeriesName command must include a Hole selection")]
        public static void ModifySeriesName(ISelection selection, string seriesName, ICommandInfo info = null)
        {
            ModifySeriesName(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), seriesName, info);
        }

        /// <summary>
        /// Changes the fastener size of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="fastenerName">fastener name e.g. "M6"</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyFastenerName(ICollection<IHole> selHoles, string fastenerName, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.FastenerName = fastenerName;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the fastener size of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="fastenerName">fastener name e.g. "M6"</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(2)]
        [SelectionValidation("ModifyFastenerName", "selection", "Select Holes to Modify Fastener Name", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyFastenerName command must include a Hole selection")]
        public static void ModifyFastenerName(ISelection selection, string fastenerName, ICommandInfo info = null)
        {
            ModifyFastenerName(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), fastenerName, info);
        }

        /// <summary>
        /// Changes the hole fit of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="fit">enum HoleFit e.g. HoleFit.Normal</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyHoleFit(ICollection<IHole> selHoles, HoleFit? fit, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                // A null fit is passed through as null, just like the other nullable settings
                // below.
                newHoleOptions.HoleFit = fit;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the hole fit of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="fit">enum HoleFit e.g. HoleFit.Normal</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(3)]
        [SelectionValidation("ModifyHoleFit", "selection", "Select Holes to Modify HoleFit", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyHoleFit command must include a Hole selection")]
        public static void ModifyHoleFit(ISelection selection, HoleFit? fit, ICommandInfo info = null)
        {
            ModifyHoleFit(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), fit, info);
        }

        /// <summary>
        /// Changes the diameter of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="holeRadius">value in double</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyHoleRadius(ICollection<IHole> selHoles, double holeRadius, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.HoleRadius = holeRadius;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the diameter of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="holeRadius">value in double</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(4)]
        [SelectionValidation("ModifyHoleRadius", "selection", "Select Holes to Modify Hole Radius", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyHoleRadius command must include a Hole selection")]
        public static void ModifyHoleRadius(ISelection selection, double holeRadius, ICommandInfo info = null)
        {
            ModifyHoleRadius(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), holeRadius, info);
        }

        /// <summary>
        /// Changes the depth of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="holeDepth">value in double or Nothing</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyHoleDepth(ICollection<IHole> selHoles, double? holeDepth, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                // A null depth is passed unchanged into the options.
                newHoleOptions.HoleDepth = holeDepth;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the depth of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="holeDepth">value in double or Nothing</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(5)]
        [SelectionValidation("ModifyHoleDepth", "selection", "Select Holes to Modify Hole Depth", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyHoleDepth command must include a Hole selection")]
        public static void ModifyHoleDepth(ISelection selection, double? holeDepth, ICommandInfo info = null)
        {
            ModifyHoleDepth(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), holeDepth, info);
        }

        /// <summary>
        /// Changes the depth measurement anchor point of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="depthMeasurement">enum type HoleDepthMeasurementType of values Point or Thru</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyHoleDepthMeasurement(ICollection<IHole> selHoles, HoleDepthMeasurementType? depthMeasurement, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.DepthMeasurement = depthMeasurement;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the depth measurement anchor point of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="depthMeasurement">enum type HoleDepthMeasurementType of values Point or Thru</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(6)]
        [SelectionValidation("ModifyHoleDepthMeasurement", "selection", "Select Holes to Modify Hole Depth Measurement", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyHoleDepthMeasurement command must include a Hole selection")]
        public static void ModifyHoleDepthMeasurement(ISelection selection, HoleDepthMeasurementType? depthMeasurement, ICommandInfo info = null)
        {
            ModifyHoleDepthMeasurement(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), depthMeasurement, info);
        }

        /// <summary>
        /// Changes the drill size of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="drillSize">drill size e.g. if fastener name is "M6", the drill size could be "#16"</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyDrillSize(ICollection<IHole> selHoles, string drillSize, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.DrillSize = drillSize;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the drill size of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="drillSize">drill size e.g. if fastener name is "M6", the drill size could be "#16"</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(7)]
        [SelectionValidation("ModifyDrillSize", "selection", "Select Holes to Modify Drill Size", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyDrillSize command must include a Hole selection")]
        public static void ModifyDrillSize(ISelection selection, string drillSize, ICommandInfo info = null)
        {
            ModifyDrillSize(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), drillSize, info);
        }

        /// <summary>
        /// Changes the drill point angle of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="drillPointAngle">angle in double</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyDrillPointAngle(ICollection<IHole> selHoles, double drillPointAngle, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.DrillPointAngle = drillPointAngle;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the drill point angle of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="drillPointAngle">angle in double</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(8)]
        [SelectionValidation("ModifyDrillPointAngle", "selection", "Select Holes to Modify Drill Point Angle", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyDrillPointAngle command must include a Hole selection")]
        public static void ModifyDrillPointAngle(ISelection selection, double drillPointAngle, ICommandInfo info = null)
        {
            ModifyDrillPointAngle(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), drillPointAngle, info);
        }

        /// <summary>
        /// Changes the countersink radius of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="countersinkRadius">countersink radius</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyCountersinkRadius(ICollection<IHole> selHoles, double? countersinkRadius, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.CountersinkRadius = countersinkRadius;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the countersink radius of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="countersinkRadius">countersink radius</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(9)]
        [SelectionValidation("ModifyCountersinkRadius", "selection", "Select Holes to Modify Countersink Radius", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyCountersinkRadius command must include a Hole selection")]
        public static void ModifyCountersinkRadius(ISelection selection, double? countersinkRadius, ICommandInfo info = null)
        {
            ModifyCountersinkRadius(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), countersinkRadius, info);
        }

        /// <summary>
        /// Changes the countersink angle of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="countersinkAngle">can be null</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyCountersinkAngle(ICollection<IHole> selHoles, double? countersinkAngle, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.CountersinkAngle = countersinkAngle;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the countersink angle of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="countersinkAngle">can be null</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(10)]
        [SelectionValidation("ModifyCountersinkAngle", "selection", "Select Holes to Modify Countersink Angle", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyCountersinkAngle command must include a Hole selection")]
        public static void ModifyCountersinkAngle(ISelection selection, double? countersinkAngle, ICommandInfo info = null)
        {
            ModifyCountersinkAngle(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), countersinkAngle, info);
        }

        /// <summary>
        /// Changes the counterbore radius of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="counterboreRadius">value double</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyCounterboreRadius(ICollection<IHole> selHoles, double? counterboreRadius, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.CounterboreRadius = counterboreRadius;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the counterbore radius of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="counterboreRadius">value double</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(11)]
        [SelectionValidation("ModifyCounterboreRadius", "selection", "Select Holes to Modify Counterbore Radius", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyCounterboreRadius command must include a Hole selection")]
        public static void ModifyCounterboreRadius(ISelection selection, double? counterboreRadius, ICommandInfo info = null)
        {
            ModifyCounterboreRadius(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), counterboreRadius, info);
        }

        /// <summary>
        /// Changes the counterbore depth of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="counterboreDepth">value double or Nothing</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyCounterboreDepth(ICollection<IHole> selHoles, double? counterboreDepth, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.CounterboreDepth = counterboreDepth;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the counterbore depth of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="counterboreDepth">value double or Nothing</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(12)]
        [SelectionValidation("ModifyCounterboreDepth", "selection", "Select Holes to Modify Counterbore Depth", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyCounterboreDepth command must include a Hole selection")]
        public static void ModifyCounterboreDepth(ISelection selection, double? counterboreDepth, ICommandInfo info = null)
        {
            ModifyCounterboreDepth(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), counterboreDepth, info);
        }

        /// <summary>
        /// Changes the tap property of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyTap(ICollection<IHole> selHoles, bool tapped, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.Tapped = tapped;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the tap property of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(14)]
        [SelectionValidation("ModifyTap", "selection", "Select Holes to Modify Tap", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyTap command must include a Hole selection")]
        public static void ModifyTap(ISelection selection, bool tapped, ICommandInfo info = null)
        {
            ModifyTap(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), tapped, info);
        }

        /// <summary>
        /// Changes the cosmetic thread property of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="cosmeticThread">boolean, indicates whether you need a thread or not</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyCosmeticThread(ICollection<IHole> selHoles, bool cosmeticThread, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.CosmeticThread = cosmeticThread;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the cosmetic thread property of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="cosmeticThread">boolean, indicates whether you need a thread or not</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(13)]
        [SelectionValidation("ModifyCosmeticThread", "selection", "Select Holes to Modify Cosmetic Thread", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyCosmeticThread command must include a Hole selection")]
        public static void ModifyCosmeticThread(ISelection selection, bool cosmeticThread, ICommandInfo info = null)
        {
            ModifyCosmeticThread(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), cosmeticThread, info);
        }

        /// <summary>
        /// Changes the tap depth of standard holes.
        /// </summary>
        /// <param name="selHoles">holes selected</param>
        /// <param name="tapDepth">value double</param>
        /// <param name="info"></param>
        /// <returns />
        public static void ModifyTapDepth(ICollection<IHole> selHoles, double tapDepth, ICommandInfo info = null)
        {
            foreach (var hole in selHoles)
            {
                var newHoleOptions = StandardHolesOptions.GetStandardHoleOptions(hole);
                newHoleOptions.TapDepth = tapDepth;
                Modify(new List<IHole> { hole }, newHoleOptions, info);
            }
        }

        /// <summary>
        /// Changes the tap depth of standard holes.
        /// </summary>
        /// <param name="selection">holes selected</param>
        /// <param name="tapDepth">value double</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(15)]
        [SelectionValidation("ModifyTapDepth", "selection", "Select Holes to Modify Tap Depth", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ModifyTapDepth command must include a Hole selection")]
        public static void ModifyTapDepth(ISelection selection, double tapDepth, ICommandInfo info = null)
        {
            ModifyTapDepth(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), tapDepth, info);
        }
        #endregion
        #endregion

        #region StandardHoles.RemoveAssociation
        /// <summary>
        /// Removes the hole association of standard holes.
        /// </summary>
        /// <param name="holes">holes from which to delete the custom association</param>
        /// <param name="info"></param>
        /// <returns />
        public static RemoveStandardHoleAssociationsResult RemoveAssociations(ICollection<IHole> holes, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The remove command is always built with these three option flags set to false.
            var options = new OblaLio.Commands.GeometryCommandOptions(false, false, false);

            // Holes are unwrapped to internal nominal holes. A non-hole becomes null through the
            // "as" cast.
            var internalHoles = holes.Select(e => DocObjectGeneral.Unwrap("e", e) as INominalHole).ToList();

            var command = new OblaLio.Commands.RemoveStandardHoleAssociationsCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, internalHoles,
                options, info);
            return new RemoveStandardHoleAssociationsResult(command.Execute(), info);
            //returns a command result to verify if the command fails/succeeds
        }

        /// <summary>
        /// Removes the hole association of standard holes.
        /// </summary>
        /// <param name="selection">holes from which to delete the custom association</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(16)]
        [SelectionValidation("RemoveStandardHoleAssociations", "selection", "Select Holes to remove association", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The RemoveStandardHoleAssociations command must include a Hole selection")]
        public static RemoveStandardHoleAssociationsResult RemoveAssociations(ISelection selection, ICommandInfo info = null)
        {
            return RemoveAssociations(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                    .Cast<SelectionValidationAttribute>().ToList(), selection, "selection")).Select(e => e as IHole).ToList(), info);
        }

        #endregion
        #region StandardHoles.Reverse
        /// <summary>
        /// Reverses the direction of standard holes.
        /// </summary>
        /// <param name="holes">holes whose direction you need to change</param>
        /// <param name="info"></param>
        /// <returns />
        public static ReverseStandardHolesCommandResult Reverse(ICollection<INominalHole> holes, ICommandInfo info = null)
        {
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Unlike the other commands, the holes are passed as they are, already internal
            // nominal holes, with no unwrapping.
            var command = new OblaLio.Commands.ReverseStandardHolesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, holes, info);
            return new ReverseStandardHolesCommandResult(command.Execute(), info);
            //returns a command result to verify if the command fails/succeeds
        }

        /// <summary>
        /// Reverses the direction of standard holes.
        /// </summary>
        /// <param name="selection">holes whose direction you need to change</param>
        /// <param name="info"></param>
        /// <returns />
        [ScriptGeneratorMethodId(17)]
        [SelectionValidation("ReverseStandardHoles", "selection", "Select Holes to reverse", SelectionType.Hole, 0, ValidationComparer.GreaterThan, "The ReverseStandardHoles command must include a Hole selection")]
        public static ReverseStandardHolesCommandResult Reverse(ISelection selection, ICommandInfo info = null)
        {
            // The validated items are cast straight to INominalHole without wrapping, because this
            // overload takes internal holes.
            return Reverse(SelectionValidation.SelectionValid(
                    System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                        .Cast<SelectionValidationAttribute>().ToList(), selection, "selection").Select(e => e as INominalHole).ToList(), info);
        }
        #endregion
    }
}
