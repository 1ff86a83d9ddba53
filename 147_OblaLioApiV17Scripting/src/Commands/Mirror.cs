namespace OblaLio.Api.V17.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V17.Scripting.Commands.CommandResults;
    using OblaLio.Api.V17.Scripting.Helpers;
    using OblaLio.Api.V17.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

    /// <summary>
    /// Provides scripting wrapper methods for interacting with MirrorCommandInitializer.
    /// </summary>
    [ScriptGeneratorType(typeof(MirrorCommandInitializer))]
    [ScriptGeneratorType(typeof(RemoveMirrorCommandInitializer))]
    public class Mirror
    {

        /// <summary>
        /// The class has no instances; every member is static and is called by name from scripts.
        /// </summary>
        private Mirror()
        {
        }

        /// <summary>
        /// Mirrors the specified <paramref name="selection"/> and returns a mirrorCommandResult.
        /// </summary>
        /// <param name="selection">The selection mirror.</param>
        /// <param name="mirrorPlane">The mirror plane.</param>
        /// <param name="options">The options.</param>
        /// <param name="info">The command info. Leave <c>null</c> to automatically capture a script.</param>
        /// <returns>
        /// MirrorCommand result.
        /// </returns>
        [ScriptGeneratorMethodId(1)]
        public static MirrorCommandResult Execute(ISelection selection, ISelection mirrorPlane, MirrorOptions options, ICommandInfo info = null)
        {
            // A null info is replaced with a temporary command info, so everything below can pass
            // it on without a null check. The "as" binds to the factory call only, so a
            // caller-supplied info is never cast.
            info = info
                   ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo()
                    as ICommandInfo;

            // Get the evaluation:
            INominalBody body = null;
            // Only the first evaluation of the selection is used. When it is not a body the call
            // throws "Invalid selection" and does not search further for a body.
            if (selection != null && selection.GetEvaluations().Count > 0)
            {
                body = CollectionHelper.GetFirstMember(selection.GetEvaluations()) as INominalBody;
                if (body == null)
                {
                    throw new ArgumentException("Invalid selection");
                }
            }
            else
            {
                // A null selection and an empty one both end up here with the same exception.
                throw new ArgumentException("No selection");
            }

            // Get the mirror plane
            IEvaluation evaluatedMirrorPlane;
            if (mirrorPlane != null && mirrorPlane.GetEvaluations().Count > 0)
            {
                // Only the first evaluation of the plane selection is used. Any others are
                // ignored.
                evaluatedMirrorPlane = CollectionHelper.GetFirstMember(mirrorPlane.GetEvaluations());
                if (evaluatedMirrorPlane == null)
                {
                    throw new ArgumentException("Invalid mirror plane selected");
                }
            }
            else
            {
                throw new ArgumentException("No mirror plane selected");
            }

            // Get the mirror datum from the object:
            IPlane sketchPlane = Api.V17.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
            // The current sketch plane is passed in with the selected object, and a null result
            // means the object could not be turned into a plane. Both are resolved before the
            // command is built, so an invalid plane throws before any change is made.
            IPlane myMirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(evaluatedMirrorPlane, sketchPlane);
            if (myMirrorPlane == null)
            {
                throw new ArgumentException("Invalid mirror plane selected");
            }

            // Build the options and execute the command:
            bool commandResult =
                new MirrorCommandInitializer(
                    InteractionWindow.ActiveWindow.RootContext,
                    new SelectionPoint(body),
                    new Collection<IPlane> { myMirrorPlane },
                    evaluatedMirrorPlane,
                    options.MergeObjects,
                    options.CreateRelationships, new OblaLio.CommandResults(), info).Execute();

            // The result keeps the same info that was passed to the command, including the
            // temporary one created above.
            return new MirrorCommandResult(commandResult, info);
        }

        /// <summary>
        /// Removes the mirror relationship(s) from the specifed <paramref name="selection"/>.
        /// </summary>
        /// <remarks>
        /// Works for a single face or a multiselection of faces. For a multiselection the mirror relationship(s) are removed between the intersecset of the multiselection.
        /// So for example if user selects face A, face B and face C then the mirror relationship will be removed between face A and B and face B and C.
        /// Faces that are not mirrored to any other faces are ignored.
        /// Commands are executed on a per pair face basis, if one mirror relationship had been removed the method will return true.
        /// </remarks>
        /// <param name="selection">The selection mirror.</param>
        /// <param name="info">The command info. Leave <c>null</c> to automatically capture a script.</param>
        /// <returns>
        /// MirrorCommand result.
        /// </returns>
        [ScriptGeneratorMethodId(4)]
        public static CommandResult Remove(ISelection selection,  ICommandInfo info = null)
        {
            // The result is true when any Execute succeeds. With no pairs the result is false.
            bool mirrorRemoved = false;
            IEvaluation evaluatedMirrorPlane = null;
            IPlane planeMirrorPlane = null;

            // Only faces are gathered here, so non-face evaluations take no part in the list
            // handed to each remove command.
            ICollection<SelectionPoint> listOfPoints = new List<SelectionPoint>();
            
            if (selection != null && selection.GetEvaluations().Count > 0)
            {
                foreach(IEvaluation eval in selection.GetEvaluations())
                {
                    INominalFace face = eval as INominalFace;

                    if (face != null)
                    {
                        listOfPoints.Add(new SelectionPoint(face));
                    }
                }
            }

            // This check follows the gathering loop, so listOfPoints is still empty whenever it
            // throws.
            if (selection == null || selection.GetEvaluations().Count == 0)
            {
                throw new ArgumentException("No selection given");
            }
            else
            {
                // Special case for a single face, as the intersection will be one I will find the matching mirror face and send it off.
                if (selection.GetEvaluations().Count == 1)
                {
                    // If the single evaluation is not a face, firstFace is null and is passed
                    // straight to the helper as it is.
                    INominalFace firstFace = CollectionHelper.GetFirstMember(selection.GetEvaluations()) as INominalFace;

                    Set<INominalFace> mirroredFaces = new Set<INominalFace>();
                    MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces (firstFace, mirroredFaces);

                    // Every face linked to the selected face is unlinked from it, one command per
                    // linked face. A face with no links runs nothing and returns false.
                    foreach (INominalFace secondFace in mirroredFaces)
                    {
                        RemoveMirrorCommandInitializer removeCommand =
                            new RemoveMirrorCommandInitializer(
                                InteractionWindow.ActiveWindow,
                                new SelectionPoint(firstFace),
                                new SelectionPoint(secondFace  ),
                                listOfPoints,
                                planeMirrorPlane,
                                evaluatedMirrorPlane,
                                false,
                                info);

                        if (removeCommand != null)
                        {
                            mirrorRemoved |= removeCommand.Execute();
                        }
                    }
                }
                else
                {
                    // This is a multiselect then the intersection will be the mirror faces selected only and we should use them.
                    IList<IEvaluation> faces = CollectionHelper.ToList(selection.GetEvaluations());

                    // Each unordered pair is tried once. For faces A, B, C that gives (A,B),
                    // (A,C), (B,C). A pair is removed only when the second face is among the first
                    // face's mirror faces.
                    for (int i = 0; i < faces.Count - 1; i++)
                        for (int j = i + 1; j < faces.Count; j++)
                        {
                            IEvaluation firstEval = faces[i];
                            IEvaluation secondEval = faces[j];

                            INominalFace face1 = firstEval as INominalFace;
                            INominalFace face2 = secondEval as INominalFace;

                            Set<INominalFace> mirroredFaces = new Set<INominalFace>();
                            MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(face1, mirroredFaces);
                            
                            if (mirroredFaces.Contains(face2))
                            {
                                RemoveMirrorCommandInitializer removeCommand = new RemoveMirrorCommandInitializer(
                                    InteractionWindow.ActiveWindow,
                                    new SelectionPoint(face1),
                                    new SelectionPoint(face2),
                                    listOfPoints,
                                    planeMirrorPlane,
                                    evaluatedMirrorPlane,
                                    false,
                                    info);

                                if (removeCommand != null)
                                {
                                    mirrorRemoved |= removeCommand.Execute();
                                }
                            }
                        }
                }
            }
            // The result carries a single flag and does not report which pairs were changed.
            CommandResult commandResult = new CommandResult(mirrorRemoved);

            return commandResult;
        }

        /// <summary>
        /// Creates new mirror relationship(s) from the specifed <paramref name="selection"/>.
        /// </summary>
        /// <remarks>
        /// Works for a multiselection of faces. For a multiselection the mirror relationship(s) are created between the intersecets of all faces selected.
        /// So for example if user selects face A, face B and face C then the mirror relationship will be created between face A and B and face B and C.
        /// Faces that are not mirrored to any other faces are ignored.
        /// Commands are executed on a per pair face basis, if one mirror relationship had been created the method will return true.
        /// </remarks>
        /// <param name="selection">The selection.</param> 
        /// <param name="info">The command info. Leave <c>null</c> to automatically capture a script.</param>
        /// <returns>
        /// MirrorCommand result.
        /// </returns>
        [ScriptGeneratorMethodId(5)]
        public static CommandResult SetupNew(ISelection selection, ICommandInfo info = null)
        {
            // Despite its name, this flag tracks whether any link was created.
            bool mirrorRemoved = false;
            IEvaluation evaluatedMirrorPlane = null;
            IPlane planeMirrorPlane = null;

            ICollection<SelectionPoint> listOfPoints = new List<SelectionPoint>();

            if (selection != null && selection.GetEvaluations().Count > 0)
            {
                foreach (IEvaluation eval in selection.GetEvaluations())
                {
                    INominalFace face = eval as INominalFace;

                    if (face != null)
                    {
                        listOfPoints.Add(new SelectionPoint(face));
                    }
                }
            }

            // At least two evaluations are needed. With one or none there is no pair to link.
            if (selection == null || selection.GetEvaluations().Count <= 1 )
            {
                throw new ArgumentException("No selection given");
            }
            else
            { 
                  // This is a multiselect then the intersection will be the mirror faces selected only and we should use them.
                    IList<IEvaluation> faces = CollectionHelper.ToList(selection.GetEvaluations());

                    // Each unordered pair is tried once, the same way as in Remove, and only pairs
                    // that are not already mirrored are passed on.
                    for (int i = 0; i < faces.Count - 1; i++)
                        for (int j = i + 1; j < faces.Count; j++)
                        {
                            IEvaluation firstEval = faces[i];
                            IEvaluation secondEval = faces[j];

                            INominalFace face1 = firstEval as INominalFace;
                            INominalFace face2 = secondEval as INominalFace;

                            Set<INominalFace> mirroredFaces = new Set<INominalFace>();
                            MirrorRelationshipHelper.FindOnlyRelatedMirrorFaces(face1, mirroredFaces);

                            if (!mirroredFaces.Contains(face2))
                            {
                                // The remove initializer is reused here. The true argument is what
                                // makes it create a link rather than remove one.
                                RemoveMirrorCommandInitializer removeCommand = new RemoveMirrorCommandInitializer(
                                    InteractionWindow.ActiveWindow,
                                    new SelectionPoint(face1),
                                    new SelectionPoint(face2),
                                    listOfPoints,
                                    planeMirrorPlane,
                                    evaluatedMirrorPlane,
                                    true,
                                    info);

                                if (removeCommand != null)
                                {
                                    mirrorRemoved |= removeCommand.Execute();
                                }
                            }
                        }
            }

            CommandResult commandResult = new CommandResult(mirrorRemoved);

            return commandResult;
        }

        /// <summary>
        /// Removes the mirror relationship(s) from the <paramref name="selection"/>.
        /// </summary>
        /// <param name="selection">The selection mirror.</param>
        /// <param name="mirrorPlaneSelection">The mirror plane.</param>
        /// <param name="info">The command info. Leave <c>null</c> to automatically capture a script.</param>
        /// <returns>
        /// MirrorCommand result.
        /// </returns>
        [ScriptGeneratorMethodId(6)]
        public static CommandResult Remove(ISelection selection, ISelection mirrorPlaneSelection, ICommandInfo info = null)
        {
            bool mirrorRemoved = false;
            // The branch taken depends on the type of the first evaluation only. The selection is
            // not checked for null here, unlike in the other overload.
            bool isBody = CollectionHelper.GetFirstMember(selection.GetEvaluations()) is INominalBody;

            bool isFace = CollectionHelper.GetFirstMember(selection.GetEvaluations()) is INominalFace;

            if (isBody)
            {
                INominalBody body = CollectionHelper.GetFirstMember(selection.GetEvaluations()) as INominalBody;
                IEvaluation evaluatedMirrorPlane = CollectionHelper.GetFirstMember(mirrorPlaneSelection.GetEvaluations());
                // A plane is used as it is, a datum gives its Plane, and any other object (a face)
                // gives its plane as in Execute.
                IPlane planeMirrorPlane = evaluatedMirrorPlane as IPlane;
                if (planeMirrorPlane == null && evaluatedMirrorPlane is IDatum)
                {
                    planeMirrorPlane = (evaluatedMirrorPlane as IDatum).Plane;
                }
                if (planeMirrorPlane == null)
                    planeMirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(evaluatedMirrorPlane, Api.V17.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane()));
                if (planeMirrorPlane == null)
                    throw new ArgumentException("Invalid mirror plane selected");

                // This body branch forwards the caller's info, as the face branch does.
                RemoveMirrorCommandInitializer removeCommand = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow, new SelectionPoint(body), planeMirrorPlane, evaluatedMirrorPlane, false, info);

                if (removeCommand != null)
                {
                    mirrorRemoved = removeCommand.Execute();
                }
            }
            else if (isFace)
            {
                // Evaluations that are not faces are skipped, and a mixed selection only takes
                // this branch when its first item is a face.
                foreach (IEvaluation eval in selection.GetEvaluations())
                {
                    INominalFace face = eval as INominalFace;
                    if (face == null)
                    {
                        continue;
                    }

                    IEvaluation evaluatedMirrorPlane = CollectionHelper.GetFirstMember(mirrorPlaneSelection.GetEvaluations());
                    IPlane planeMirrorPlane = evaluatedMirrorPlane as IPlane;
                    if (planeMirrorPlane == null && evaluatedMirrorPlane is IDatum)
                    {
                        planeMirrorPlane = ( evaluatedMirrorPlane as IDatum).Plane;
                    }
                    if (planeMirrorPlane == null)
                        planeMirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(evaluatedMirrorPlane, Api.V17.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane()));
                    if (planeMirrorPlane == null)
                        throw new ArgumentException("Invalid mirror plane selected");

                    // The linked face is looked up through the relationship on this plane, and the
                    // partner is whichever side is not the current face.
                    IMirrorRelationship mirrorRelationship = MirrorRelationshipHelper.FindMirrorRelationshipByMirrorPlaneAndFace(planeMirrorPlane, face);
                    INominalFace secondFace = mirrorRelationship.SecondFace;

                    if (secondFace == face)
                    {
                        secondFace = mirrorRelationship.FirstFace;
                    }

                    ICollection<SelectionPoint> listOfPoints = new List<SelectionPoint>();
                    listOfPoints.Add(new SelectionPoint(face));
                    listOfPoints.Add(new SelectionPoint(secondFace));

                    // The plane arguments are null here because the two faces already identify the
                    // link to remove.
                    RemoveMirrorCommandInitializer removeCommand = new RemoveMirrorCommandInitializer(InteractionWindow.ActiveWindow, new SelectionPoint(face), new SelectionPoint(secondFace), listOfPoints, null, null, false, info);

                    if (removeCommand != null)
                    {
                        mirrorRemoved = removeCommand.Execute();
                    }
                }
            }
            else
            {
                // This message is thrown when the first item is neither a body nor a face.
                throw new ArgumentException("Expecting either plane or body");
            }

            CommandResult commandResult = new CommandResult(mirrorRemoved);

            return commandResult;
        }
    }
}
