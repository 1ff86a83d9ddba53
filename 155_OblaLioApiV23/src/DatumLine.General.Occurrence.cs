using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wrapper for a datum line seen through a component occurrence; master-only data such as
	/// pinning and determinants is read from Master and mapped back into this occurrence.
	/// </summary>
	internal class DatumLineGeneral : DocObjectGeneral
		, IDatumLine
		, Geometry.IHasCurveShape<Geometry.Line>
	{
		internal DatumLineGeneral(IDatumLineOcc subject)
			: base(subject)
		{ }
		/// <summary>
		/// Goes through Unwrap rather than RawSubject, so every member reaches the subject through
		/// the same checked path used for arguments.
		/// </summary>
		private IDatumLineOcc Subject { get { return (IDatumLineOcc)Unwrap("this", this); } }

		#region Conversions
		/// <summary>
		/// Casts the shared wrapper returned for the subject; the registered Creator classes decide
		/// which wrapper type comes back.
		/// </summary>
		internal new static IDatumLine Wrap(OblaLio.IDatumLine subject)
		{
			return (IDatumLine)DocObjectGeneral.Wrap(subject);
		}
		/// <summary>The subjects should be contained in the same document.</summary>
		internal new static System.Collections.Generic.IList<IDatumLine> Wrap(System.Collections.Generic.IList<OblaLio.IDatumLine> subjects)
		{
			return Collections.CollectionHelper.ToArray(
					subjects,
					Wrap);
		}
		/// <summary>
		/// The argument name is passed on so a failure can name the caller's parameter.
		/// </summary>
		internal new static OblaLio.IDatumLine Unwrap(string argName, IDatumLine wrapper)
		{
			return (OblaLio.IDatumLine)DocObjectGeneral.Unwrap(argName, wrapper);
		}
		#endregion
		#region IDatumLine Members

		public Moniker<IDatumLine> Moniker
		{
			get
			{
				return Moniker<IDatumLine>.GetMoniker(Subject);
			}
		}

		public new DatumLine Master
		{
			get
			{
				return (DatumLine)base.Master;
			}
		}

		public new IDatumLine GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
		{
			return (IDatumLine)base.GetOccurrence(instancePath);
		}

		public new IDatumLine GetOccurrence(Instance instance)
		{
			return (IDatumLine)base.GetOccurrence(instance);
		}

		public new IDatumLine GetOccurrence(IDocObject companionOcc)
		{
			return (IDatumLine)base.GetOccurrence(companionOcc);
		}

		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
		}

		#region ITransformable Members

		public void Transform(OblaLio.Api.V23.Geometry.Matrix trans)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, delegate()
			{
				Subject.Transform(Geometry.Matrix.Unwrap("trans", trans));
			});
		}

		#endregion

		#endregion
		#region IHasVisibility Members
		/// <summary>
		/// Layer data lives on the master, so the visibility interface is given the master rather
		/// than this occurrence.
		/// </summary>
		IHasLayer IHasVisibility.Master { get { return Master; } }
		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result<bool?>(RemoteObject.Access.Read, delegate()
			{
				return VisibilityHelper.GetVisible(Subject, context);
			});
		}
		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, delegate()
			{
				VisibilityHelper.SetVisible(Subject, context, visible);
			});
		}
		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, delegate()
			{
				return VisibilityHelper.IsVisible(Subject, context);
			});
		}
		#endregion
		#region IHasShape Members
		public Geometry.ICurveShape<Geometry.Line> Shape
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, delegate()
				{
					// The second argument is false for every line wrapper in these files; the same
					// shape object is also returned through the two non-generic shape views below.
					return new Geometry.CurveShape<Geometry.Line>(Geometry.Line.Wrap(Subject.Line), false);
				});
			}
		}
		Geometry.ICurveShape Geometry.IHasCurveShape.Shape { get { return Shape; } }
		Geometry.IShape IHasShape.Shape { get { return Shape; } }
		#endregion

		#region WrapperCreator
		/// <summary>
		/// Registers this creator for occurrence subjects, so wrapping one yields this class
		/// instead of DatumLine.
		/// </summary>
		[Extension(typeof(OblaLio.IDatumLineOcc))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DatumLineGeneral((IDatumLineOcc)subject);
			}
		}
		#endregion
	}
}
