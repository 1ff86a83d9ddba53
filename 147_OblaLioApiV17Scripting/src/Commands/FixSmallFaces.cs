/*
 * Finds faces that are small by area or thin by width on the bodies in scope and repairs them.
 * FindProblemAreas records one single-face ProblemArea per hit. Fix turns the areas that are not
 * excluded into master faces, splits those faces into subgroups, builds one FixSmallFacesCommand
 * per subgroup and runs them through a FixAllSmallFacesCommandInitializer. The static FindAndFix
 * helpers chain construction, FindProblemAreas and Fix in that order, since Fix only works on
 * areas already found. FixGroup and FixSpecific repair just a chosen set of faces.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    public class FixSmallFaces : FixCommand 
    {
        /// <summary>
        /// Never null after construction: either constructor falls back to a default
        /// FixSmallFacesOptions, so Area and Width may be null but the options object is not.
        /// </summary>
        private readonly FixSmallFacesOptions _options;

        public FixSmallFaces(ISelection selectObject, FixSmallFacesOptions opts = null) : base(selectObject, opts) 
        {
            _options = opts ?? new FixSmallFacesOptions();
        }

        public FixSmallFaces(FixSmallFacesOptions opts = null) : base(null) 
        {
            _options = opts ?? new FixSmallFacesOptions();
        }

        public static CommandResult FindAndFix(ISelection selectObject, FixSmallFacesOptions opts, ICommandInfo commandInfo = null) 
        {
            // A null opts is replaced here so the caller's default and the constructor's default
            // stay the same object.
            if (opts == null) 
                opts = new FixSmallFacesOptions();

            FixSmallFaces fixSmallFaces = new FixSmallFaces(selectObject, opts);

            fixSmallFaces.FindProblemAreas();

            return fixSmallFaces.Fix(commandInfo);
        }

        public static CommandResult FindAndFix(ISelection selectObject, ICommandInfo commandInfo = null) 
        {
            return FindAndFix(selectObject, null, commandInfo);
        }


        /// <summary>
        /// This overload passes any commandInfo given here on to Fix.
        /// </summary>
        public static CommandResult FindAndFix(FixSmallFacesOptions opts, ICommandInfo commandInfo = null) 
        {
            if (opts == null)
                opts = new FixSmallFacesOptions();

            FixSmallFaces fixSmallFaces = new FixSmallFaces(opts);

            fixSmallFaces.FindProblemAreas();

            return fixSmallFaces.Fix(commandInfo);
        }

        public static CommandResult FindAndFix(ICommandInfo commandInfo = null) 
        {
            return FindAndFix(new FixSmallFacesOptions(), commandInfo);
        }

        public override IList<ProblemArea> FindProblemAreas()
        {
            // Each check runs only when its threshold has a value; with both Area and Width null
            // nothing is added and the existing list is returned.
            if (BodyList.Any())
            {
                if (_options.Area != null)
                {
                    foreach (var body in BodyList)
                    {
                        foreach (var face in OblaLio.Commands.FindFixHelper.FindSmallFaces(body, _options.Area.Value, null))
                            ProblemAreas.Add(new ProblemArea(new List<IDocObject>() { DocObjectHelper.CreateWrapper(face) }));
                    }
                }

                // This check is independent of the area check, so a face that is both small and
                // thin yields two problem areas; Fix collapses them again.
                if (_options.Width != null)
                {
                    foreach (var body in BodyList)
                    {
                        foreach (var face in OblaLio.Commands.FindFixHelper.FindSliverFacesUsingAcisDetect(body, _options.Width.Value, null))
                            ProblemAreas.Add(new ProblemArea(new List<IDocObject>() { DocObjectHelper.CreateWrapper(face) }));
                    }
                }
            }
            return ProblemAreas;
        }

        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            // A HashSet of master faces, so duplicate areas, or several occurrences resolving to
            // the same master, are fixed only once.
            var facesToFix = new HashSet<INominalFace>();

            var fixCommands = new List<IFixCommand>();
            foreach (var problemArea in problemAreas)
            {
                if (problemArea.Excluded)
                {
                    continue;
                }

                foreach (var docObj in DocObjectGeneral.Unwrap("objs", problemArea.DocObjects))
                {
                    // Anything other than a face in a problem area is skipped.
                    if (docObj is INominalFace face)
                    {
                        face = face.GetMaster();
                        facesToFix.Add(face);
                    }
                }
            }

            ICollection<ICollection<INominalFace>> subgroups = null;
            // With the flag set, every face gets its own subgroup. For example, two adjacent faces
            // and one separate face give three FixSmallFacesCommands; otherwise
            // GetConnectedFaceGroups decides how the faces are grouped.
            if (IncubatorOptions.SmallFacesFPQ)
            {
                subgroups = new List<ICollection<INominalFace>>();
                foreach(var face in facesToFix)
                {
                    List<INominalFace> faces = new List<INominalFace>();
                    faces.Add(face);
                    subgroups.Add(faces);
                }
            }
            else
            {
                subgroups = OblaLio.ConnectivityHelper.GetConnectedFaceGroups(facesToFix);
            }
            foreach (var subgroup in subgroups) 
            {
                var faceSelPoints = subgroup.Select(e =>
                new SelectionPoint(e)).ToList();

                fixCommands.Add(new FixSmallFacesCommand(InteractionWindow.ActiveWindow, faceSelPoints, _options.Area, _options.Width));
            }

            // The initializer gets no selection of its own; its work comes only from the commands
            // handed to SetCommand, so that call must precede Execute.
            var initializer = new FixAllSmallFacesCommandInitializer(InteractionWindow.ActiveWindow, null, _options.Area, _options.Width, false, false);

            initializer.SetCommand(fixCommands);
            return new CommandResult(initializer.Execute());
        }

        /// <summary>
        /// Method fixes user specified small faces
        /// </summary>
        /// <param name="specifics">user selected shell or faces to fix</param>
        public static CommandResult FixSpecific(ISelection specifics, ICommandInfo commandInfo = null) 
        {
            // Bypasses problem-area detection: each evaluation of the selection becomes a
            // SelectionPoint, and null area and width are passed to the initializer.
            return new CommandResult(
                new FixSmallFacesCommandInitializer(InteractionWindow.ActiveWindow, 
                specifics.GetEvaluations().Select(eval => new SelectionPoint(eval)).ToList(), 
                null, null, commandInfo)
                .Execute());
        }

        /// <summary>
        /// Method fixes a unique group of faces
        /// </summary>
        /// <param name="group">a group of faces to fix</param>
        public static CommandResult FixGroup(ICollection<ISelection> group, FixSmallFacesOptions options, ICommandInfo commandInfo = null)
        {
            // All areas found with these options are first excluded, and then only those matching
            // the given selections are re-included, so Fix repairs just this group. A null options
            // falls back to the defaults in the constructor.
            var smallFaces = new FixSmallFaces(options);

            foreach (var pArea in smallFaces.FindProblemAreas())
            {
                pArea.Excluded = true;
            }

            foreach (var face in group)
            {
                smallFaces.IncludeProblemArea(face);
            }

            return smallFaces.Fix(commandInfo);
        }
        public static CommandResult FixGroup(ICollection<ISelection> group, ICommandInfo commandInfo = null)
        {
            return FixGroup(group, null, commandInfo);
        }
    }
}
