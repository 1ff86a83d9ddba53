/*
 * Exposes a nominal body occurrence (INominalBodyOcc) through the IDesignBody API, converting
 * between API wrappers and modeler objects singly or per collection. Most reads run through Result
 * with Access.Read and changes through Execute with Access.Write. Each call resolves the modeler
 * object through Subject at call time rather than caching it. Name and Style are forwarded to the
 * master body, while faces, edges, visibility, suppression and transforms act on this occurrence.
 * The nested TrimmedSpace, created on first use by Shape, answers geometric queries either
 * directly on the occurrence or by mapping points into master space and querying the master's
 * shape.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;
using Space = OblaLio.Api.V23.Geometry.Space;
using Frame = OblaLio.Api.V23.Geometry.Frame;
using Direction = OblaLio.Api.V23.Geometry.Direction;
using Point = OblaLio.Api.V23.Geometry.Point;
using Box = OblaLio.Api.V23.Geometry.Box;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wraps one INominalBodyOcc; the base class holds the subject, and the typed properties below
	/// cast the base results to body-specific interfaces.
	/// </summary>
	internal class DesignBodyGeneral : DocObjectGeneral, IDesignBody
	{
		/// <summary>
		/// Cached shape view, built on the first read of Shape and reused for the life of this
		/// wrapper.
		/// </summary>
		private TrimmedSpace shape;

		IHasLayer IHasVisibility.Master
		{
			get { return Master; }
		}

		/// <summary>
		/// Returns the explicit visibility setting for the context, which can be null, while
		/// IsVisible below returns the resolved true or false.
		/// </summary>
		public bool? GetVisibility(IAppearanceContext context)
		{
			return Result(Access.Read, UseThread.Any, () =>
			{
				return VisibilityHelper.GetVisible(Subject, context);
			});
		}

		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			Execute(Access.Write, UseThread.Any, () =>
			{
				VisibilityHelper.SetVisible(Subject, context, visible);
			});
		}

		public bool IsVisible(IAppearanceContext context)
		{
			return Result(Access.Read, UseThread.Any, () =>
			{
				return VisibilityHelper.IsVisible(Subject, context);
			});
		}

		internal DesignBodyGeneral(INominalBodyOcc subject)
			: base(subject)
		{
		}

		internal new INominalBodyOcc RawSubject
		{
			get { return (INominalBodyOcc)base.RawSubject; }
		}

		/// <summary>
		/// Resolves the modeler object through Unwrap with the argument name "this", so any failure
		/// is reported against this object rather than a caller's argument.
		/// </summary>
		private INominalBodyOcc Subject
		{
			get { return (INominalBodyOcc)Unwrap("this", this); }
		}

		/// <summary>
		/// The Extension attribute ties this creator to INominalBodyOcc subjects, and CreateWrapper
		/// casts to that type, so it must only be given such subjects.
		/// </summary>
		[Extension(typeof(INominalBodyOcc))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignBodyGeneral((INominalBodyOcc)subject);
			}
		}

		/// <summary>
		/// Goes through the base Wrap for IEvaluation, which yields whatever wrapper is registered
		/// for the subject, then casts the result to IDesignBody.
		/// </summary>
		internal new static IDesignBody Wrap(INominalBody subject)
		{
			return (IDesignBody)Wrap((IEvaluation)subject);
		}

		internal new static ICollection<IDesignBody> Wrap(ICollection<INominalBody> subjects)
		{
			// Builds a new array by wrapping each element in order, so the result has the same
			// count and order as the input.
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		internal new static IList<IDesignBody> Wrap(IList<INominalBody> subjects)
		{
			return CollectionHelper.ToArray(subjects, Wrap);
		}

		internal new static INominalBody Unwrap(string argName, IDesignBody wrapper)
		{
			return (INominalBody)Unwrap(argName, (IDocObject)wrapper);
		}

		/// <summary>
		/// Passes argName through to each element's Unwrap, so a failure on any member is reported
		/// under the collection's argument name.
		/// </summary>
		internal new static ICollection<INominalBody> Unwrap(string argName, ICollection<IDesignBody> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

		internal new static IList<INominalBody> Unwrap(string argName, IList<IDesignBody> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

		public new Moniker<IDesignBody> Moniker
		{
			get { return Moniker<IDesignBody>.GetMoniker(Subject); }
		}

		public new IDesignBody Original
		{
			get { return (IDesignBody)base.Original; }
		}
		public new DesignBody Master
		{
			get { return (DesignBody)base.Master; }
		}
		public new IDesignBody GetOccurrence(IList<Instance> instancePath)
		{
			return (IDesignBody)base.GetOccurrence(instancePath);
		}

		public new IDesignBody GetOccurrence(Instance instance)
		{
			return (IDesignBody)base.GetOccurrence(instance);
		}

		public new IDesignBody GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignBody)base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// Answers child queries for faces and edges from this body's own collections, filtered to
		/// the requested type; any other child type falls back to the base lookup.
		/// </summary>
		protected override IDocObject[] GetChildren(System.Type childType)
		{
			if (TypeHelper.IsType<IDesignFace>(childType))
				return DocObjectHelper.Filter(Faces, childType);
			if (TypeHelper.IsType<IDesignEdge>(childType))
				return DocObjectHelper.Filter(Edges, childType);

			return base.GetChildren(childType);
		}

		public new IPart Parent
		{
			get { return (IPart)base.Parent; }
		}
		public ICollection<IDesignFace> Faces
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					return DesignFaceGeneral.Wrap(Subject.Faces);
				});
			}
		}
		public ICollection<IDesignEdge> Edges
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					return DesignEdgeGeneral.Wrap(Subject.Edges);
				});
			}
		}

		/// <summary>
		/// Read straight from the master body, so every occurrence of the same master reports the
		/// same name.
		/// </summary>
		public string Name
		{
			get
			{
				return Master.Name;
			}
		}

		/// <summary>
		/// Both get and set go to the master, so setting the style here changes the master body
		/// rather than only this occurrence.
		/// </summary>
		public BodyStyle Style
		{
			get
			{
				return Master.Style;
			}
			set
			{
				Master.Style = value;
			}
		}

		public void Transform(Matrix trans)
		{
			Execute(Access.Write, UseThread.Any, () =>
			{
				// The API matrix is unwrapped under the name "trans" before the modeler applies it
				// to the occurrence.
				Subject.Transform(Matrix.Unwrap("trans", trans));
			});
		}

		public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
		{
			// Each factor must pass the positive-length check before any write starts, so an
			// invalid factor leaves the body unchanged.
			Argument.LengthIsPositive("scaleX", scaleX);
			Argument.LengthIsPositive("scaleY", scaleY);
			Argument.LengthIsPositive("scaleZ", scaleZ);

			Execute(Access.Write, UseThread.Any, () =>
			{
				// The three factors are packed into one vector and applied along the axes of the
				// given frame, so scaling can differ per axis.
				Subject.Scale(new NonUniformScale(Frame.Unwrap("frame", frame), new OblaLio.Geometry.Vector(scaleX, scaleY, scaleZ)));
			});
		}

		public ITrimmedSpace Shape
		{
			// Built on the first read and then returned from the field; the same object also
			// serves the IHasTrimmedGeometry and IHasShape views below.
			get { return shape ?? (shape = new TrimmedSpace(this)); }
		}

		ITrimmedGeometry IHasTrimmedGeometry.Shape
		{
			get { return Shape; }
		}

		IShape IHasShape.Shape
		{
			get { return Shape; }
		}

		/// <summary>
		/// Occurrence-level view of the body's solid, holding only its owning wrapper so every
		/// query sees the wrapper's current subject and transform.
		/// </summary>
		private class TrimmedSpace : RemoteObject, ITrimmedSpace, IHasCollisionData, IHasSeparationData
		{
			private readonly DesignBodyGeneral wrapper;

			private INominalBodyOcc Subject
			{
				get { return wrapper.Subject; }
			}

			public TrimmedSpace(DesignBodyGeneral wrapper)
			{
				this.wrapper = wrapper;
			}

			public double Volume
			{
				get
				{
					// TransformToMaster maps occurrence coordinates into master coordinates;
					// volume changes by the cube of its scale. For example, with a scale of 2 and
					// a master volume of 8, the result is 8 / 8 = 1.
					double scale = wrapper.TransformToMaster.Scale;
					return wrapper.Master.Shape.Volume / (scale * scale * scale);
				}
			}

			public double SurfaceArea
			{
				get
				{
					double scale = wrapper.TransformToMaster.Scale;
					// Area changes by the square of the scale: with a scale of 2 and a master area
					// of 12, the result is 12 / 4 = 3.
					return wrapper.Master.Shape.SurfaceArea / (scale * scale);
				}
			}

			public Collision GetCollision(ITrimmedSpace other)
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					return TrimmedSpaceHelper.GetCollision(this, other);
				});
			}

			public Separation GetClosestSeparation(ITrimmedGeometry other)
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					return TrimmedGeometryHelper.GetClosestSeparation(this, other);
				});
			}

			public Box GetBoundingBox(Matrix trans)
			{
				return GetBoundingBox(trans, false);
			}

			public Box GetBoundingBox(Matrix trans, bool tight)
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					return BoundedHelper.GetBoundingBox(Subject, trans, tight);
				});
			}

			/// <summary>
			/// All three directions must be non-zero and pairwise perpendicular; these checks run
			/// before any modeler access.
			/// </summary>
			public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
			{
				Argument.DirectionIsNotZero("dirA", dirA);
				Argument.DirectionIsNotZero("dirB", dirB);
				Argument.DirectionIsNotZero("dirC", dirC);
				Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
				Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
				Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);

				return Result(Access.Read, UseThread.Any, () =>
				{
					Point3D extremePoint;
					// When the modeler cannot find an extreme point, Error.OperationFailed is
					// thrown instead of returning a point.
					if (!Subject.TryGetExtremePoint(
						Direction.Unwrap("dirA", dirA),
						Direction.Unwrap("dirB", dirB),
						Direction.Unwrap("dirC", dirC),
						out extremePoint))
						throw Error.OperationFailed;
					return Point.Wrap(extremePoint);
				});
			}

			public Point ProjectPoint(Point point)
			{
				// The point is mapped into master space, projected onto the master shape, and the
				// projection is mapped back with the inverse, so the result is in occurrence
				// coordinates.
				Matrix transform = wrapper.TransformToMaster;
				return transform.Inverse * wrapper.Master.Shape.ProjectPoint(transform * point);
			}

			public bool ContainsPoint(Point point)
			{
				// Containment is tested in master space after mapping the point with
				// TransformToMaster.
				return wrapper.Master.Shape.ContainsPoint(wrapper.TransformToMaster * point);
			}

			/// <summary>
			/// Each read creates a new unbounded Space, so the geometry carries no link to this
			/// body's actual shape.
			/// </summary>
			private static Space Geometry
			{
				get
				{
					return Result(Access.Read, UseThread.Any, () =>
					{
						return new Space(new OblaLio.Geometry.Space());
					});
				}
			}

			Space ISpaceShape.Geometry
			{
				get { return Geometry; }
			}

			Geometry.Geometry IShape.Geometry
			{
				get { return Geometry; }
			}

			TFilter IShape.GetGeometry<TFilter>()
			{
				return Geometry as TFilter;
			}

			/// <summary>
			/// The solid's shape is never reported as reversed.
			/// </summary>
			bool IShape.IsReversed
			{
				get { return false; }
			}

			/// <summary>
			/// Pairs the master's solid body with the transform from master to this occurrence. The
			/// cast assumes the master's form is an IBodyForm and throws otherwise.
			/// </summary>
			TransformedData<ISolidBody> IHasCollisionData.TransformedData
			{
				get
				{
					INominalBodyOcc body = Subject;

					return (new TransformedData<ISolidBody>
					{
						Transform = TransformOcc.GetTransformFromMaster(body),
						Data = ((IBodyForm)body.Master.Form).Body
					});
				}
			}

			TransformedData<IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
			{
				get
				{
					INominalBodyOcc body = wrapper.Subject;

					return (new TransformedData<IBoundedSpatialWithExtremePointsAndSpan>
					{
						Transform = TransformOcc.GetTransformFromMaster(body),
						Data = ((IBodyForm)body.Master.Form).Body
					});
				}
			}
		}

		/// <summary>
		/// Returns null when NominalMassProperties.TryCreate yields nothing; otherwise wraps only
		/// its volume-or-area part.
		/// </summary>
		public MassProperties MassProperties
		{
			get
			{
				var volumeAndAreaProp = NominalMassProperties.TryCreate(Subject, true, null);
				if (volumeAndAreaProp == null)
				{
					return null;
				}

				return MassProperties.Wrap(volumeAndAreaProp.Value.VolumeOrAreaProperties);
			}
		}

		public bool CanSuppress
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
				{
					return SuppressHelper.CanSuppress(Subject);
				});
			}
		}

		public bool IsSuppressed
		{
			get
			{
				return Result(Access.Read, UseThread.Any, () =>
			   {
				   return SuppressHelper.GetIsSuppressed(Subject);
			   });
			}
			set
			{
				// This setter runs under Access.Write because it changes suppression state.
				Execute(Access.Write, UseThread.Any, () =>
				{
					SuppressHelper.SetIsSuppressed(Subject, value);
				});
			}
		}
	}
}
