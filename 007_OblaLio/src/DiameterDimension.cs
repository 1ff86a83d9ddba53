/*
 * Builds and evaluates a diameter dimension on one picked item. It picks one of two layouts: a
 * linear side-to-side layout when DimensionCreationHelper accepts the item and plane for a linear
 * diameter, and a planar diameter layout otherwise. Geometry with identity transforms is cached in
 * dimGeometry and cleared by Update, and both IsValid and Value read through that cache. The
 * item's determinants are also searched for a nominal hole, or for a thread whose standard major
 * diameter equals the measured value, so that the thread size name can serve as designation text.
 */
using System;

using OblaLio.Annotations;
using OblaLio.Collections;
using static OblaLio.Feature;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;

namespace OblaLio
{
	public class DiameterDimension : DiaRadDimension, IDiameterDimension
	{
		/// <summary>
		/// When sketching inside a component with a datum occurrence as parent, the item and parent
		/// are swapped for their masters. The definition is then built on the master, and the
		/// resulting evaluation is mapped back to the equivalent occurrence for the caller. If no
		/// master parent is found, the result is null.
		/// </summary>
		public static IDiameterDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("itemA", itemA);

			//Get the real parent if we are in an active sketch
			IDatumOcc datumOcc = SketchHelper.IsSketchingInComponent() ? parent as IDatumOcc : null;
			if (datumOcc != null)
			{
				//Get the master references
				DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemA, datumOcc);

				//Get the setsketchsurface root (we need to attach to the setsketchsurface root so the update order works out)
				parent = Occurrence.GetMaster(parent);
			}

			if (parent == null)
				return null;

			IDiameterDimension retVal = new DiameterDimensionDef(parent.Definition, itemA).GetEvaluation(parent.Context);

			//Get the occurrence again
			if (datumOcc != null)
				retVal = datumOcc.GetEquivalentOccurrence(retVal);

