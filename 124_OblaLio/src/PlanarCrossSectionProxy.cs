/*
 * A proxy cross-section that stands in for an original planar cross-section, which it finds
 * through the moniker stored on its definition, and presents it as a reference datum plane. The
 * proxy reads Name and SectionPlane lazily from the original and caches them until Update clears
 * them. When the original is not alive, or gives nothing, it falls back to the last values saved
 * on the definition. Update first updates the master of the original, then clears the caches. It
 * keeps the previous plane so that an equal-form result can reuse that same instance. Name and
 * derivation writes pass through to the original, while Transform and Scale do nothing.
 */
using System;

using OblaLio.Geometry;

namespace OblaLio
{
	public class PlanarCrossSectionProxy : CrossSection, IPlanarCrossSectionProxy
	{
		// Keeps track of the planar cross-section preview's last input, effectively allowing DesignLifeOfCache for this specific cross-section preview.
		// It doesn't really solve the full problem as downstream features might recalculate during a preview, but this solves a lot.
		private IPlanarCrossSection cachedPlanarCrossSection;
		/// <summary>
		/// Passed by ref with cachedPlanarCrossSection to EvaluationHelper.GetCachedEvaluation in
		/// OriginalPlanarCrossSection; Update resets neither field.
		/// </summary>
		private IMoniker<IPlanarCrossSection> lastPlanarCrossSectionMoniker;
		
		#region IEvaluation Members
		/// <summary>
		/// Adds the original cross-section's update state to this one's, but only while the
		/// original is alive; a dead original adds nothing.
		/// </summary>
		public override void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);

