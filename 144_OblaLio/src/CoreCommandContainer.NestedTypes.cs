/*
 * Nested helper types for the command container: two point comparers, small data holders, a signed
 * distance field sampler, and several commands that follow the ICommand pattern of Prepare, Apply,
 * Complete and Finally. Each command's work happens in Apply, and the other steps are empty. One
 * command attaches a note to a segment through the current session. Another traces fillet chains
 * in the current face selection and colors them by nesting depth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;

using DevComponents.DotNetBar;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	public partial class CoreCommandContainer : Component
	{
		public class Point3DComparer : IComparer
		{
			/// <summary>
			/// Orders points by X, then by Y, then by Z, and returns 0 only when all three are
			/// equal. Both arguments are cast to Point3D, so any other object type throws.
			/// </summary>
			int IComparer.Compare(object x, object y)
			{
				Point3D point3D = (Point3D)x;
				Point3D point3D2 = (Point3D)y;
				int result = 0;
				if (point3D.@X < point3D2.@X)
				{
					result = -1;
				}
				else if (point3D.@X > point3D2.@X)
				{
					result = 1;
				}
				else if (point3D.@Y < point3D2.@Y)
				{
					result = -1;
				}
				else if (point3D.@Y > point3D2.@Y)
				{
					result = 1;
				}
				else if (point3D.@Z < point3D2.@Z)
				{
					result = -1;
				}
				else if (point3D.@Z > point3D2.@Z)
				{
					result = 1;
				}
				return result;
			}
		}

		private class BeamProfileInfo
		{
			public string Name;

			public string Filename;

			public Image Image;

			public string InternalName;
		}

		private class AttachNoteToSegmentCommand : ICommand
		{
			/// <summary>
			/// Stores the note and segment until the session runs the command.
			/// </summary>
			public AttachNoteToSegmentCommand(INote note, ISegment seg)
			{
				this.note = note;
				this.seg = seg;
			}

			/// <summary>
			/// Wraps the pair in a command and runs it through the current session, returning the
			/// session's result.
			/// </summary>
			public static bool Execute(INote note, ISegment seg)
			{
				CoreCommandContainer.AttachNoteToSegmentCommand command = new CoreCommandContainer.AttachNoteToSegmentCommand(note, seg);
				return Session.Current.ExecuteCommand(command);
			}

            public string Name => "jdoe's disestablishmentarian debug command";

            public bool IsAborted => false;

            public void Prepare()
			{
			}

			public void Apply()
			{
				// Places a derived point at parameter 0.5 on the segment. A null result aborts the
				// command with an empty-message CommandException, so the note's frame stays
				// unchanged.
				IDerivedPointGeometry derivedPointGeometry = PointOnSegment.TryCreate(this.seg, 0.5);
				if (derivedPointGeometry == null)
				{
					throw CommandException.Create(string.Empty, new IEvaluation[0]);
				}
				// The new frame is offset from and projected onto the derived point, with fixed
				// orientation, and connects to the note through the standard center connection
				// point.
				AnnotationConnectionFrame newFrame = AnnotationConnectionFrame.CreateAndShiftLocation(this.note, new AnnotationOnDatumAndGeometryFrame(null, derivedPointGeometry, Frame.World, FramePlacementOption.OffsetFromReferencePoint | FramePlacementOption.Project, FrameOrientationOption.Fixed, null), CenterConnectPointTag.StandardTag);
				this.note.EvaluatedFrame = newFrame;
			}

			public void Complete()
			{
			}

			public void Finally(bool succeeded)
			{
			}

			private INote note;

			private ISegment seg;
		}

		private class GregTestCommand : ICommand
		{
            public bool IsAborted => false;

            public string Name => "GregTestCommand";

            public void Apply()
			{
				// Sends one long informational message to the session status queue and does
				// nothing else.
				Session.Current.StatusQueue.ReportStatus("This is a test of a very very long message to see if it word wraps. It really shouldn't go past 200px in width, and if it does, something is wrong", StatusMessageType.Info);
			}

			public void Complete()
			{
			}

			public void Finally(bool succeeded)
			{
			}

			public void Prepare()
			{
			}
		}

		private class OpenShellingTest
		{
			/// <summary>
			/// Samples a scaled signed field at one point. Points outside the box keep the value
			/// distance. Inside the box, the distance to cm1 is used as is when the offset from its
			/// closest point has a positive dot product with the vector that ComputeClosestPoint
			/// returns. Otherwise the distance to cm2 sets the value.
			/// </summary>
			public float DistanceField(float x, float y, float z)
			{
				float value = (float)this.distance;
				Point3D samplePoint = new Point3D((double)x, (double)y, (double)z);
				if (this.bb.Contains(samplePoint))
				{
					Point3D closestPoint = Point3D.Origin;
					Vector zero = Vector.Zero;
					this.cm1.ComputeClosestPoint(samplePoint, ref closestPoint, ref zero);
					Vector vector = samplePoint - closestPoint;
					double meshDistance = vector.Magnitude;
					if (!(Vector.Dot(vector, zero) > 0.0))
					{
						this.cm2.ComputeClosestPoint(samplePoint, ref closestPoint, ref zero);
						meshDistance = (samplePoint - closestPoint).Magnitude;
						// Beyond distance from cm2 the field grows as meshDistance - distance, so with
						// distance 2, meshDistance 3 gives 1.
						if (meshDistance > this.distance)
						{
							value = (float)(meshDistance - this.distance);
						}
						else if (meshDistance < this.distance / 2.0)
						{
							value = -(float)meshDistance;
						}
						else
						{
							value = (float)(this.distance - meshDistance);
						}
					}
					else
					{
						value = (float)meshDistance;
					}
				}
				// Scaling is applied on every path, including points outside the box.
				value = (float)(value * this.scale);
				return value;
			}

			private ConnectedMesh cm1;

			private ConnectedMesh cm2;

			private double distance;

			private double scale;

			private Box bb;
		}

		private class MyPointComparer : IComparer<Point3D>
		{
			public int Compare(Point3D p, Point3D q)
			{
				// X values closer than FitTolerance count as equal and are ordered by Y. For
				// example, X values of 1.0 and 1.0 plus a value below the tolerance are compared
				// by Y. Other pairs are ordered by X.
				int result = (Math.Abs(p.@X - q.@X) < Accuracy.FitTolerance) ? 0 : -1;
				if (result == 0)
				{
					result = p.@Y.CompareTo(q.@Y);
				}
				else
				{
					result = p.@X.CompareTo(q.@X);
				}
				return result;
			}
		}

		public class GreggTestCommand : ICommand, ICustomInterruptibleCommand
		{
			bool ICustomInterruptibleCommand.CanInterrupt => true;

            public string Name => "Sam's Awesome Command";

            public void Prepare()
			{
			}

			/// <summary>
			/// Takes the nominal faces selected in the active window, whose window must implement
			/// IHasRootContext for the cast to succeed. It groups them into adjacent fillet sets
			/// using radius coupling and roll-ons, then colors each remaining set as a top-level
			/// chain.
			/// </summary>
			public void Apply()
			{
				ICollection<INominalFace> collection = ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext.FilterSelection<INominalFace>();
				if (collection.Any<INominalFace>())
				{
					FilletSearchHelper searchHelper = new FilletSearchHelper(true, null, FilletSearchType.RadiusCoupling, true)
					{
						IncludeRollOns = true
					};
					IList<INominalBlends> list = NominalBlendsTracer.SortOutAdjacentFillets(collection, searchHelper, null);
					// Loops over a copy, so removing sets with no faces does not change the list
					// being enumerated.
					foreach (INominalBlends nominalBlends in list.Copy<INominalBlends>())
					{
						if (nominalBlends.AllFaces.Count == 0)
						{
							list.Remove(nominalBlends);
						}
					}
					foreach (INominalBlends chain in list)
					{
						this.ColorChain(chain, 0);
					}
				}
			}

			/// <summary>
			/// Colors the chain by depth: levels 0 to 3 each get their own color, and deeper chains
			/// keep their current color but are still visited. Child chains equal to the chain
			/// itself are skipped, which stops that chain from recursing into itself.
			/// </summary>
			private void ColorChain(INominalBlends chain, int level)
			{
				if (level == 0)
				{
					SetColorCommand.SetColor<INominalFace>(chain.NominalFaces, new Color?(Color.Blue), true);
				}
				if (level == 1)
				{
					SetColorCommand.SetColor<INominalFace>(chain.NominalFaces, new Color?(Color.BlueViolet), true);
				}
				if (level == 2)
				{
					SetColorCommand.SetColor<INominalFace>(chain.NominalFaces, new Color?(Color.CadetBlue), true);
				}
				if (level == 3)
				{
					SetColorCommand.SetColor<INominalFace>(chain.NominalFaces, new Color?(Color.Chocolate), true);
				}
				IList<NominalFilletChain> list = new List<NominalFilletChain>();
				chain.Children<NominalFilletChain>(list);
				foreach (NominalFilletChain nominalFilletChain in list)
				{
					if (nominalFilletChain != chain)
					{
						this.ColorChain(nominalFilletChain, level + 1);
					}
				}
			}

			public void Complete()
			{
			}

			public void Finally(bool succeeded)
			{
			}

            public bool IsAborted => false;

            public static bool Interrupt = false;
		}

		/// <summary>
		/// Pairs a standard sheet size with an orientation, and both values are fixed at
		/// construction.
		/// </summary>
		private sealed class SizeAndOrientation
		{
			public SizeAndOrientation(StandardSheetOrientation orientation, StandardSheetSize size)
			{
				this.orientation = orientation;
				this.size = size;
			}

            public StandardSheetOrientation Orientation => orientation;

            public StandardSheetSize Size => size;

            private readonly StandardSheetOrientation orientation;

			private readonly StandardSheetSize size;
		}

		private enum GOGTestCommandType
		{
			NonmanifoldSplit,
			Deburring,
			CircuitWrap,
			BodyContainsPoint
		}
	}
}
