/*
 * Wraps pen-stroke occurrences (IPenStrokeOcc objects reached through component instances) as
 * IPenStroke. The nested Creator registers the class for that interface, so the shared wrapping
 * machinery builds it for occurrence subjects. Members unwrap the occurrence through Subject, then
 * read or write it inside a RemoteObject read or write block on any thread. Points, Transform,
 * Scale and visibility act on the occurrence itself, while Master and the visibility master
 * resolve to the master PenStroke.
 */
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Sketch;
using DrawingColor = System.Drawing.Color;
using OblaLio;

namespace OblaLio.Api.V19
{
	using OblaLio.Api.V19.Unsupported;

	/// <summary>
	/// Has no fields of its own; its data lives in the occurrence handed to the base constructor.
	/// </summary>
	internal class PenStrokeGeneral : DocObjectGeneral, IPenStroke
	{
		/// <summary>
		/// The attribute ties this Creator to IPenStrokeOcc, and the cast in CreateWrapper throws
		/// InvalidCastException if a subject of another type is passed.
		/// </summary>
		[Extension(typeof(OblaLio.Sketch.IPenStrokeOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new PenStrokeGeneral((OblaLio.Sketch.IPenStrokeOcc)subject);
			}
		}

		internal PenStrokeGeneral(OblaLio.Sketch.IPenStrokeOcc subject)
			: base(subject)
		{
		}

		/// <summary>
		/// Casts the base class's raw subject directly, rather than going through Unwrap as Subject
		/// does.
		/// </summary>
		internal OblaLio.Sketch.IPenStrokeOcc RawSubject
		{
			get { return (OblaLio.Sketch.IPenStrokeOcc)base.RawSubject; }
		}

		private OblaLio.Sketch.IPenStrokeOcc Subject
		{
			get { return (OblaLio.Sketch.IPenStrokeOcc) Unwrap("this", this); }
		}

		/// <summary>
		/// Takes a master-type subject and returns the wrapper DocObjectGeneral.Wrap produces,
		/// typed as the IPenStroke interface rather than a concrete class.
		/// </summary>
		internal static new IPenStroke Wrap(OblaLio.Sketch.IPenStroke subject)
		{
			return (IPenStroke) DocObjectGeneral.Wrap(subject);
		}
		/// <summary>
		/// The collection overloads pass the single-item Wrap to CollectionHelper.ToArray, which
		/// applies it to each element.
		/// </summary>
		internal static new System.Collections.Generic.ICollection<IPenStroke> Wrap(System.Collections.Generic.ICollection<OblaLio.Sketch.IPenStroke> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}
		internal static new System.Collections.Generic.IList<IPenStroke> Wrap(System.Collections.Generic.IList<OblaLio.Sketch.IPenStroke> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		/// <summary>
		/// The Unwrap overloads mirror Wrap, and argName is handed unchanged to
		/// DocObjectGeneral.Unwrap for every element.
		/// </summary>
		internal static new OblaLio.Sketch.IPenStroke Unwrap(string argName, IPenStroke wrapper)
		{
			return (OblaLio.Sketch.IPenStroke) DocObjectGeneral.Unwrap(argName, wrapper);
		}
		internal static new System.Collections.Generic.ICollection<OblaLio.Sketch.IPenStroke> Unwrap(string argName, System.Collections.Generic.ICollection<IPenStroke> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers,
				wrapper => Unwrap(argName, wrapper));
		}
		internal static new System.Collections.Generic.IList<OblaLio.Sketch.IPenStroke> Unwrap(string argName, System.Collections.Generic.IList<IPenStroke> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers,
				wrapper => Unwrap(argName, wrapper));
		}

        /// <summary>
        /// Gets a moniker that can be used across processes to refer to this PenStroke.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A moniker is a serializable means of identifying a PenStroke. It can be stored (persisted) for
        /// later use or used to retrieve a PenStroke from external code like VBA.
        /// </para>
        /// <para>
        /// Monikers are returned as interface types, e.g., ProMonikers.PenStroke, so they
        /// can be serialized (marshaled) successfully.
        /// </para>
        ///
        /// </remarks>
        public Moniker<IPenStroke> Moniker
        {
            get { return OblaLio.Api.V19.Moniker<IPenStroke>.GetMoniker(Subject); }
        }

		public new IPenStroke Original
		{
			get { return (IPenStroke) base.Original; }
		}
		/// <summary>
		/// Casts base.Master to the concrete PenStroke class, which is the master this occurrence
		/// refers to.
		/// </summary>
		public new PenStroke Master
		{
			get { return (PenStroke) base.Master; }
		}
		/// <summary>
		/// The GetOccurrence overloads only narrow the base results to IPenStroke.
		/// </summary>
		public new IPenStroke GetOccurrence(IList<Instance> instancePath)
		{
			return (IPenStroke) base.GetOccurrence(instancePath);
		}
		public new IPenStroke GetOccurrence(Instance instance)
		{
			return (IPenStroke) base.GetOccurrence(instance);
		}
		public new IPenStroke GetOccurrence(IDocObject companionOcc)
		{
			return (IPenStroke) base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// Typed as IDesignCurveParent, the occurrence-level parent, where PenStroke exposes
		/// IDesignCurveParentMaster.
		/// </summary>
		public IDesignCurveParent Parent
		{
			get { return (IDesignCurveParent) base.Parent; }
		}

		public IList<OblaLio.Api.V19.Geometry.Point> Points
		{
			get
			{
				return
					RemoteObject.Result(
						RemoteObject.Access.Read, RemoteObject.UseThread.Any,  delegate
						{
							// Reads the occurrence's points inside the read block and wraps them
							// into API Point values before returning.
							return OblaLio.Api.V19.Geometry.Point.Wrap(Subject.Points);
						});
			}
		}

		public void Transform(Matrix trans)
		{
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
			{
				Subject.Transform( Matrix.Unwrap( "trans", trans ) );
			});
		}

		/// <summary>
		/// The three factors are checked in order x, y, z before the write block starts, so a
		/// rejected factor stops the call before the subject is scaled.
		/// </summary>
		public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
		{
			Argument.LengthIsPositive("scaleX", scaleX);
			Argument.LengthIsPositive("scaleY", scaleY);
			Argument.LengthIsPositive("scaleZ", scaleZ);
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
			{
				// The factors are packed into one Vector which, with the unwrapped frame, builds
				// the NonUniformScale passed to the subject.
				Subject.Scale( new OblaLio.Geometry.NonUniformScale(Frame.Unwrap( "frame", frame ), new global::OblaLio.Geometry.Vector( scaleX, scaleY, scaleZ ) ) );
			});
		}

        /// <summary>
        /// Returns the master PenStroke instead of this occurrence, so code that walks from
        /// visibility to the layer-bearing item reaches the master.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return this.Master; }
        }
        /// <summary>
        /// GetVisibility yields a nullable value, whereas IsVisible below always yields a bool.
        /// Both pass the occurrence subject and the given context to VisibilityHelper.
        /// </summary>
        public bool? GetVisibility(IAppearanceContext context)
        {
			return RemoteObject.Result<bool?>(
				RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate 
				{
					return VisibilityHelper.GetVisible( Subject, context );
				});
        }
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
			RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate 
			{
				VisibilityHelper.SetVisible( Subject, context, visible );
			});
        }
        public bool IsVisible(IAppearanceContext context)
        {
			return RemoteObject.Result(
				RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate 
				{
					return VisibilityHelper.IsVisible( Subject, context );
				});
        }
	}
}
