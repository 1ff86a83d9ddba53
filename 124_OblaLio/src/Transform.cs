using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	#region TransformOcc

	/// <include file='Docs/OblaLio.Api.V20.xml' path='docs/interface[@name="TransformOcc"]/*' />
	public abstract class TransformOcc : Occurrence, ITransformOcc
	{
		//This method is very useful for a quick way to transform a point that is in master coordinates into
		// coordinates that are valid for an (in-context) occurrence it is destined for.
		/// <summary>
		/// Returns the transformation needed to get from the master to an occurrence,
		/// or the identity if the evaluation is not an occurrence.
		/// </summary>
		/// <returns>The transformation needed to get from the master to an occurrence,
		/// or the identity if the evaluation is not an occurrence.</returns>
		public static Matrix GetTransformFromMaster(IEvaluation possibleOcc)
		{
			// Anything that is not an ITransformOcc, including null, maps to the identity, so
			// callers can always multiply by the result.
			if (possibleOcc is ITransformOcc occ)
				return occ.TransformFromMaster;

			return Matrix.Identity;
		}

		//This method is very useful for a quick way to transform a point that is in master coordinates into
		// coordinates that are valid for an (in-context) occurrence it is destined for.
		public static Matrix GetTransformFromMasterOrNull(IEvaluation possibleOcc)
		{
			// Same test as GetTransformFromMaster, but a non-occurrence gives null so callers can
			// tell "not an occurrence" apart from "occurrence with an identity transform".
			if (possibleOcc is ITransformOcc occ)
				return occ.TransformFromMaster;

			return null;
		}

		/// <summary>
		/// Maps selection-like objects into a dictionary of mastered evaluations
		/// and the scale factor of occurrences, if found.
		/// </summary>
		/// <param name="evals">a collection of evaluations to map</param>
		/// <returns>a dictionary of unique mastered evals, keyed to a scale factor indicating the scale of the matched occurrence of the master</returns>
		public static IDictionary<TEvaluation, double> GetMastersAndScales<TEvaluation>(ICollection<TEvaluation> evals)
			where TEvaluation : class, IEvaluation
		{
			// Null and empty input both return the shared EmptyDictionary instance rather than a
			// new dictionary.
			if (evals == null)
				return EmptyDictionary<TEvaluation, double>.Default;

			if (evals.Count == 0)
				return EmptyDictionary<TEvaluation, double>.Default;

			// Keys use the default equality of TEvaluation, so several occurrences of one master
			// collapse into a single entry.
			IDictionary<TEvaluation, double> result = new Dictionary<TEvaluation, double>();

			foreach (TEvaluation eval in evals)
			{
				TEvaluation master;
				double scale;

				if (eval is IOccurrence<TEvaluation> occ)
				{
					master = occ.Master;
					// The scale is the reciprocal of the occurrence's scale. For example, an
					// occurrence scaled by 2 from its master records 0.5. A zero Scale gives
					// infinity rather than throwing.
					scale = 1 / GetTransformFromMaster(eval).Scale;
				}
				else
				{
					master = eval;
					scale = 1;
				}

				// The first scale seen for a master is kept. A later occurrence of the same master
				// never replaces it, whether its scale matches or not.
				if (result.TryGetValue(master, out double prevScale))
				{
					if (prevScale.EqualDoubles(scale))
						continue;
				}
				else result[master] = scale;
			}

			return result;
		}

		#region Constructors

		/// <devdoc>
		///		Constructor used to create an occurrence of the view
		/// </devdoc>
		protected TransformOcc(ITransformInstance instance, IEvaluation original)
			: base(instance, original)
		{
		}

		#endregion Constructors

		#region ITransformOcc Members

		/// <devdoc>
		///     Gets the <see cref="ITransformOcc"/> transform instance.
		/// </devdoc>
		public new ITransformInstance RootInstance
		{
			// The cast throws InvalidCastException if the base root instance is not an
			// ITransformInstance, so the constructor's instance type is what keeps this valid.
			get { return (ITransformInstance)base.RootInstance; }
		}

		/// <devdoc>
		///     Gets the immediate transform instance.
		/// </devdoc>
		public new ITransformInstance ImmediateInstance
		{
			get { return (ITransformInstance)base.ImmediateInstance; }
		}

		/// <devdoc>
		///     Gets the transform from this occurrence to its master.
		/// </devdoc>
		public Matrix TransformToMaster
		{
			// The inverse is recomputed on every call, along with the whole chain walk in
			// TransformFromMaster.
			get { return TransformFromMaster.Inverse; }
		}

		/// <devdoc>
		///     Gets the <see cref="TransformOcc"/> transform.
		/// </devdoc>
		public Matrix TransformFromMaster
		{
			get
			{
				// The product starts with this occurrence's own root instance and then adds each
				// nested original's instance, moving toward the master. Matrix products do not
				// commute, so reordering these multiplications changes the result. A plain
				// evaluation ends the loop at once.
				Matrix total = RootInstance.Transform;
				IEvaluation eval = Original;
				while (eval is ITransformOcc occ)
				{
					total *= occ.RootInstance.Transform;
					eval = occ.Original;
				}
				return total;
			}
		}

		#endregion ITransformOcc Members
	}
	#endregion TransformOcc

	#region LayeredTransformOcc

	/// <include file='Docs/OblaLio.Api.V20.xml' path='docs/interface[@name="LayeredTransformOcc"]/*' />
	public abstract class LayeredTransformOcc : TransformOcc, IHasLayer, IOccurrence<IHasLayer>, IOccurrence<IHasVisibility>
	{
		#region Constructors

		/// <devdoc>
		///		Constructor used to create an occurrence of the view
		/// </devdoc>
		protected LayeredTransformOcc(ITransformInstance instance, IEvaluation original)
			: base(instance, original)
		{
		}

		#endregion Constructors

		#region IOccurrence Members

		/// <summary>
		/// These explicit members return the IHasLayer-typed Original and Master. That compiles
		/// only because IHasLayer converts implicitly to IHasVisibility.
		/// </summary>
		IHasVisibility IOccurrence<IHasVisibility>.Original { get => Original; }

		IHasVisibility IOccurrence<IHasVisibility>.Master { get => Master; }

		#endregion IOccurrence Members

		#region ITransformOcc Members

		/// <summary>
		/// Gets the current master of this ocurrance
		/// </summary>
		public new IHasLayer Master
		{
			get
			{
				return (IHasLayer)base.Master;
			}
		}

		/// <summary>
		/// Gets the original of this ocurrance
		/// </summary>
		public new IHasLayer Original
		{
			get
			{
				return (IHasLayer)base.Original;
			}
		}

		#endregion ITransformOcc Members

		#region IHasLayer Members

		/// <summary>
		///     Gets and sets the <see cref="ILayer"/> that this <see cref="IHasLayer"/> is associated with.
		/// </summary>
		public ILayer Layer
		{
			// Layer, lock and style are stored on the master. A setter called on any occurrence
			// therefore changes the master and what every other occurrence of it reads.
			get { return Master.Layer; }
			set { Master.Layer = value; }
		}

		/// <summary>
		///     Returns <c>true</c> if the <see cref="ILayer"/> of this object is read-only.
		/// </summary>
		public bool IsLayerReadOnly
		{
			get { return Master.IsLayerReadOnly; }
		}

		/// <summary>
		///     Gets and sets whether this <see cref="IHasLayer"/> object is locked. A locked object cannot be edited.
		/// </summary>
		public bool IsLocked
		{
			get { return Master.IsLocked; }
			set { Master.IsLocked = value; }
		}

		/// <summary>
		///     Gets and sets the line style of the master.
		/// </summary>
		public ILineStyle LineStyle
		{
			get { return Master.LineStyle; }
			set { Master.LineStyle = value; }
		}

		/// <summary>
		///     Gets and sets the line weight of the master.
		/// </summary>
		public LineWeight LineWeight
		{
			get { return Master.LineWeight; }
			set { Master.LineWeight = value; }
		}

		#endregion IHasLayer Members
	}

	#endregion LayeredTransformOcc

	#region LayeredTransformOccWithModifiableMasterVisibility

	/// <include file='Docs/OblaLio.Api.V20.xml' path='docs/interface[@name="LayeredTransformOccWithModifiableMasterVisibility"]/*' />
	public abstract class LayeredTransformOccWithModifiableMasterVisibility : LayeredTransformOcc, IHasModifiableMasterVisibility
	{
		#region Constructors

		/// <devdoc>
		///		Constructor used to create an occurrence of the view
		/// </devdoc>
		protected LayeredTransformOccWithModifiableMasterVisibility(ITransformInstance instance, IHasModifiableMasterVisibility original)
			: base(instance, original)
		{
		}

		#endregion Constructors

		#region IHasModifiableMasterVisibility Members

		/// <summary>
		///     Gets or sets the master override visibility state.
		/// </summary>
		public bool? MasterOverrideVisibility
		{
			// The cast relies on the master implementing IHasModifiableMasterVisibility. Otherwise
			// get and set throw InvalidCastException.
			get { return ((IHasModifiableMasterVisibility)Master).MasterOverrideVisibility; }
			set { ((IHasModifiableMasterVisibility)Master).MasterOverrideVisibility = value; }
		}

		#endregion IHasModifiableMasterVisibility Members
	}

	#endregion LayeredTransformOccWithModifiableMasterVisibility

	#region LayeredTransformOccWithMasterVisibility

	/// <include file='Docs/OblaLio.Api.V20.xml' path='docs/interface[@name="LayeredTransformOccWithMasterVisibility"]/*' />
	public abstract class LayeredTransformOccWithMasterVisibility : LayeredTransformOcc, IHasMasterVisibility
	{
		#region Constructors

		/// <devdoc>
		///		Constructor used to create an occurrence of the view
		/// </devdoc>
		protected LayeredTransformOccWithMasterVisibility(ITransformInstance instance, IHasMasterVisibility original)
			: base(instance, original)
		{
		}

		#endregion Constructors

		#region IHasMasterVisibility Members

		/// <summary>
		///     Returns the master override visibility state.
		/// </summary>
		public bool? MasterOverrideVisibility
		{
			// Read-only counterpart: the value comes from the master, cast to
			// IHasMasterVisibility.
			get { return ((IHasMasterVisibility)Master).MasterOverrideVisibility; }
		}

		#endregion IHasMasterVisibility Members
	}

	#endregion LayeredTransformOccWithMasterVisibility

	#region VariableFilletInfo

	/// <include file='Docs/OblaLio.Api.V20.xml' path='docs/interface[@name="VariableFilletInfo"]/*' />
	public class VariableFilletInfo : Wrapper, IVariableFilletInfo
	{
		#region General Members

		/// <devdoc>
		///     Create a new variable fillet.
		/// </devdoc>
		public static IVariableFilletInfo Create(IPart parent, INominalFace subject)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("subject", subject);

			// Check for existing face attributes.
			if (parent.FaceAttributes.ContainsKey(subject))
				throw new InvalidOperationException(Properties.Resources.NominalEdgeHasEdgeTreatmentException);

			// The definition is built from the definitions of parent and subject. It is evaluated
			// in the parent's context, so the returned wrapper lives in the same assembly context
			// as the parent.
			return new VariableFilletInfoDef(parent.Definition, subject.Definition).GetEvaluation(parent.Context);
		}

		/// <devdoc>
		///     Copies an existing variable fillet definition.
		/// </devdoc>
		public static IVariableFilletInfo Copy(IVariableFilletInfo other, INominalFace subject)
		{
			Argument.IsNotNull("other", other);
			Argument.IsNotNull("subject", subject);

			// Create throws InvalidOperationException if the subject already has face attributes
			// in other.Parent, so the target face must be free.
			IVariableFilletInfo newFillet = Create(other.Parent, subject);

			// Each point is rebuilt from its RefPoint, Proportion and SignedRadius into a new
			// list, so the copy does not hold the source's collection.
			newFillet.FilletPoints = new List<FilletPoint>();
			foreach (var fp in other.FilletPoints)
				newFillet.FilletPoints.Add(new FilletPoint(fp.RefPoint, fp.Proportion, fp.SignedRadius));

			newFillet.EditAsVariable = other.EditAsVariable;

			return newFillet;
		}

		#endregion General Members

		#region IWrapper/IEvaluation implementation

		/// <devdoc>
		///     NOT A REAL CONSTRUCTOR (only runtime is permitted to call this).
		/// </devdoc>
		protected internal VariableFilletInfo(IEvalContext context, IVariableFilletInfoDef def)
			: base(context, def)
		{
		}

		/// <devdoc>
		///     The target moniker is updated to the point in the assembly hierarchy that the source moniker's context belongs to.
		/// </devdoc>
		public IMoniker<IVariableFilletInfo> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IVariableFilletInfo>(sourceContext);
		}

		/// <devdoc>
		///     The target moniker is updated to point in the assembly hierarchy that the source moniker's context belongs to.
		/// </devdoc>
		public IMoniker<IVariableFilletInfo> Moniker
		{
			get { return GetMoniker<IVariableFilletInfo>(Context); }
		}

		/// <devdoc>
		///     Gets the definition of this variable fillet.
		/// </devdoc>
		public new IVariableFilletInfoDef Definition
		{
			get { return (IVariableFilletInfoDef)base.Definition; }
		}

		/// <devdoc>
		///     The <see cref="IVariableFilletInfo" /> object Parent - set the Parent before execution in History.
		/// </devdoc>
		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		#endregion IWrapper/IEvaluation implementation

		#region IVariableFilletInfo Members

		/// <summary>
		///     Gets the Subject surface for the variable fillet attributes.
		/// </summary>
		public new INominalFace Subject { get { return (INominalFace)base.Subject; } }

		/// <devdoc>
		///     Gets the surviving subjects of this variable fillet.
		///     This collection is defined relative to the current assembly context.
		/// </devdoc>
		public new ICollection<INominalFace> SurvivingSubjects
		{
			get
			{
				// Each surviving subject is cast, so a non-face entry would throw
				// InvalidCastException.
				return CollectionHelper.ConvertAll(base.SurvivingSubjects, obj => (INominalFace)obj);
			}
		}

		/// <summary>
		///     Gets or sets the points that define this VariableFilletInfo.
		/// </summary>
		public ICollection<FilletPoint> FilletPoints
		{
			// Both accessors go straight to the definition, so every wrapper of the same
			// definition sees the change.
			get { return Definition.FilletPoints; }
			set { Definition.FilletPoints = value; }
		}

		/// <summary>
		///     Gets or sets whether to display in the UI as a variable fillet.
		/// </summary>
		public bool EditAsVariable
		{
			get { return Definition.EditAsVariable; }
			set { Definition.EditAsVariable = value; }
		}

		/// <summary>
		///     Gets or sets whether to display in the UI as a Linear-variable fillet.
		/// </summary>
		public bool IsLinearVarRad
		{
			get { return Definition.IsLinearVarRad; }
			set { Definition.IsLinearVarRad = value; }
		}
		#endregion IVariableFilletInfo Members
	}
	#endregion VariableFilletInfo
}
