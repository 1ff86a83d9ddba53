/*
 * Builds a script that configures and runs a midsurface command. GenerateScript first writes a
 * MidsurfaceOptions block with only the settings that differ from their defaults, or with all of
 * them when verbose recording is on, and then creates the command. For each body item it walks the
 * face items in the order produced by Order and writes either explicit face pairs or one range
 * call. It then writes removals of ignored pairs and flips of reversed pairs. The script ends with
 * Execute, which receives the command info's script name when there is one.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class CreateMidsurfaceScriptGenerator : ScriptGenerator<CreateMidsurfaceCommandInitializer>
    {
        public override string GenerateScript(CreateMidsurfaceCommandInitializer initializer)
        {

            StringBuilder sb = new StringBuilder();
            // The options object is created only if at least one setting line below will be
            // written. The defaults implied by these tests are AllowNonManifold false,
            // ExtendSurfaces true, TrimSurfaces false, ActiveComponent location and Group true.
            bool optionsRequired = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.AllowNonManifold || !initializer.ExtendSurfaces || initializer.TrimSurfaces || initializer.CreationLocation == CreateMidsurfaceCommand.CreationLocation.SameComponent || !initializer.Group;
            if (optionsRequired) sb.AppendLine("options = MidsurfaceOptions()");
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.AllowNonManifold)
            {
                sb.AppendLine($"options.AllowNonManifold = {initializer.AllowNonManifold}");
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.ExtendSurfaces)
            {
                sb.AppendLine($"options.ExtendSurfaces = {initializer.ExtendSurfaces}");
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.TrimSurfaces)
            {
                sb.AppendLine($"options.TrimSurfaces = {initializer.TrimSurfaces}");
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CreationLocation != CreateMidsurfaceCommand.CreationLocation.ActiveComponent)
            {
                // Only two names are ever written: any location other than ActiveComponent is
                // written as SameComponent.
                sb.AppendLine($"options.CreationLocation = CreationLocation.{(initializer.CreationLocation == CreateMidsurfaceCommand.CreationLocation.ActiveComponent ? "ActiveComponent" : "SameComponent")}");
            }
            // Unlike the other settings, Group is written only when it is false, even in verbose
            // recording.
            if (!initializer.Group)
            {
                sb.AppendLine($"options.Group = {initializer.Group}");
            }

            // Without options the call becomes `Midsurface()` with no argument.
            sb.AppendLine($"command = Midsurface({(optionsRequired ? "options" : string.Empty)})");

            // The selection mode decides how a single face is referenced below: Fluent mode uses
            // the recorded object's name plus `.Item`, and the other modes use an index
            // expression.
            ScriptSelectionMode mode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            foreach (MidsurfaceBodyItem bodyItem in initializer.BodyItems)
            {
                List<MidsurfaceFaceItem> overriddenItems;
                List<MidsurfaceFaceItem> reversedItems;
                // Order fills overriddenItems with the ignored items, and ignored items never
                // reach this loop, so only reversedItems is trimmed here.
                foreach (var faceItem in Order(bodyItem.FaceItems, out overriddenItems, out reversedItems))
                {
                    if (faceItem.Ignore)
                    {
                        if (faceItem.IgnorePoint.Target != null) overriddenItems.Add(faceItem);
                        continue;
                    }
                    // With UseRange set, no explicit pairs are written here; the pairs for the
                    // body come instead from the range call after this loop.
                    if(!initializer.UseRange)
                    {
                        string args = string.Empty;

                        // A pair with both faces goes through the common selection helper. A pair
                        // with one face passes None for the missing side, so the call always keeps
                        // two positional arguments.
                        if (faceItem.FirstFace != null && faceItem.SecondFace != null)
                        {
                            args = ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { faceItem.FirstFacePoint, faceItem.SecondFacePoint });
                        }
                        else if (faceItem.FirstFace != null)
                        {
                            string firstFaceArg = mode == ScriptSelectionMode.Fluent ? ScriptingHelper.ToObject(faceItem.FirstFacePoint).Name + ".Item" : ScriptingHelper.ToIndex(faceItem.FirstFace);
                            args = $"{firstFaceArg}, None";
                        }
                        else if (faceItem.SecondFace != null)
                        {
                            string secondFaceArg = mode == ScriptSelectionMode.Fluent ? ScriptingHelper.ToObject(faceItem.SecondFacePoint).Name + ".Item" : ScriptingHelper.ToIndex(faceItem.SecondFace);
                            args = $"None, {secondFaceArg}";
                        }

                        sb.AppendLine($"command.AddMatchingFacePairs({args})");
                    }

                    if (faceItem.Reversed)
                    {
                        // Reversed items without a reverse target are dropped from the list that
                        // Order built, so only flips with a selectable target are written.
                        if (faceItem.ReversePoint.Target == null) reversedItems.Remove(faceItem);
                    }

                }
                if (initializer.UseRange)
                {
                    sb.AppendLine($"command.AddFacePairsByRange({ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>(bodyItem.BodyPoint))}, {ScriptingHelper.GenerateCodeForLength(initializer.MinRange)}, {ScriptingHelper.GenerateCodeForLength(initializer.MaxRange)})");
                }

                // Removals and flips are written after the body's pairs or range call.
                foreach (MidsurfaceFaceItem item in overriddenItems)
                {
                    // Pairs without an ignore target have nothing to select and are skipped.
                    if (item.IgnorePoint.Target == null) continue;
                    sb.AppendLine($"command.RemoveFacePair({ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { item.IgnorePoint })})");
                }
                foreach (MidsurfaceFaceItem item in reversedItems)
                {
                    sb.AppendLine($"command.FlipFacePair({ScriptingHelper.GenerateSelection(new List<ISelectionPoint>() { item.ReversePoint })})");
                }


            }

            ICommandInfo commandInfo = initializer.CommandInfo;
            // With no command info, Execute is written with no argument.
            string bindingName = (commandInfo == null ? string.Empty : ((IScriptObject)commandInfo).Name);

            sb.AppendLine($"result = command.Execute({bindingName})");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the non-ignored face items of a body in the order their pairs are written, and
        /// hands back the ignored and reversed items through the out lists. Items with both faces
        /// are kept in input order. A one-sided item that follows an item of equal offset is added
        /// directly; otherwise it is deferred and later placed after the first item of equal
        /// offset. Example with A(both, offset 1), B(one face, 2), C(both, 2) and D(one face, 2):
        /// the scan gives A, C, D, and then B goes after C, giving A, C, B, D.
        /// </summary>
        private static List<MidsurfaceFaceItem> Order(ICollection<MidsurfaceFaceItem> items, out List<MidsurfaceFaceItem> ignored, out List<MidsurfaceFaceItem> reversed)
        {
            List<MidsurfaceFaceItem> result = new List<MidsurfaceFaceItem>();
            List<MidsurfaceFaceItem> sameOffsetItems = new List<MidsurfaceFaceItem>();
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
                    // Reversed items stay in the result as well; reversal only adds them to the
                    // flip list.
                    reversed.Add(item);
                }

                if (item.FirstFace != null && item.SecondFace != null)
                {
                    // A SameFace pair whose offset matches the last kept item is left out. When
                    // the result is still empty, the comparison is made against -1.
                    if (item.Type == MidsurfaceFaceItem.PairType.SameFace && Accuracy.EqualDoubles(item.Offset, result.LastOrDefault()?.Offset ?? -1)) continue;
                    result.Add(item);
                }
                else if (Accuracy.EqualDoubles(item.Offset, result.LastOrDefault()?.Offset ?? -1))
                {
                    result.Add(item);
                }
                else sameOffsetItems.Add(item);
            }

            foreach (var sameOffItem in sameOffsetItems)
            {
                int index = 0;
                for (; index < result.Count; index++)
                {
                    var resItem = result[index];
                    if (Accuracy.EqualDoubles(sameOffItem.Offset, resItem.Offset))
                    {
                        // Stepping past the match places the deferred item right after it. With no
                        // match, index ends at result.Count and the item is appended.
                        index++;
                        break;
                    }
                }
                result.Insert(index, sameOffItem);
            }

            return result;
        }
    }
}
