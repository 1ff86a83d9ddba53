/*
 * Fillet weld evaluation. Create builds a FilletWeldDef under a parent and evaluates it in the
 * parent's context. The overrides give the WeldObject base a FilletWeldOcc for instancing and
 * geometry from FilletWeldHelper. The new members retype Moniker, Definition and Parent to
 * fillet-weld and part types.
 */
using OblaLio.Modeler;

namespace OblaLio
{
	public class FilletWeld : WeldObject, IFilletWeld
	{
		/// <summary>
		/// Returns null rather than throwing when the new definition's evaluation is not a
		/// FilletWeld, because the result is cast with as.
		/// </summary>
		public static IWeldObject Create(IEvaluation parent, FilletWeldData data)
		{
			Argument.IsNotNull("parent", parent);
			return (new FilletWeldDef(parent.Definition, data)).GetEvaluation(parent.Context) as FilletWeld;
		}

		protected internal FilletWeld(IEvalContext context, IWeldObjectDef def) : base(context, def)
		{
		}

		protected override IOccurrence CreateOcurrenceImp(ITransformInstance instance, WeldObject original)
		{
			return new FilletWeldOcc(instance, original);
		}

		protected override IWeldObjectDef GetDefinitionImpl(IWeldObjectDef definition)
		{
			// Yields null for any definition that isn't a FilletWeldDef.
			return definition as FilletWeldDef;
		}

		protected override IWeldGeometry makeWeldGeometry(AWeldData parameters, bool recomputeGeom, BuildVersion.MajorReleaseVersions createdInVersion)
		{
			IWeldGeometry result = null;
			FilletWeldData filletWeldData = parameters as FilletWeldData;
			if (parameters != null)
			{
				// The version passed here comes from this weld's definition, not from the
				// createdInVersion argument.
				result = FilletWeldHelper.GetFilletWeldGeometry(filletWeldData, recomputeGeom, ((IVersionedDefinition)Definition).CreatedInVersion);
			}
			return result;
		}

		public new IMoniker<IFilletWeld> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IFilletWeld>(sourceContext);
		}

		public new IMoniker<IFilletWeld> Moniker
		{
			get
			{
				return GetMoniker<IFilletWeld>(Context);
			}
		}

		public new IFilletWeldDef Definition
		{
			get
			{
				return (IFilletWeldDef)base.Definition;
			}
		}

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

	}
}
