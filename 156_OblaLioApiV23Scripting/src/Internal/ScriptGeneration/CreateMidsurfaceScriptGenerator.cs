/*
 * Builds the recorded script for a midsurface creation command as two text blocks joined by a
 * blank line: a parameter block of options and named selections, and a command block that
 * configures a Midsurface command and executes it. For each body, Order sorts the face items and
 * splits off the ignored and reversed ones. GenerateScript then emits one face-pair call per
 * remaining item, range calls when a thickness range is used, and removal and flip calls gathered
 * across all bodies. Verbose recording, the selection mode and whether the environment is
 * feature-tracking drive most of the choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using MidSurfaceOffsetType = OblaLio.MidSurfaceOffsetType;
    

    public class CreateMidsurfaceScriptGenerator : ScriptGenerator<CreateMidsurfaceCommandInitializer>
    {
        /// <summary>
        /// Returns the non-ignored items sorted so that items sharing an offset sit together. It
        /// fills ignored with the items marked Ignore and reversed with those marked Reversed, and
        /// reversed items also stay in the result. Items with both faces are appended in order,
        /// except a PairOffset item whose offset equals the last appended item's, which is dropped.
        /// A single-face item is appended directly when it matches the last offset; otherwise it is
        /// held back and later inserted right after the first item with an equal offset, or at the
        /// end.
        /// </summary>
        List<MidsurfaceFaceItem> Order(ICollection<MidsurfaceFaceItem> items, out List<MidsurfaceFaceItem> ignored, out List<MidsurfaceFaceItem> reversed)
        {
            List<MidsurfaceFaceItem> retval = new List<MidsurfaceFaceItem>();
            List<MidsurfaceFaceItem> surrogates = new List<MidsurfaceFaceItem>();
            ignored = new List<MidsurfaceFaceItem>();
            reversed = new List<MidsurfaceFaceItem>();

            foreach (var item in items)
            {
                if (item.Ignore)
                {
                    ignored.Add(item);
                    continue;
                }
                if (item.Reversed)
                {
                    reversed.Add(item);
                }
                if (item.FirstFace != null && item.SecondFace != null)
                {
                    if (item.Type == MidsurfaceFaceItem.PairType.PairOffset)
                    {
                        // When nothing has been appended yet, LastOrDefault is null and the offset
                        // is compared with -1.
                        if (Accuracy.EqualDoubles(item.Offset, retval.LastOrDefault()?.Offset ?? -1))
                        {
                            continue;
                        }
                    }
                    retval.Add(item);
                }
                else
                {
                    if (Accuracy.EqualDoubles(item.Offset, retval.LastOrDefault()?.Offset ?? -1))
                    {
                        retval.Add(item);
                    }
                    else
                    {
                        surrogates.Add(item);
                    }
                }
            }

            // Example: with retval [A 2.0, E 5.0] and a held-back item D at 2.0, the search stops
            // at A, index becomes 1, and D is inserted to give [A, D, E]. A held-back item at 3.0
            // matches nothing, so index ends at Count and the item is appended.
            foreach (var item in surrogates)
            {
                int index = 0;
                for (; index < retval.Count; index++)
                {
                    MidsurfaceFaceItem selectedItem = retval[index];
                    if (Accuracy.EqualDoubles(item.Offset, selectedItem.Offset))
                    {
                        // Incrementing before the break places the insertion after the matching
                        // item rather than before it.
                        index++;
                        break;
                    }
                }
                retval.Insert(index, item);
            }

            return retval;
        }

        public override string GenerateScript (CreateMidsurfaceCommandInitializer initializer)
        {
            StringBuilder optionsScript = new StringBuilder();

            // An options object is created only when verbose recording asks for every setting or
            // at least one setting differs from the default this check assumes; otherwise
            // Midsurface() is emitted with no argument.
            bool generateCreationOptions =
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.AllowNonManifold ||
                !initializer.ExtendSurfaces ||
                initializer.TrimSurfaces ||
                initializer.CreationLocation == CreateMidsurfaceCommand.CreationLocation.SameComponent ||
                !initializer.Group ||
                initializer.OffsetType != MidSurfaceOffsetType.FaceCenter;

            StringBuilder starter = new StringBuilder();
            // In a feature-track environment, the parameter block is bracketed by start and end
            // marker comments.
            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                starter.AppendLine("# Start Parameters");
            }
            if (generateCreationOptions)
            {
                starter.AppendLine("options = MidsurfaceOptions()");
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.AllowNonManifold)
            {
                // A bool formats as True or False in the generated line.
                starter.AppendLine(string.Format("options.AllowNonManifold = {0}", initializer.AllowNonManifold));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.ExtendSurfaces)
            {
                starter.AppendLine(string.Format("options.ExtendSurfaces = {0}", initializer.ExtendSurfaces));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.TrimSurfaces)
            {
                starter.AppendLine(string.Format("options.TrimSurfaces = {0}", initializer.TrimSurfaces));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CreationLocation != CreateMidsurfaceCommand.CreationLocation.ActiveComponent)
            {
                starter.AppendLine(string.Format("options.CreationLocation = CreationLocation.{0}", initializer.CreationLocation == CreateMidsurfaceCommand.CreationLocation.ActiveComponent ? "ActiveComponent" : "SameComponent"));
            }
            // Group is written only when it is off, even under verbose recording.
            if (!initializer.Group)
            {
                starter.AppendLine(string.Format("options.Group = {0}", initializer.Group));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.OffsetType != MidSurfaceOffsetType.FaceCenter)
            {
                starter.AppendLine(string.Format("options.OffsetType = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.OffsetType)));
            }
            optionsScript.AppendLine(string.Format("command = Midsurface({0})", generateCreationOptions ? "options" : string.Empty));
            // The selection mode decides below how a single face is referenced: by the recorded
            // object's name during record playback, otherwise by index.
            ScriptSelectionMode mode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;

            int bodyIndex = 0;
            // With a range in a feature-track environment, all body points go into one selection
            // variable alongside minRange and maxRange. A loop emitted after the body loop then
            // passes these per body.
            if (initializer.UseRange && Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                starter.AppendLine("selection = " + ScriptingHelper.GenerateSelection(initializer.BodyItems.Select(b => (ISelectionPoint)b.BodyPoint).ToList()));
                starter.AppendLine("minRange = " + ScriptingHelper.GenerateCodeForLength(initializer.MinRange));
                starter.AppendLine("maxRange = " + ScriptingHelper.GenerateCodeForLength(initializer.MaxRange));
            }

            int index = 0;
            // These are sets, so an item added both from Order's lists and again inside the face
            // loop appears only once. The removals and flips they collect span all bodies.
            HashSet<MidsurfaceFaceItem> ignoreFaceItems = new HashSet<MidsurfaceFaceItem>();
            HashSet<MidsurfaceFaceItem> reverseFaceItems = new HashSet<MidsurfaceFaceItem>();
            foreach (MidsurfaceBodyItem bodyItem in initializer.BodyItems)
            {
                bodyIndex++;
                List<MidsurfaceFaceItem> ignoredFaceItems;
                List<MidsurfaceFaceItem> reversedFaceItems;
                List<MidsurfaceFaceItem> ordered = Order(bodyItem.FaceItems, out ignoredFaceItems, out reversedFaceItems);
                if (ignoredFaceItems != null) 
                {
                    ignoreFaceItems.AddRange(ignoredFaceItems);
                }
                if (reversedFaceItems != null) 
                {
                    // Only reversed items whose reverse point still has a target can be written as
                    // a flip selection, so the others are left out.
                    reverseFaceItems.AddRange(reversedFaceItems.Where(f => f.ReversePoint.Target != null));
                }

                foreach (MidsurfaceFaceItem faceItem in ordered)
                {
                    // SelectPair items produce no face-pair call.
                    if (faceItem.Type == MidsurfaceFaceItem.PairType.SelectPair)
                        continue;
                    if (faceItem.Ignore)
                    {
                        if (faceItem.IgnorePoint.Target != null)
                        {
                            ignoreFaceItems.Add(faceItem);
                        }
                        continue;
                    }

                    // index counts the emitted face items across all bodies and numbers the
                    // selection variables.
                    index++;
                    // In range mode no per-item selections are emitted, because the faces come
                    // from the range calls instead; the reversal check below still runs.
                    if (!initializer.UseRange)
                    {
                        string selectionString = string.Empty;
                        int type = -1;

                        // Both faces go into one selection. With a single face outside feature
                        // tracking, the missing side is written as None. In feature tracking the
                        // selection holds only that face, and type records which side it is: 2 for
                        // the first face, 1 for the second.
                        if (faceItem.FirstFace != null && faceItem.SecondFace != null)
                        {
                            selectionString = ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { faceItem.FirstFacePoint, faceItem.SecondFacePoint });
                        }
                        else if (faceItem.FirstFace != null)
                        {
                            string first = mode == ScriptSelectionMode.ScriptInRecordPlayback ? ScriptingHelper.ToObject(faceItem.FirstFacePoint).Name : ScriptingHelper.ToIndex(faceItem.FirstFace);
                            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                            {
                                selectionString = first;
                                type = 2;
                            }
                            else
                            {
                                selectionString = first + ", None"; ;
                            }
                        }
                        else if (faceItem.SecondFace != null)
                        {
                            string second = mode == ScriptSelectionMode.ScriptInRecordPlayback ? ScriptingHelper.ToObject(faceItem.SecondFacePoint).Name : ScriptingHelper.ToIndex(faceItem.SecondFace);
                            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                            {
                                selectionString = second;
                                type = 1;
                            }
                            else
                            {
                                selectionString = "None, " + second;
                            }
                        }

                        if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                        {
                            string selection = "selection";
                            // Example: with one body, the first item uses selection and the second
                            // uses selection2. With two bodies, every variable is numbered,
                            // starting at selection1.
                            if (initializer.BodyItems.Count > 1 || index > 1)
                            {
                                selection += index;
                            }
                            starter.AppendLine(selection + " = " + selectionString);

                            // type stays -1 for a two-face item, so the selection is passed as a
                            // pair, by relationship when the item was chosen that way.
                            if (type < 1)
                            {
                                if (faceItem.Type != MidsurfaceFaceItem.PairType.SelectByRelationship)
                                {
                                    optionsScript.AppendLine("command.AddMatchingFacePairs(" + selection + ")");
                                }
                                else
                                {
                                    optionsScript.AppendLine("command.AddMatchingFacePairsByRelationship(" + selection + ")");
                                }
                            }
                            else
                            {
                                switch (type)
                                {
                                    case 1:
                                        optionsScript.AppendLine("command.AddMatchingFacePairs(None, " + selection + ")");
                                        break;
                                    case 2:
                                        optionsScript.AppendLine("command.AddMatchingFacePairs(" + selection + ", None)");
                                        break;
                                }
                            }
                        }
                        else
                        {
                            if (faceItem.Type != MidsurfaceFaceItem.PairType.SelectByRelationship)
                            {
                                optionsScript.AppendLine(string.Format("command.AddMatchingFacePairs({0})", selectionString));
                            }
                            else
                            {
                                optionsScript.AppendLine(string.Format("command.AddMatchingFacePairsByRelationship({0})", selectionString));
                            }
                        }
                    }

                    if (faceItem.Reversed)
                    {
                        if (faceItem.ReversePoint.Target != null)
                        {
                            reverseFaceItems.Add(faceItem);
                        }
                    }
                }
                // Outside feature tracking, each body gets its own range call with the lengths
                // written inline.
                if (initializer.UseRange && !(Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment))
                {
                    optionsScript.AppendLine(string.Format("command.AddFacePairsByRange({0}, {1}, {2})", ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>(bodyItem.BodyPoint)), ScriptingHelper.GenerateCodeForLength(initializer.MinRange), ScriptingHelper.GenerateCodeForLength(initializer.MaxRange)));
                }
            }

            if (initializer.UseRange && Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                // The emitted loop spans two script lines, and its body line is indented four
                // spaces.
                optionsScript.AppendLine("for body in selection.Items:\n" +
                                        "    command.AddFacePairsByRange(Selection.Create(body), minRange, maxRange)");
            }

            int removeIndex = 1;
            foreach (MidsurfaceFaceItem item in ignoreFaceItems)
            {
                // Items whose ignore point has no target are skipped, because no selection can be
                // written for them.
                if (item.IgnorePoint.Target == null) continue;
                // In feature tracking, each removal selection is stored in the parameter block as
                // removeSelection1, removeSelection2 and so on.
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    starter.AppendLine(string.Format("removeSelection{0} = {1}", removeIndex, ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { item.IgnorePoint })));
                    optionsScript.AppendLine(string.Format("command.RemoveFacePair(removeSelection{0})", removeIndex));
                    removeIndex++;
                }
                else
                {
                    optionsScript.AppendLine(string.Format("command.RemoveFacePair({0})", ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { item.IgnorePoint })));
                }
            }
            // Numbering restarts at 1 for the separate reverseSelection names.
            removeIndex = 1;
            foreach (MidsurfaceFaceItem item in reverseFaceItems)
            {
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    starter.AppendLine(string.Format("reverseSelection{0} = {1}", removeIndex, ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { item.ReversePoint })));
                    optionsScript.AppendLine(string.Format("command.FlipFacePair(reverseSelection{0})", removeIndex));
                    removeIndex++;
                }
                else
                {
                    optionsScript.AppendLine(string.Format("command.FlipFacePair({0})", ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { item.ReversePoint })));
                }
            }

            if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
            {
                starter.AppendLine("# End Parameters");
            }
            // When the command info is present, its name becomes the Execute argument; otherwise
            // Execute() has no argument.
            optionsScript.AppendLine(string.Format("result = command.Execute({0})", initializer.CommandInfo?.Name ?? string.Empty));
            // Concatenating the StringBuilders calls ToString on both and puts the parameter block
            // first.
            return starter + "\n" + optionsScript;
        }
    }
}