			IPlanarCrossSection planarCrossSection = this.OriginalPlanarCrossSection;
			if (NominalHelper.IsAlive(planarCrossSection))
				state.AddState(planarCrossSection.UpdateState);
		}

		/// <summary>
		/// Cached SectionPlane result; null means it has not been computed since the last Update,
		/// or that nothing was found.
		/// </summary>
		private IPlane plane;
		/// <summary>
		/// Last plane returned by SectionPlane; it survives Update so that an equal-form plane can
		/// be swapped back for this instance.
		/// </summary>
		private IPlane previousPlane;
		/// <summary>
		/// Cached Name result, cleared by Update and refilled on the next read.
		/// </summary>
		private string cachedName;
		public override void Update()
		{
			// When this used to work it did NOT update the input cross-section, meaning if the input cross-section updated and this one didn't,
			// we would end up in an inconsistent state. Now we're doing the right thing in SP236526, but since the undesired behavior was the default
			// and the desired behavior isn't great for performance, we're just overriding it here.
			IPlanarCrossSection planarCrossSection = Occurrence.GetMaster(this.OriginalPlanarCrossSection);
			if (NominalHelper.IsAlive(planarCrossSection))
				planarCrossSection.Update();

			// Only a computed plane replaces previousPlane, so two Updates with no read in between
			// still keep the older plane for comparison.
			if (plane != null)
				previousPlane = plane;
			plane = null;
			cachedName = null;
			base.Update();
		}

		/// <summary>
		/// Both arguments must be non-null; a new proxy definition is made under the parent's
		/// definition from the original's moniker, and its evaluation is taken in the parent's
		/// context.
		/// </summary>
		public static IPlanarCrossSectionProxy Create(IEvaluation parent, IPlanarCrossSection original)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("original", original);
			return new PlanarCrossSectionProxyDef(parent.Definition, original.Moniker).GetEvaluation(parent.Context);
		}

		#endregion

		#region IHasMoniker<IEvaluation> Members
		protected internal PlanarCrossSectionProxy(IEvalContext context, IPlanarCrossSectionProxyDef def)
			: base(context, def)
		{
		}

		/// <summary>
		/// A proxy produces no occurrence; callers always get null.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		#endregion

		#region IHasMoniker<IPlanarCrossSection> Members
		/// <summary>
		/// This and the other explicit moniker members below resolve through GetMoniker with the
		/// interface type, using either the given source context or this evaluation's own Context.
		/// </summary>
		IMoniker<IPlanarCrossSection> IPlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IPlanarCrossSection>(sourceContext);
		}

		IMoniker<IPlanarCrossSection> IPlanarCrossSection.Moniker
		{
			get
			{
				return this.GetMoniker<IPlanarCrossSection>(this.Context);
			}
		}

		IMoniker<IPlanarCrossSection> IHasMoniker<IPlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IPlanarCrossSection>(sourceContext);
		}

		IMoniker<IPlanarCrossSection> IHasMoniker<IPlanarCrossSection>.Moniker
		{
			get
			{
				return this.GetMoniker<IPlanarCrossSection>(this.Context);
			}
		}
		#endregion

		#region IPlanarCrossSection Members
		/// <summary>
		/// These casts assume the stored definition also implements the cross-section definition
		/// interfaces; if it does not, an InvalidCastException follows.
		/// </summary>
		IPlanarCrossSectionDef IPlanarCrossSection.Definition
		{
			get { return (IPlanarCrossSectionDef)base.Definition; }
		}
		IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition
		{
			get { return (IBasePlanarCrossSectionDef)base.Definition; }
		}
		#endregion

		#region IHasMoniker<IPlanarCrossSectionProxy> Members
		public IMoniker<IPlanarCrossSectionProxy> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IPlanarCrossSectionProxy>(sourceContext);
		}

		public IMoniker<IPlanarCrossSectionProxy> Moniker
		{
			get
			{
				return this.GetMoniker<IPlanarCrossSectionProxy>(this.Context);
			}
		}

		public new IPlanarCrossSectionProxyDef Definition
		{
			get
			{
				return (IPlanarCrossSectionProxyDef)base.Definition;
			}
		}
		#endregion

		/// <summary>
		/// Always reports a reference datum; the setter discards the value.
		/// </summary>
		public DatumType Type
		{
			get
			{
				return DatumType.Reference;
			}
			set
			{
			}
		}
		/// <summary>
		/// Always false; assignments are ignored.
		/// </summary>
		public bool CoverCurves
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		#region IHasMoniker<IGeometric> Members
		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IGeometric.Moniker
		{
			get
			{
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IGeometric>(sourceContext);
		}

		#endregion
		#region IGeometric Members
		public bool IsReversed { get { return false; } }
		/// <summary>
		/// Returns false only when SectionPlane yields null, that is, when neither the original nor
		/// the definition's last stored plane supplies one.
		/// </summary>
		public bool TryGetGeometry(out IGeometry geometry)
		{
			geometry = Plane;
			return geometry != null;
		}
		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry { return (Plane as TGeometry); }
		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry { return (Plane is TGeometry); }

		#endregion
		#region ITransformable Members
		/// <summary>
		/// A proxy has no extent of its own: the bounding box is always empty, and Transform and
		/// Scale change nothing.
		/// </summary>
		public Box GetBoundingBox(Matrix transf) { return Box.Empty; }
		public void Transform(Matrix transform) { }

		#endregion
		#region IScalable Members
		public void Scale(NonUniformScale scale) { }

		#endregion
		#region IHasMoniker<IDatumPlanarBase> Members
		IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker
		{
			get
			{
				return this.GetMoniker<IDatumPlanarBase>(this.Context);
			}
		}

		IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IDatumPlanarBase>(sourceContext);
		}

		#endregion
		#region IHasMoniker<IBasePlanarCrossSection> Members
		IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker
		{
			get
			{
				return this.GetMoniker<IBasePlanarCrossSection>(this.Context);
			}
		}

		IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBasePlanarCrossSection>(sourceContext);
		}
		IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker
		{
			get
			{
				return this.GetMoniker<IBasePlanarCrossSection>(this.Context);
			}
		}

		IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IBasePlanarCrossSection>(sourceContext);
		}

		#endregion
		#region IHasMoniker<IPlanarEvaluation> Members
		IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
		{
			get
			{
				return this.GetMoniker<IPlanarEvaluation>(this.Context);
			}
		}

		IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		#endregion
		#region IPlanarEvaluation Members
		public IPlane Plane
		{
			get { return this.SectionPlane; }
		}
		/// <summary>
		/// Always true, which lets callers hold the returned plane across reads.
		/// </summary>
		public bool IsPlaneImmutable
		{
			get
			{
				// Our plane here shouldn't ever be mutated and we are safe to hold it for bit
				return true;
			}
		}

		#endregion
		#region IHasMoniker<IPlanarEvaluation> Members
		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
		{
			get
			{
				return this.GetMoniker<IPlanarEvaluation>(this.Context);
			}
		}
		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		#endregion
		#region IHasMoniker<IFramedEvaluation> Members
		IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
		{
			get
			{
				return this.GetMoniker<IFramedEvaluation>(this.Context);
			}
		}

		IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IFramedEvaluation>(sourceContext);
		}
		#endregion
		#region IFramedEvaluation Members
		/// <summary>
		/// Builds a new Frame on each call from the plane's origin, DirX and DirY; gives null when
		/// there is no plane.
		/// </summary>
		public IFrame Frame
		{
			get
			{
				IPlane plane = this.Plane;
				if (plane == null) return null;
				else return new Frame(plane.Origin, plane.DirX, plane.DirY);
			}
		}
		#endregion
		#region IHasMoniker<IFramedEvaluation> Members
		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
		{
			get
			{
				return this.GetMoniker<IFramedEvaluation>(this.Context);
			}
		}

		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IFramedEvaluation>(sourceContext);
		}

		#endregion
		/// <summary>
		/// Null when the original is not alive; otherwise it returns the original's derivation
		/// directly.
		/// </summary>
		public IDerivedPlanarGeometry SectionPlaneDerivation
		{
			get
			{
				IPlanarCrossSection planarCrossSection = this.OriginalPlanarCrossSection;
				if (!NominalHelper.IsAlive(planarCrossSection)) return null;

				return planarCrossSection.SectionPlaneDerivation;
			}
		}
		/// <summary>
		/// A dead original makes this a silent no-op; otherwise the derivation is set on the
		/// original with the caller's context.
		/// </summary>
		public void SetSectionPlaneDerivation(IEvalContext context, IDerivedPlanarGeometry geometry)
		{
			IPlanarCrossSection planarCrossSection = this.OriginalPlanarCrossSection;
			if (!NominalHelper.IsAlive(planarCrossSection)) return;

			planarCrossSection.SetSectionPlaneDerivation(context, geometry);
		}

		public IPlanarCrossSection OriginalPlanarCrossSection
		{
			get
			{
				// Resolves the definition's stored moniker in this context, reusing the cached
				// evaluation and moniker fields through the ref parameters.
				return EvaluationHelper.GetCachedEvaluation(this.Context, Definition.OriginalPlanarCrossSection, ref cachedPlanarCrossSection, ref lastPlanarCrossSectionMoniker);
			}
		}

		public IPlane SectionPlane
		{
			get
			{
				CheckUpdate();

				// Example: after Update, plane is null and previousPlane is P1. If the original
				// now yields P2 and P2 has the same form as P1, P1 is returned, so holders of P1
				// keep the same instance. If the original is dead or yields null, the definition's
				// last plane is used. If that is also null, plane stays null and is recomputed on
				// the next read.
				if (plane == null)
				{
					IPlanarCrossSection planarCrossSection = OriginalPlanarCrossSection;
					if (NominalHelper.IsAlive(planarCrossSection))
						plane = planarCrossSection.SectionPlane;

					if (plane != null)
					{
						if (OblaLio.Geometry.Plane.EqualForms(plane, previousPlane))
						{
							plane = previousPlane;
						}

						// Saving the plane on the definition is what lets a later read fall back
						// to it when the original is gone.
						Definition.LastEvaluatedPlane = plane;
					}
					else
					{
						plane = Definition.LastEvaluatedPlane;
					}

					// This is set even on the fallback path, so the next Update compares against
					// whatever was last returned.
					previousPlane = plane;
				}
				return plane;
			}
		}

		public override string Name
		{
			get
			{
				CheckUpdate();
				// The original's non-null name is saved to the definition. Otherwise the saved
				// name is used, and if that is also null the lookup repeats on the next read.
				if (cachedName == null)
				{
					IPlanarCrossSection planarCrossSection = this.OriginalPlanarCrossSection;
					if (NominalHelper.IsAlive(planarCrossSection))
						cachedName = planarCrossSection.Name;
					if (cachedName != null)
						this.Definition.LastEvaluatedName = cachedName;
					else
						cachedName = this.Definition.LastEvaluatedName;
				}
				return cachedName;
			}
			// The setter writes to the original only when it is alive. It leaves cachedName
			// untouched, so the getter keeps returning the cached value until the next Update
			// clears it.
			set
			{
				IPlanarCrossSection planarCrossSection = this.OriginalPlanarCrossSection;
				if (!NominalHelper.IsAlive(planarCrossSection))
					return;
				planarCrossSection.Name = value;
			}
		}
	}
}