			return retVal;
		}
		protected internal DiameterDimension(IEvalContext context, IDiameterDimensionDef def): base(context, def)
		{
		}

		public IMoniker<IDiameterDimension> GetTargetMoniker(IEvalContext sourceContext)
		{
			return base.GetMoniker<IDiameterDimension>(sourceContext);
		}
		public IMoniker<IDiameterDimension> Moniker
		{
			get { return base.GetMoniker<IDiameterDimension>(base.Context); }
		}

		public new IDiameterDimensionDef Definition
		{
			get { return (IDiameterDimensionDef)base.Definition; }
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new DiameterDimensionOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// Depends only on the version the dimension was created in, not on its geometry or item.
		/// </summary>
		public bool ShowHoleCallout
		{
			get
			{
				if (CreatedInVersion <= (BuildVersion.MajorReleaseVersions)221)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Only a circle of a cylinder, of a nominal hole or of a pattern member qualifies. Its
		/// determinants are scanned in order, and the first nominal face that resolves to a nominal
		/// hole, or the first determinant that is itself a nominal hole, is returned. On false,
		/// hole stays null.
		/// </summary>
		public bool GetStandardHole(out INominalHole hole)
		{
			hole = null;

			IDerivedGeometry item = ItemA;
			if (item == null)
				return false;

			CircleOfCylinder circ = item as CircleOfCylinder;
			CircleOfNominalHole circHole = item as CircleOfNominalHole;
			CircleOfPatternMember patternCirc = item as CircleOfPatternMember;

			if (circ == null && circHole == null && patternCirc == null)
				return false;

			foreach (IEvaluation eval in ((IHasDeterminants)item).Determinants(this.Context))
			{
				INominalFace ed = eval as INominalFace;
				if (ed != null)
				{
					hole = NominalHole.GetNominalHole(ed);
					if (hole != null)
						return true;
				}
				hole = eval as INominalHole;
				if (hole != null)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Uses the Always option, so the definition's show setting, the unit check and the
		/// thread-table check are all bypassed; only the existence of a matching thread is tested.
		/// </summary>
		public bool IsPossibleThreadDesignation
		{
			get
			{
				string standard;
				INominalThread nomThread;
				return GetPossibleDimensionThreadDesignation(out nomThread, out standard);
			}
		}

		public bool GetPossibleDimensionThreadDesignation(out INominalThread nomThread, out string designation)
		{
			return DoGetDimensionThreadDesignation(ThreadDiameterDimensionDesignationTextOption.Always, null, DimensionToleranceType.None, out nomThread, out designation);
		}

		/// <summary>
		/// Scans the geometric determinants of ItemA and stops at the first one that is thread
		/// major geometry or threaded major geometry. That first match decides the result: if a
		/// later check fails, no further determinants are tried. The thread's standard size must
		/// have a major diameter equal to Value within length accuracy. Any exception ends in
		/// failure with both outputs cleared.
		/// </summary>
		private bool DoGetDimensionThreadDesignation(ThreadDiameterDimensionDesignationTextOption std, IUnits units, DimensionToleranceType tolType, out INominalThread nomThread, out string designation)
		{
			try
			{
				if (std == ThreadDiameterDimensionDesignationTextOption.Never)
					return TryGetHelper.Failed(out nomThread, out designation);

				if (!IsValid)
					return TryGetHelper.Failed(out nomThread, out designation);

				IDerivedGeometry a = ItemA;
				if (a == null)
					return TryGetHelper.Failed(out nomThread, out designation);

				foreach (IGeometric geom in ((IHasDeterminants)a).Determinants(this.Context).Filter<IGeometric>())
				{
					if (geom == null)
						continue;
					if (NominalThreadHelper.IsThreadMajorGeometry(geom, this.CreatedInVersion, out nomThread) ||
						NominalThreadHelper.IsThreadedMajorGeometry(geom, out nomThread))
					{
						double diameter;

						NominalThreadStandardSizeChoiceBase sizeChoice = nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
						if (sizeChoice == null)
							return TryGetHelper.Failed(out nomThread, out designation);

						if (!sizeChoice.TryGetMajorDiameter(out diameter))
							return TryGetHelper.Failed(out nomThread, out designation);

						if (!Accuracy.EqualLengths(diameter, Value))
							return TryGetHelper.Failed(out nomThread, out designation);

						NominalThreadSizeTable table = sizeChoice.NominalThreadSizeTable;
						if (table == null)
							return TryGetHelper.Failed(out nomThread, out designation);

						// The IfUnitsMatch options add a unit-system comparison against the thread
						// table, for example metric display units against an inch table fail.
						if (std == ThreadDiameterDimensionDesignationTextOption.IfUnitsMatch ||
							std == ThreadDiameterDimensionDesignationTextOption.PerThreadTableIfUnitsMatch)
						{
							// A null units argument skips the comparison entirely.
							if (units != null && !units.SameUnitSystemAs(table.Units))
								return TryGetHelper.Failed(out nomThread, out designation);
						}

						// The PerThreadTable options defer to the table's own flag for showing
						// designations in diameter dimensions.
						if (std == ThreadDiameterDimensionDesignationTextOption.PerThreadTable ||
							std == ThreadDiameterDimensionDesignationTextOption.PerThreadTableIfUnitsMatch)
						{
							if (!table.ShowThreadDesignationInDiameterDimension)
								return TryGetHelper.Failed(out nomThread, out designation);
						}

						designation = sizeChoice.SizeName;
						return true;
					}
				}
			}
			catch (EvaluationDeletedException)
			{ }
			catch (Exception)
			{ }

			return TryGetHelper.Failed(out nomThread, out designation);
		}

		/// <summary>
		/// The definition's nullable setting overrides the caller's option: false always fails,
		/// true forces Always, and null leaves std as passed.
		/// </summary>
		public bool GetDimensionThreadDesignation(ThreadDiameterDimensionDesignationTextOption std, IUnits units, DimensionToleranceType tolType, out INominalThread nomThread, out string designation)
		{
			try
			{
				var showText = ShowThreadDiameterDimensionDesignation;
				if (showText == false)
					return TryGetHelper.Failed(out nomThread, out designation);
				else if (showText == true)
					std = ThreadDiameterDimensionDesignationTextOption.Always;

				return DoGetDimensionThreadDesignation(std, units, tolType, out nomThread, out designation);
			}
			catch (EvaluationDeletedException)
			{ }
			catch (Exception)
			{ }

			return TryGetHelper.Failed(out nomThread, out designation);
		}

		public bool? ShowThreadDiameterDimensionDesignation
		{
			get { return Definition.ShowThreadDiameterDimensionDesignation; }
			set { Definition.ShowThreadDiameterDimensionDesignation = value; }
		}

		public override string DimensionPrefixFormat
		{
			get { return DimensionPrefixTextReference.DimensionString; }
		}
		public override DimensionConstraintType DimensionConstraintType
		{
			get { return DimensionConstraintType.Diameter; }
		}
		public override DimensionStringFormat ValueFormat
		{
			get { return DimensionStringFormat.Diameter; }
		}
		/// <summary>
		/// This is the variant with identity transforms and no trimming, used by the cached
		/// Geometry. A missing plane gives the shared invalid instance rather than null.
		/// </summary>
		private ILinearDimensionGeometry CreateLinearGeometryData()
		{
			if (!TryGetPlane(out var plane))
				return InvalidDimensionData.Instance;

			return CreateLinearGeometryData(null, null, Matrix.Identity, Matrix.Identity, false, false, plane);
		}
		private ILinearDimensionGeometry CreateLinearGeometryData(IAnnotationView view0, IAnnotationView view1, Matrix side0Transform, Matrix side1Transform, bool trimFirstReference, bool trimSecondReference, IPlane plane)
		{
			IDerivedCircleGeometry circ = ItemA as IDerivedCircleGeometry;
			if (ItemA == null)
				return InvalidDimensionData.Instance;

			return DimensionCreationHelper.CreatePlanarLinearCylinderDimensionGeometry(circ, side0Transform, side1Transform, view0, view1, trimFirstReference, trimSecondReference, plane, Context, Definition.CreatedInVersion);
		}

		/// <summary>
		/// Unlike the cached overload, this builds fresh geometry on every call from the views'
		/// transforms, after any view annotation frame adjustment. The linear-or-diameter choice is
		/// tested with the first side's transform, so the chosen layout can differ from one view to
		/// another.
		/// </summary>
		public IDimensionGeometryData CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, IPlane plane)
		{
			Matrix transform0 = AnnotationViewHelper.GetTransform(view0);
			Matrix transform1 = AnnotationViewHelper.GetTransform(view1);

			TryApplyViewAnnotationFrameTransforms(ref transform0, ref transform1);

			if (DimensionCreationHelper.IsValidForLinearDiameterDimension(ItemA, Context, plane, transform0))
				return CreateLinearGeometryData(view0, view1, transform0, transform1, trimFirstReference, trimSecondReference, plane);
			else
				return CreateDiameterGeometryData(transform0, transform1, plane);
		}
		/// <summary>
		/// Builds from a remapped copy of the circle instead of ItemA itself; if the copy cannot be
		/// made, the result is the invalid instance.
		/// </summary>
		private ILinearDimensionGeometry CreateLinearGeometryData(RemapEvaluation RemapReferences)
		{
			if (!TryGetPlane(out var plane))
				return InvalidDimensionData.Instance;

			if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedCircleGeometry>(ItemA as IDerivedCircleGeometry, Context, Context, RemapReferences, out var circ))
				return InvalidDimensionData.Instance;

			return DimensionCreationHelper.CreatePlanarLinearCylinderDimensionGeometry(circ, Matrix.Identity, Matrix.Identity, null, null, false, false, plane, Context, Definition.CreatedInVersion);
		}

		private IDiaRadDimensionGeometry CreateDiameterGeometryData()
		{
			if (!TryGetPlane(out var plane))
				return InvalidDiaRadDimensionData.Instance;

			return CreateDiameterGeometryData(Matrix.Identity, Matrix.Identity, plane);
		}

		/// <summary>
		/// ItemA is passed as a projected trimmed curve, so an item of any other kind reaches the
		/// helper as null.
		/// </summary>
		private IDiaRadDimensionGeometry CreateDiameterGeometryData(Matrix side0Transform, Matrix side1Transform, IPlane plane)
		{
			return DimensionCreationHelper.CreatePlanarDiameterDimensionGeometry(ItemA as IDerivedProjectedTrimmedCurve, side0Transform, side1Transform, plane, Context, ForcePaperSpace);
		}

		private IDiaRadDimensionGeometry CreateDiameterGeometryData(RemapEvaluation RemapReferences)
		{
			if (!TryGetPlane(out var plane))
				return InvalidDiaRadDimensionData.Instance;

			if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedProjectedTrimmedCurve>(ItemA as IDerivedProjectedTrimmedCurve, Context, Context, RemapReferences, out var trimmedCurve))
				return InvalidDiaRadDimensionData.Instance;

			return DimensionCreationHelper.CreatePlanarDiameterDimensionGeometry(trimmedCurve, Matrix.Identity, Matrix.Identity, plane, Context, ForcePaperSpace);
		}

		/// <summary>
		/// Holds the geometry with identity transforms; filled lazily by Geometry and reset to null
		/// by Update.
		/// </summary>
		private IDimensionGeometryData dimGeometry;
		private IDimensionGeometryData Geometry
		{
			get
			{
				CheckUpdate();

				if (dimGeometry == null)
				{
					// A missing plane returns null without caching anything, so the next read
					// tries again.
					if (!TryGetPlane(out var plane))
						return null;

					if (DimensionCreationHelper.IsValidForLinearDiameterDimension(ItemA, Context, plane, Matrix.Identity))
						dimGeometry = CreateLinearGeometryData();
					else
						dimGeometry = CreateDiameterGeometryData();
				}
				return dimGeometry;
			}
		}
		public IDimensionGeometryData CalculateGeometry()
		{
			return Geometry;
		}
		public IDimensionGeometryData CalculateGeometry(RemapEvaluation RemapReferences)
		{
			if (!TryGetPlane(out var plane))
				return null;

			if (DimensionCreationHelper.IsValidForLinearDiameterDimension(ItemA, Context, plane, Matrix.Identity))
				return CreateLinearGeometryData(RemapReferences);
			else
				return CreateDiameterGeometryData(RemapReferences);
		}

		#region IDimension

		IDimensionGeometryData IDimension.CalculateGeometry()
		{
			return CalculateGeometry();
		}

		IDimensionGeometryData IDimension.CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane)
		{
			return CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
		}
		IDimensionGeometryData IDimension.CalculateGeometry(RemapEvaluation RemapReferences)
		{
			return CalculateGeometry(RemapReferences);
		}

		#endregion // IDimension

		/// <summary>
		/// Validity comes from the cached geometry, so it reflects the last computed layout until
		/// Update clears it.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				IDimensionGeometryData calc = CalculateGeometry();
				return (calc != null && calc.IsValid);
			}
		}

		/// <summary>
		/// Missing or invalid geometry yields 0.0 instead of throwing, so a zero can mean either a
		/// real zero or no geometry.
		/// </summary>
		public override double Value
		{
			get
			{
				IDimensionGeometryData calc = CalculateGeometry();
				if (calc == null || !calc.IsValid)
					return 0.0;
				else
					return calc.Value;
			}
		}
		/// <summary>
		/// Because this hides the base Update with new, the cache is cleared only when the call
		/// goes through this type, not through a base-typed reference.
		/// </summary>
		public new void Update()
		{
			base.Update();

			dimGeometry = null;
		}

	}
}
