/*
 * Attaches Icepak settings to a nominal body: an object type, a geometry type and a free area
 * ratio, all stored on the definition. Create builds a definition from the parent body's
 * definition and evaluates it in the parent's context. Copy rebuilds the aspect on a new parent by
 * calling Create, records the old-to-new pair and carries the custom attributes over.
 * CreateOccurrence gives each transform instance its own IcepakBodyAspectOcc.
 */
using System.Collections.Generic;

namespace OblaLio
{
	public class IcepakBodyAspect : Evaluation, IIcepakBodyAspect, ICopyToNewParent<INominalBody>
	{
		/// <summary>
		/// This overload leaves FreeAreaRatio to the definition's default.
		/// </summary>
		public static IIcepakBodyAspect Create(INominalBody parentNomBody, IcepakObjectType objectType, IcepakGeometryType geometryType)
		{
			// The check runs before parentNomBody.Definition is read, so a null parent fails here
			// and is reported under the name "parent".
			Argument.IsNotNull("parent", parentNomBody);
			return ((IIcepakBodyAspectDef)new IcepakBodyAspectDef(parentNomBody.Definition, objectType, geometryType)).GetEvaluation(((IEvaluation)parentNomBody).Context);
		}

		public static IIcepakBodyAspect Create(INominalBody parentNomBody, IcepakObjectType objectType, IcepakGeometryType geometryType, double freeAreaRatio)
		{
			Argument.IsNotNull("parent", parentNomBody);
			return ((IIcepakBodyAspectDef)new IcepakBodyAspectDef(parentNomBody.Definition, objectType, geometryType, freeAreaRatio)).GetEvaluation(((IEvaluation)parentNomBody).Context);
		}

		protected internal IcepakBodyAspect(IEvalContext context, IIcepakBodyAspectDef def) : base(context, def) { }

		public IMoniker<IIcepakBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IIcepakBodyAspect>(sourceContext);
		}

		public IMoniker<IIcepakBodyAspect> Moniker { get { return GetMoniker<IIcepakBodyAspect>(Context); } }

		public new IIcepakBodyAspectDef Definition { get { return (IIcepakBodyAspectDef)base.Definition; } }

		public new INominalBody Parent
		{
			get { return (INominalBody)base.Parent; }
			set { base.Parent = value; }
		}

		public new void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
		}

		public new void Update()
		{
			base.Update();
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new IcepakBodyAspectOcc((ITransformInstance)instance, this);
		}

		public void Copy(INominalBody newParent, bool sameName = false, ICopyMappingTable mapTable = null)
		{
			// All three values are read from this aspect's definition, so the copy starts with the
			// same settings.
			IIcepakBodyAspect port = Create(newParent, ObjectType, GeometryType, FreeAreaRatio);
			// If no aspect is made, nothing is recorded in mapTable and no attributes are copied.
			if (port == null)
				return;
			if (mapTable != null)
				((IDictionary<IEvaluation, IEvaluation>)mapTable)[this] = port;
			CustomAttribute.CopyAll(this, port);
		}

		IcepakBodyAspectDef IcepakBodyAspectDef { get { return (IcepakBodyAspectDef)Definition; } }

		/// <summary>
		/// These properties pass reads and writes straight to the definition, so a change here
		/// changes the definition itself.
		/// </summary>
		public IcepakGeometryType GeometryType
		{
			get { return Definition.GeometryType; }
			set { Definition.GeometryType = value; }
		}

		public IcepakObjectType ObjectType
		{
			get { return Definition.ObjectType; }
			set { Definition.ObjectType = value; }
		}

		public double FreeAreaRatio
		{
			get { return Definition.FreeAreaRatio; }
			set { Definition.FreeAreaRatio = value; }
		}
	}
}
