/*
 * Builds a multi-line script that recreates a midsurface command. An options object is written
 * only when verbose recording is on or a setting differs from its default: non-manifold off,
 * extend on, trim off, active component and grouping on. Each option line follows the same rule.
 * Then, for each body, matched face pairs or a range search are added, followed by removals of
 * ignored pairs and flips of reversed pairs. The script ends with Execute.
 */
using System.Collections.Generic;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
	using Session = OblaLio.UserInterface.Session;
	public class CreateMidsurfaceScriptGenerator : ScriptGenerator<CreateMidsurfaceCommandInitializer>
	{
		public override string GenerateScript(CreateMidsurfaceCommandInitializer initializer)
		{
			StringBuilder builder = new StringBuilder();

			// createOptions covers every condition that writes an option line below, so no line
			// refers to an undeclared options variable; Group has no verbose clause, so verbose
			// recording does not write Group = True.
			bool createOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
					|| initializer.AllowNonManifold ||
					!initializer.ExtendSurfaces || initializer.TrimSurfaces || initializer.CreationLocation != CreateMidsurfaceCommand.CreationLocation.ActiveComponent || !initializer.Group;

			if (createOptions)
				builder.AppendLine("options = MidsurfaceOptions()");

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.AllowNonManifold)
				builder.AppendLine( string.Format("options.AllowNonManifold = {0}", initializer.AllowNonManifold ));

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.ExtendSurfaces)
				builder.AppendLine( string.Format("options.ExtendSurfaces = {0}", initializer.ExtendSurfaces ));

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.TrimSurfaces)
				builder.AppendLine( string.Format("options.TrimSurfaces = {0}", initializer.TrimSurfaces ));

			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CreationLocation != CreateMidsurfaceCommand.CreationLocation.ActiveComponent)
				builder.AppendLine( string.Format("options.CreationLocation = CreationLocation.{0}", initializer.CreationLocation == CreateMidsurfaceCommand.CreationLocation.ActiveComponent ? "ActiveComponent" : "SameComponent" ));

			if (!initializer.Group)
				builder.AppendLine( string.Format("options.Group = {0}", initializer.Group ));

			// Without options the constructor is written with empty parentheses.
			builder.AppendLine( string.Format("command = Midsurface({0})", createOptions ? "options" : string.Empty ));

			foreach (var bodyItem in initializer.BodyItems)
			{
				// Removals and flips are collected during the face scan and written after the
				// matches or range call, so each body's script adds pairs before removing or
				// flipping any.
				List<MidsurfaceFaceItem> pairsToRemove = new List<MidsurfaceFaceItem>();
				List<MidsurfaceFaceItem> pairsToFlip = new List<MidsurfaceFaceItem>();
				foreach (var faceItem in bodyItem.FaceItems)
				{
					// Process ignored pairs items
					if (faceItem.Ignore)
					{
						// An ignored item is queued for removal only if its ignore point has a
						// target; either way it is skipped for matching and flipping.
						if (faceItem.IgnorePoint.Target != null)
							pairsToRemove.Add(faceItem);
						continue;
					}

					// Process pair matches
					if (!initializer.UseRange && faceItem.FirstFacePoint.Target != null &&
						faceItem.SecondFacePoint.Target != null)
					{
						builder.AppendLine(string.Format("command.AddMatchingFacePairs({0})",
							ScriptingHelper.GenerateSelection(
								new List<ISelectionPoint>
								{
									faceItem.FirstFacePoint, faceItem.SecondFacePoint
								})));
					}

					// Process flipped pairs
					if (faceItem.Reversed && faceItem.ReversePoint.Target != null)
					{
						pairsToFlip.Add(faceItem);
					}
				}

				if (initializer.UseRange)
				{
					// The range uses the body point with the initializer's single minimum and
					// maximum, shared by all bodies.
					builder.AppendLine(string.Format("command.AddFacePairsByRange({0}, {1}, {2})",
						ScriptingHelper.GenerateSelection(
							ListHelper.List<ISelectionPoint>(bodyItem.BodyPoint)),
						ScriptingHelper.GenerateCodeForLength(initializer.MinRange),
						ScriptingHelper.GenerateCodeForLength(initializer.MaxRange)));
				}

				foreach (var ignoredPair in pairsToRemove)
				{
					builder.AppendLine(string.Format("command.RemoveFacePair({0})",
							ScriptingHelper.GenerateSelection(
								new List<ISelectionPoint>
								{
									ignoredPair.IgnorePoint
								})));
				}

				foreach (var flippedPair in pairsToFlip)
				{
					builder.AppendLine(string.Format("command.FlipFacePair({0})",
							ScriptingHelper.GenerateSelection(
								new List<ISelectionPoint>
								{
									flippedPair.ReversePoint
								})));
				}
			}

			var commandInfo = initializer.CommandInfo;
			// Without command info Execute is called with no argument.
			var commandName = commandInfo == null ? string.Empty : commandInfo.Name;
			builder.AppendLine(string.Format("result = command.Execute({0})", commandName ));
			return builder.ToString();
		}
	}
}
