using JetBrains.Annotations;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Creates the Midsurface commands.
    /// </summary>
    public class Midsurface
    {
        /// <summary>
        /// Gets the collection of user specified face pairs which identify opposing faces of a thin body's sidewall.
        /// </summary>
        [UsedImplicitly]
        public ICollection<MidsurfaceOffsetFaces> FacePairs { get; private set; }

        /// <summary>
        /// Gets the options used to create a midsurface from the currently match body.
        /// </summary>
        [UsedImplicitly]
        public MidsurfaceOptions Options { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="Midsurface"/> class.
        /// </summary>
        /// <param name="options">The options used to create the midsurface.</param>
        public Midsurface(MidsurfaceOptions options = null)
        {
            // FacePairs is a set, so adding an equal pair twice keeps one entry.
            Options = options ?? new MidsurfaceOptions();
            FacePairs = new HashSet<MidsurfaceOffsetFaces>();
        }

        #region Select FacePair(s)
        /// <summary>
        /// Adds <see cref="MidsurfaceOffsetFaces"/> to FacePairs provided two faces in the selection with a deviation falls within the specified tolerance.
        /// </summary>
        /// <param name="selection">The selection from which to select the first <see cref="IDesignFace"/> and discover a second <see cref="IDesignFace"/></param>
        /// <param name="thicknessTolerance">The tolerance in determining if two faces are an offset pair.</param>
        [UsedImplicitly]
        public void AddMatchingFacePairs(ISelection selection, double thicknessTolerance = 1e-05)
        {
            // Builds a pair from the selection and then runs the same matching and discovery as
            // for two faces.
            var providedPair = MidsurfaceOffsetFaces.Create(selection);

            AddMatchingFacePairs(providedPair, thicknessTolerance);

        }

        /// <summary>
        /// Adds a <see cref="MidsurfaceOffsetFaces"/> to FacePairs.
        /// </summary>
        /// <param name="pair">The <see cref="MidsurfaceOffsetFaces"/> to add to FacePairs</param>
        /// <param name="thicknessTolerance">The tolerance in determining if two faces in the <see cref="MidsurfaceOffsetFaces"/> form an offset pair.</param>

        [UsedImplicitly]
        public void AddMatchingFacePairs(MidsurfaceOffsetFaces pair, double thicknessTolerance = 1e-05)
        {
            AddMatchingFacePairs(pair.Face1, pair.Face2, thicknessTolerance);
        }

        /// <summary>
        /// Adds the provided face(s) and any other opposing faces which can be determined as an offset pair to FacePairs.
        /// </summary>
        /// <param name="face1">The face from an offset pair.</param>
        /// <param name="face2">The face from an offset pair.</param>
        /// <param name="thicknessTolerance">The tolerance in determining if two faces form an offset pair.</param>
        [UsedImplicitly]
        public void AddMatchingFacePairs(IDesignFace face1, IDesignFace face2, double thicknessTolerance = 1e-05)
        {
            // When either face is missing, the incomplete pair is stored as it is, with no offset
            // test. Execute later turns such an entry into a partial item.
            if (face1 == null || face2 == null)
            {
                FacePairs.Add(MidsurfaceOffsetFaces.Create(face1, face2));
                return;
            }

            var nomFace1 = DesignFace.Unwrap("face1", face1);
            var nomFace2 = DesignFace.Unwrap("face2", face2);

            // Faces that are not offsets within the tolerance add nothing at all, not even the
            // pair that was given.
            if (CreateMidsurfaceHelper.TryGetOffset(nomFace1, nomFace2, thicknessTolerance, out double offsetValue) == false)
                return;

            // Discovery starts from the given pair and its measured offset. Every matching pair it
            // finds on the parent body is added, and the set drops duplicates.
            foreach (MidsurfaceOffsetFaces midsurfaceFaces in
                        CreateMidsurfaceHelper.DiscoverMidsurfaceItems(nomFace1.Parent, new SelectionPoint(nomFace1), new SelectionPoint(nomFace2), thicknessTolerance, offsetValue)
                        .Select(item => MidsurfaceOffsetFaces.Create(item.FirstFace.Wrap(), item.SecondFace.Wrap())))
                        FacePairs.Add(midsurfaceFaces);
        }
        #endregion
        #region Remove FacePair(s)
        /// <summary>
        /// Removes the <see cref="MidsurfaceOffsetFaces"/> from FacePairs if one of the selected faces is contained by an entry.
        /// </summary>
        /// <param name="selection">The selection containing a face to use to locate the target <see cref="MidsurfaceOffsetFaces"/>.</param>
        [UsedImplicitly]
        public void RemoveFacePair(ISelection selection)
        {
            // Only the first face in the selection is used. A selection with no face gives null
            // and does nothing.
            RemoveFacePair(selection.Items.OfType<IDesignFace>().FirstOrDefault());
        }


        /// <summary>
        /// Removes the <see cref="MidsurfaceOffsetFaces"/> from FacePairs if one of the faces is contained by an entry.
        /// </summary>
        /// <param name="face">The face used to locate a <see cref="MidsurfaceOffsetFaces"/> to remove.</param>
        [UsedImplicitly]
        public void RemoveFacePair(IDesignFace face)
        {
            if (face == null)
                return;

            // Iterates over a copy because the matching entry is removed from FacePairs inside the
            // loop. Only the first entry that holds the face is removed.
            foreach (MidsurfaceOffsetFaces entry in FacePairs.ToList())
            {
                if (entry.Face1 == face ||
                    entry.Face2 == face)
                {
                    RemoveFacePair(entry);
                    return;
                }
            }
        }


        /// <summary>
        /// Removes the provided <see cref="MidsurfaceOffsetFaces"/> from FacePairs.
        /// </summary>
        /// <param name="pair">Provide <see cref="MidsurfaceOffsetFaces"/> to remove from FacePairs.</param>
        [UsedImplicitly]
        public void RemoveFacePair(MidsurfaceOffsetFaces pair)
        {
            FacePairs.Remove(pair);
        }
        #endregion
        #region Flip Face(s)
        /// <summary>
        /// Locates the matching <see cref="MidsurfaceOffsetFaces "/> containing the selected face and flips the faces.
        /// </summary>
        /// <param name="selection">The selection containing a face to use to locate the target <see cref="MidsurfaceOffsetFaces"/>.</param>
        [UsedImplicitly]
        public void FlipFacePair(ISelection selection)
        {
            FlipFacePair(selection.Items.OfType<IDesignFace>().FirstOrDefault());
        }

        /// <summary>
        /// Locates the matching <see cref="MidsurfaceOffsetFaces"/> containing the selected face and flips the faces.
        /// </summary>
        /// <param name="face">The face to locate the target <see cref="MidsurfaceOffsetFaces"/>.</param>
        [UsedImplicitly]
        public void FlipFacePair(IDesignFace face)
        {
            if (face == null)
                return;

            // Only the first entry holding the face is flipped. The copy keeps the pattern used by
            // RemoveFacePair.
            foreach (MidsurfaceOffsetFaces entry in FacePairs.ToList())
            {
                if (entry.Face1 == face ||
                    entry.Face2 == face)
                {
                    FlipFacePair(entry);
                    return;
                }
            }
        }

        [UsedImplicitly]
        public void FlipFacePair(MidsurfaceOffsetFaces pair)
        {
            // Flips the pair in place. Because FacePairs is a hash set, this is only safe if Flip
            // does not change the pair's hash.
            pair.Flip();
        }
        #endregion

        #region FacePair(s) by Range
        /// <summary>
        /// Adds each discovered offset pair that falls within the specified range of thickness.
        /// </summary>
        /// <param name="selection">The selection containing an <see cref="IDesignFace"/> from which the search will be based.</param>
        /// <param name="min">The minimum thickness from which to search.</param>
        /// <param name="max">The maximum thickness from which to search.</param>
        [UsedImplicitly]
        public void AddFacePairsByRange(ISelection selection, double min, double max)
        {
            // A selected face is preferred. Failing that, the search starts from the first face of
            // the first selected body. If neither is found, the method does nothing.
            var nomFace = SelectionMethods.GetEvaluations(selection).OfType<INominalFace>().FirstOrDefault();
            if (nomFace == null)
            {
                var nomBody = SelectionMethods.GetEvaluations(selection).OfType<INominalBody>().FirstOrDefault();
                if (nomBody == null)
                    return;
                nomFace = nomBody.Faces.FirstOrDefault();
                if (nomFace == null)
                    return;
            }

            AddFacePairsByRange(nomFace.Wrap(), min, max);
        }
        /// <summary>
        /// Adds each discovered offset pair that falls within the specified range of thickness.
        /// </summary>
        /// <param name="face">The face used as the starting point of the search.</param>
        /// <param name="min">The minimum thickness.</param>
        /// <param name="max">The maximum thickness.</param>
        [UsedImplicitly]
        public void AddFacePairsByRange(IDesignFace face, double min, double max)
        {
            // Equal values are allowed, which searches for a single thickness. The range is
            // checked before the null face, so a bad range throws even when there is no face.
            if (min > max)
                throw new ArgumentException("Parameter \"min\" must be smaller than parameter \"max\".");

            if (face == null)
                return;

            var nomFace1 = DesignFace.Unwrap("face1", face);


            foreach (MidsurfaceOffsetFaces midsurfaceFaces in 
                    CreateMidsurfaceHelper.DiscoverMidsurfaceItemsByRange(nomFace1.Parent, nomFace1, min, max)
                    .Select(item => MidsurfaceOffsetFaces.Create(item.FirstFace.Wrap(), item.SecondFace.Wrap())))
                        FacePairs.Add(midsurfaceFaces);
        }
        #endregion
        // Find all of the faces contained in FacePairs and place them in a dictionary grouped by body.
        private Dictionary<IDesignBody, List<MidsurfaceOffsetFaces>> GroupFacePairs()
        {
            var groupBy = new Dictionary<IDesignBody, List<MidsurfaceOffsetFaces>>();

            foreach (MidsurfaceOffsetFaces midsurfacePair in FacePairs)
            {
                var body = midsurfacePair.Face1?.Parent ?? midsurfacePair.Face2?.Parent;

                if (body == null)
                    continue;

                if (!groupBy.TryGetValue(body, out List<MidsurfaceOffsetFaces> faces))
                {
                    faces = new List<MidsurfaceOffsetFaces>();
                    groupBy[body] = faces;
                }

                faces.Add(midsurfacePair);
            }
            return groupBy;
        }


        #region Execute
        /// <summary>
        /// Execute the midmidsurface command with the current options.
        /// </summary>
        /// <returns>Returns the command result.</returns>
        [UsedImplicitly]
        public MidsurfaceResult Execute(ICommandInfo info = null)
        {
            // With no pairs the result fails with a null info, and no command info is created.
            if (FacePairs.Count == 0)
                return new MidsurfaceResult(false, null);

            var groupBy = GroupFacePairs();
            var bodyItems = new List<MidsurfaceBodyItem>();

            var tolerance = Accuracy.FitTolerance;
            foreach (var entry in groupBy)
            {
                var nomBody = DesignBody.Unwrap("body", entry.Key);
                var faceItems = new List<MidsurfaceFaceItem>();
                // Holds the last offset measured for a complete pair on this body. A partial pair
                // reuses it, which makes the order of pairs matter. A partial pair that comes
                // before any complete pair gets the fit tolerance as its offset.
                double? offset = null;

                foreach (var entryItem in entry.Value)
                {
                    var face1 = entryItem.Face1 == null ? null : DesignFace.Unwrap("face1", entryItem.Face1);
                    var face2 = entryItem.Face2 == null ? null : DesignFace.Unwrap("face2", entryItem.Face2);

                    if (face1 == null || face2 == null)
                    {
                        faceItems.Add(new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.Partial, face1, face2, new OffsetSearchResult(offset ?? tolerance)));
                        continue;
                    }

                    // A pair whose offset cannot be measured is still kept as complete, with the
                    // fit tolerance used as its offset.
                    if (CreateMidsurfaceHelper.TryGetOffset(face1, face2, tolerance, out double offsetValue) == false)
                        offsetValue = tolerance;

                    offset = offsetValue;
                    faceItems.Add(new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.Complete, face1, face2, new OffsetSearchResult(offsetValue)));
                }
                bodyItems.Add(new MidsurfaceBodyItem(nomBody, faceItems));
            }

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Any creation location other than OriginalBody maps to NewBody.
            CreateMidsurfaceCommand.CreationLocation location = Options.CreationLocation == CreationLocation.OriginalBody ? CreateMidsurfaceCommand.CreationLocation.OriginalBody : CreateMidsurfaceCommand.CreationLocation.NewBody;

            var initializer = new CreateMidsurfaceCommandInitializer(InteractionWindow.ActiveWindow, Options.AllowNonManifold, Options.ExtendSurfaces, Options.TrimSurfaces, location, false, bodyItems, Options.Group, null, 0, false, 0, 0, MidSurfaceOffsetType.Thinning, info);
            initializer.Execute();

            if (initializer.CreatedNomBodies.Any() && info != null)
            {
                info.AddToCreated(initializer.CreatedNomBodies.Cast<IEvaluation>().ToList());

                return new MidsurfaceResult(true, info);
            }

            return new MidsurfaceResult(false, info);
        }

        /// <summary>
        /// Convert a thin body into a midsurface body of the provided thickness.
        /// </summary>
        /// <returns>Returns the result of the midsurface command.</returns>
        [UsedImplicitly]
        public static MidsurfaceResult Convert(ISelection bodies, double thickness, ICommandInfo info = null)
        {
            var evaluations = SelectionMethods.GetEvaluations(bodies);
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var command = new ConvertMidsurfaceBodiesCommandInitializer(InteractionWindow.ActiveWindow, evaluations, thickness, false, null);
            // Success is reported from the command's own return value. Created bodies are not
            // added to info here.
            bool success = command.Execute();

            return new MidsurfaceResult(success, info);
        }
        #endregion
    }
}
