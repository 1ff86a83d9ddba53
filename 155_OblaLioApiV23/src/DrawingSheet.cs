using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	using Geometry;
	using Drawing;
	using OblaLio.Annotations;
	/// <summary>
	/// Public wrapper over an internal drawing sheet. Every member that touches the sheet goes
	/// through RemoteObject with Read or Write access; writes that change formats, views or scale
	/// run on the main thread.
	/// </summary>
	public class DrawingSheet : DocObject, IDrawingSheet, IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IImageParent, ICustomObjectParent, IHasTrimmedSurface<Plane>, IHasTrimmedSurface, IHasTrimmedGeometry, IHasShape, IHasSurfaceShape, IHasSurfaceShape<Plane>, IHasUnits, IAnnotationParentMaster, IDesignCurveParentMaster, IImageParentMaster, ICustomObjectParentMaster, IAppearanceContext, IHasName
	{
		#region Wrapper methods
		/// <summary>
		/// The subject is passed to the base as an IEvaluation; the typed view of it is recovered
		/// on demand through Unwrap rather than stored a second time.
		/// </summary>
		internal DrawingSheet(OblaLio.Drawing.IDrawingSheet subject) : base((OblaLio.IEvaluation)subject)
		{
		}
		OblaLio.Drawing.IDrawingSheet Subject
		{
			get { return Unwrap("this", this); }
		}
		/// <summary>
		/// Goes through DocObject.Wrap so that wrapper creation is routed through the registered
		/// Creator below; the cast assumes the subject is a drawing sheet.
		/// </summary>
		internal new static DrawingSheet Wrap(OblaLio.Drawing.IDrawingSheet subject)
		{
			return (DrawingSheet)DocObject.Wrap(subject);
		}
		internal static OblaLio.Drawing.IDrawingSheet Unwrap(string argName, DrawingSheet wrapper)
		{
			return (OblaLio.Drawing.IDrawingSheet)DocObject.Unwrap(argName, wrapper);
		}
		#endregion
		
		/// <summary>
		/// Registered as the wrapper factory for internal drawing sheets, so DocObject.Wrap
		/// produces a DrawingSheet for them.
		/// </summary>
		[Extension(typeof(OblaLio.Drawing.IDrawingSheet))]
		internal class Creator : WrapperCreator<OblaLio.IEvaluation, OblaLio.Api.V23.IDocObject>
		{
			public override OblaLio.Api.V23.IDocObject CreateWrapper(OblaLio.IEvaluation subject)
			{
				return new DrawingSheet((OblaLio.Drawing.IDrawingSheet)subject);
			}
		}
		
		public new Moniker<DrawingSheet> Moniker
		{
			get { return Moniker<DrawingSheet>.GetMoniker(Subject); }
		}
		
		Moniker<IDrawingSheet> IDrawingSheet.Moniker
		{
			get { return Moniker<IDrawingSheet>.GetMoniker(Subject); }
		}
		
		/// <summary>
		/// A sheet is its own master and has no original, so Master returns this and Original
		/// returns null.
		/// </summary>
		DrawingSheet IDrawingSheet.Master
		{
			get { return this; }
		}
		
		IDrawingSheet IDrawingSheet.Original
		{
			get { return null; }
		}
		
		public new IDrawingSheet GetOccurrence(IList<Instance> instancePath)
		{
			return (IDrawingSheet)base.GetOccurrence(instancePath);
		}
		
		public new IDrawingSheet GetOccurrence(Instance instance)
		{
			return (IDrawingSheet)base.GetOccurrence(instance);
		}
		
		public new IDrawingSheet GetOccurrence(IDocObject companionOcc)
		{
			return (IDrawingSheet)base.GetOccurrence(companionOcc);
		}
		
		/// <summary>
		/// Each child type is matched against the collections below in a fixed order; the first
		/// match wins, and any type that matches none falls back to the base lookup.
		/// </summary>
		protected override IDocObject[] GetChildren(System.Type childType)
		{
			if (TypeHelper.IsType<IDrawingView>(childType))
			{
				return DocObjectHelper.Filter<DrawingView>(Views, childType);
			}
			else if (TypeHelper.IsType<IDesignCurve>(childType))
			{
				return DocObjectHelper.Filter<DesignCurve>(Curves, childType);
			}
			else if (TypeHelper.IsType<INote>(childType))
			{
				return DocObjectHelper.Filter<Note>(Notes, childType);
			}
			else if (TypeHelper.IsType<IBarcode>(childType))
			{
				return DocObjectHelper.Filter<Barcode>(Barcodes, childType);
			}
			else if (TypeHelper.IsType<ITable>(childType))
			{
				return DocObjectHelper.Filter<Table>(Tables, childType);
			}
			else if (TypeHelper.IsType<IDatumFeatureSymbol>(childType))
			{
				return DocObjectHelper.Filter<DatumFeatureSymbol>(DatumFeatureSymbols, childType);
			}
			else if (TypeHelper.IsType<ISymbolInsert>(childType))
			{
				return DocObjectHelper.Filter<SymbolInsert>(SymbolInserts, childType);
			}
			else if (TypeHelper.IsType<IImage>(childType))
			{
				return DocObjectHelper.Filter<Image>(Images, childType);
			}
			else if (TypeHelper.IsType<ICustomObject>(childType))
			{
				return DocObjectHelper.Filter<CustomObject>(CustomObjects, childType);
			}
			else
			{
				return base.GetChildren(childType);
			}
		}

		#region DrawingSheet methods
		#endregion
		#region DrawingSheet properties
		
		public DrawingSheet Format
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DrawingSheet.Wrap(Subject.Format)); }
		}
		
		public ICollection<DrawingView> Views
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DrawingView.Wrap(this.Subject.GetChildren<OblaLio.Drawing.IDrawingView>())); }
		}
		
		ICollection<IDrawingView> IDrawingSheet.Views
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Collections.CollectionHelper.ConvertAll<DrawingView, IDrawingView>(DrawingView.Wrap(this.Subject.GetChildren<OblaLio.Drawing.IDrawingView>()))); }
		}
		
		public double Width
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Width); }
			// Only positive lengths are accepted. The height is read again inside the write, so
			// the sheet keeps its current height.
			set
			{
				Argument.LengthIsPositive("value", value);
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.SetSize(value, Subject.Height, true, true));
			}
		}
		
		public double Height
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Height); }
			// Only positive lengths are accepted. The width is read again inside the write, so the
			// sheet keeps its current width.
			set
			{
				Argument.LengthIsPositive("value", value);
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.SetSize(Subject.Width, value, true, true));
			}
		}
		
		public ICollection<Note> Notes
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Note.Wrap(NoteHelper.GetNotes(this.Subject))); }
		}
		
		public ICollection<Barcode> Barcodes
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Barcode.Wrap(this.Subject.GetChildren<OblaLio.Annotations.IBarcodeLabel>())); }
		}
		
		public ICollection<Table> Tables
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Table.Wrap(this.Subject.GetChildren<OblaLio.Annotations.ITable>())); }
		}
		
		public ICollection<DatumFeatureSymbol> DatumFeatureSymbols
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DatumFeatureSymbol.Wrap(this.Subject.GetChildren<OblaLio.Annotations.IDatumFeatureSymbol>())); }
		}
		
		public ICollection<SymbolInsert> SymbolInserts
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SymbolInsert.Wrap(this.Subject.GetChildren<IBlockInstance>())); }
		}
		#endregion
		
		IAnnotationParentMaster IAnnotationParent.Master
		{
			get { return this; }
		}
		
		ICollection<INote> IAnnotationParent.Notes
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => NoteGeneral.Wrap(NoteHelper.GetNotes(this.Subject))); }
		}
		
		/// <summary>
		/// Annotations on a sheet always lie on the XY plane, matching the Geometry of the sheet's
		/// shape.
		/// </summary>
		public Plane AnnotationPlane
		{
			get { return Plane.PlaneXY; }
		}
		
		IDesignCurveParentMaster IDesignCurveParent.Master
		{
			get { return this; }
		}
		
		public ICollection<DesignCurve> Curves
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurve.Wrap(((OblaLio.Sketch.ISketchCurveContainer)this.Subject).SketchCurves)); }
		}
		
		ICollection<IDesignCurve> IDesignCurveParent.Curves
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurveGeneral.Wrap(((OblaLio.Sketch.ISketchCurveContainer)this.Subject).SketchCurves)); }
		}
		
		ICollection<IDesignCurveGroup> IDesignCurveParent.CurveGroups
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DesignCurveGroupGeneral.Wrap(OblaLio.Collections.EmptyCollection<OblaLio.ISketchCurveGroup>.Default)); }
		}
		
		public ICollection<Image> Images
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Image.Wrap(this.Subject.GetChildren<IRefImage>())); }
		}
		
		IImageParentMaster IImageParent.Master
		{
			get { return this; }
		}
		
		ICollection<IImage> IImageParent.Images
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ImageGeneral.Wrap(this.Subject.GetChildren<IRefImage>())); }
		}
		
		public ICollection<CustomObject> CustomObjects
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CustomObject.Wrap(this.Subject.GetChildren<OblaLio.ICustomObject>())); }
		}
		
		ICustomObjectParentMaster ICustomObjectParent.Master
		{
			get { return this; }
		}
		
		ICollection<ICustomObject> ICustomObjectParent.CustomObjects
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CustomObjectGeneral.Wrap(this.Subject.GetChildren<OblaLio.ICustomObject>())); }
		}
		
		/// <summary>
		/// Created lazily on first access and then reused. It holds only the wrapper, so width and
		/// height are read fresh on every query.
		/// </summary>
		TrimmedSurface shape;
		public ITrimmedSurface<Plane> Shape
		{
			get
			{
				return shape ?? (shape = new TrimmedSurface(this));
			}
		}
		
		ITrimmedSurface IHasTrimmedSurface.Shape
		{
			get { return Shape; }
		}
		
		ITrimmedGeometry IHasTrimmedGeometry.Shape
		{
			get { return Shape; }
		}
		
		public Units Units
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Units.Wrap(this.Subject.OverrideUnitsEval)); }
		}

		IShape
			IHasShape.Shape
		{
			get { return Shape; }
		}
		
		ISurfaceShape IHasSurfaceShape.Shape
		{
			get { return Shape; }
		}
		
		ISurfaceShape<Plane> IHasSurfaceShape<Plane>.Shape
		{
			get { return Shape; }
		}
		public string Name
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Label); }
			set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.NameHelper.SetName(this.Subject, value)); }
		}
		
		/// <summary>
		/// Flat rectangle on the XY plane with U in [0, Width] and V in [0, Height], one corner at
		/// the origin.
		/// </summary>
		class TrimmedSurface : RemoteObject, ITrimmedSurface<Plane>
		{
			public TrimmedSurface(DrawingSheet wrapper)
			{
				this.wrapper = wrapper;
			}
			readonly DrawingSheet wrapper;
			OblaLio.Drawing.IDrawingSheet Subject
			{
				get { return wrapper.Subject; }
			}
			/// <summary>
			/// Clamps the point onto the rectangle first, then evaluates the unbounded plane at
			/// that clamped point.
			/// </summary>
			SurfaceEvaluation ITrimmedSurface.ProjectPoint(Point point)
			{
				return Geometry.ProjectPoint(ProjectPoint(point));
			}
			
			public BoxUV BoxUV
			{
				get
				{
					return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					{
						OblaLio.Drawing.IDrawingSheet subject = Subject;
						return BoxUV.Create(
							Interval.Create(0, subject.Width),
							Interval.Create(0, subject.Height));
					});
				}
			}
			/// <summary>
			/// Example: a 420 by 297 sheet gives an area of 124740.
			/// </summary>
			public double Area
			{
				get
				{
					return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					{
						OblaLio.Drawing.IDrawingSheet subject = Subject;
						return subject.Width * subject.Height;
					});
				}
			}
			/// <summary>
			/// Example: a 420 by 297 sheet gives a perimeter of 2 * (420 + 297) = 1434.
			/// </summary>
			public double Perimeter
			{
				get
				{
					return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					{
						OblaLio.Drawing.IDrawingSheet subject = Subject;
						return 2 * (subject.Width + subject.Height);
					});
				}
			}
			
			public bool ContainsParam(PointUV param)
			{
				return BoxUV.ContainsParam(param);
			}
			/// <summary>
			/// A plane and a curve are kept only when they meet in exactly one point, and only when
			/// that point is inside the sheet rectangle and inside the segment's bounds. Zero,
			/// several or out-of-range hits all give an empty collection.
			/// </summary>
			public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
			{
				Argument.ObjectIsNotNull("segment", segment);
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
				{
					ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> ips = Geometry.IntersectCurve(segment.Geometry);
					IntPoint<SurfaceEvaluation, CurveEvaluation> ip;
					if (OblaLio.Collections.CollectionHelper.TryGetSingleMember(ips, out ip))
					{
						if (BoxUV.ContainsParam(ip.EvaluationA.Param) &&
						       segment.Bounds.Contains(ip.EvaluationB.Param))
							return ips;
					}
					return OblaLio.Collections.EmptyCollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>.Default;
				});
			}
			
			public Plane Geometry
			{
				get { return Plane.PlaneXY; }
			}
			
			Surface ISurfaceShape.Geometry
			{
				get { return Geometry; }
			}
			
			public Separation GetClosestSeparation(ITrimmedGeometry other)
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.Geometry.TrimmedGeometryHelper.GetClosestSeparation(this, other));
			}
			
			Geometry.Geometry IShape.Geometry
			{
				get { return Geometry; }
			}

			public TFilter GetGeometry<TFilter>()
				where TFilter : Geometry.Geometry
			{
				// Only a Plane filter can match; any other geometry type returns default, which is
				// null for reference types.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TypeHelper.IsType<Plane>(typeof(TFilter)) ? (TFilter)(object)this.Geometry : default(TFilter));
			}
			
			public bool IsReversed
			{
				get { return false; }
			}
			
			public Box GetBoundingBox(Matrix trans)
			{
				return GetBoundingBox(trans, false);
			}
			/// <summary>
			/// tight is ignored. The corner box is transformed by trans, and the result depends on
			/// how the Matrix-by-Box product bounds the transformed box.
			/// </summary>
			public Box GetBoundingBox(Matrix trans, bool tight)
			{
				OblaLio.Geometry.Box bound;
				bound = RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
				{
					OblaLio.Drawing.IDrawingSheet subject = Subject;
					return new OblaLio.Geometry.Box(OblaLio.Geometry.Point3D.Origin, 
						new OblaLio.Geometry.Point3D(subject.Width, subject.Height, 0));
				});
				return Box.Wrap(Matrix.Unwrap(nameof(trans), trans) * bound);
			}
			
			/// <summary>
			/// All three directions must be nonzero and pairwise perpendicular. Only the four
			/// corners are candidates, because an extreme point of a rectangle is always at a
			/// corner. If no corner is found, OperationFailed is thrown.
			/// </summary>
			public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
			{
				Argument.DirectionIsNotZero(nameof(dirA), dirA);
				Argument.DirectionIsNotZero(nameof(dirB), dirB);
				Argument.DirectionIsNotZero(nameof(dirC), dirC);
				Argument.DirectionsArePerpendicular(nameof(dirA), dirA, nameof(dirB), dirB);
				Argument.DirectionsArePerpendicular(nameof(dirA), dirA, nameof(dirC), dirC);
				Argument.DirectionsArePerpendicular(nameof(dirB), dirB, nameof(dirC), dirC);
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
				{
					OblaLio.Drawing.IDrawingSheet subject = Subject;
					double w = subject.Width;
					double h = subject.Height;
					OblaLio.Geometry.Point3D result;
					if (!BoundedHelper.TryGetExtremePoint(new[]
					{
						OblaLio.Geometry.Point3D.Origin, 
						new OblaLio.Geometry.Point3D(w, 0, 0),
						new OblaLio.Geometry.Point3D(0, h, 0),
						new OblaLio.Geometry.Point3D(w, h, 0),
					}, Direction.Unwrap(nameof(dirA), dirA), Direction.Unwrap(nameof(dirB), dirB), Direction.Unwrap(nameof(dirC), dirC), out result))
						throw Error.OperationFailed;
					return Point.Wrap(result);
				});
			}
			
			/// <summary>
			/// Clamps U and V to the sheet ranges one at a time. Example: on a 100 by 50 sheet, a
			/// projected point at (120, -5) becomes (100, 0).
			/// </summary>
			public Point ProjectPoint(Point point)
			{
				Plane plane = Geometry;
				PointUV param = plane.ProjectPoint(point).Param;
				BoxUV box = BoxUV;
				double u = param.U;
				u = Math.Max(box.RangeU.Start, u);
				u = Math.Min(box.RangeU.End, u);
				double v = param.V;
				v = Math.Max(box.RangeV.Start, v);
				v = Math.Min(box.RangeV.End, v);
				return plane.Evaluate(PointUV.Create(u, v)).Point;
			}
			
			/// <summary>
			/// The point must lie on the plane itself; an off-plane point returns false even when
			/// its projection falls inside the rectangle.
			/// </summary>
			public bool ContainsPoint(Point point)
			{
				Plane plane = Geometry;
				if (!plane.ContainsPoint(point))
					return false;
				return BoxUV.ContainsParam(plane.ProjectPoint(point).Param);
			}
		}
	}
}
