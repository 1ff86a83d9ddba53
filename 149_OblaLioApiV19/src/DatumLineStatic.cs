/*
 * Holds the creation logic behind DatumLine.Create. Argument checks run first. A write access then
 * unwraps the parent part, takes the default layer of its document presentation and creates the
 * core datum line with AxisType.NormalDimension. The occurrence overload maps the line into master
 * coordinates and delegates to the Part overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V19
{
	internal class DatumLineStatic : RemoteStatic
	{
		public DatumLine Create(Part parent, string name, Geometry.Line line)
		{
			// The checks run before the write access, so invalid arguments fail without any remote
			// call.
			Argument.ObjectIsNotNull("parent", parent);
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			Argument.ObjectIsNotNull("line", line);
			return RemoteObject.Result(RemoteObject.Access.Write, delegate()
			{
				var subject = Part.Unwrap("parent", parent);
				var layer = Presentation.GetPresentation(subject.Context).DefaultLayer;
				return DatumLine.Wrap(
						OblaLio.DatumLine.CreateComplete(
							subject,
							Geometry.Line.Unwrap("line", line),
							layer,
							name,
							OblaLio.AxisType.NormalDimension
					));
			});
		}
		public IDatumLine Create(IPart parent, string name, Geometry.Line line)
		{
			Argument.ObjectIsNotNull("parent", parent);
			// parent is checked first because parent.Master is read next; TransformToMaster
			// carries the line into master coordinates, the line is created there, and
			// GetOccurrence(parent) returns it as seen through the same instance.
			return Create(parent.Master, name, (parent.TransformToMaster * line)).GetOccurrence(parent);
		}
		/// <summary>The line will be computed based on the given determinants.</summary>
		/// <remarks>All determinants must be contained in the same document.</remarks>
		/// <param name="determinants">The points or curves that determine the line position.</param>
		public DatumLine Create(Part parent, string name, System.Collections.Generic.ICollection<IDocObject> determinants)
		{
			Argument.ObjectIsNotNull("parent", parent);
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			Argument.ObjectIsNotNull("determinants", determinants);
			Argument.CollectionIsNotEmpty("determinants", determinants);
			return RemoteObject.Result(RemoteObject.Access.Write, delegate()
			{
				var dets = DocObjectGeneral.Unwrap("determinants", determinants);
				var line = OblaLio.LineFactory.CreateLineFromObjects(dets);
				// A null line from LineFactory is reported as an ArgumentException naming
				// determinants, before the parent is unwrapped or anything is created.
				if (line == null)
					throw new System.ArgumentException("Cannot derive a line from the determinants.", "determinants");
				var subject = Part.Unwrap("parent", parent);
				var layer = Presentation.GetPresentation(subject.Context).DefaultLayer;
				var datum = OblaLio.DatumLine.CreateComplete(
						subject,
						line,
						dets,
						layer,
						name,
						OblaLio.AxisType.NormalDimension
				);
				// Of the two creating overloads, only this one sets Pinned; DatumLine.Pinned reads
				// it back from the subject, and the determinants are passed to CreateComplete.
				datum.Pinned = true;
				return DatumLine.Wrap(datum);
			});
		}
	}
}
