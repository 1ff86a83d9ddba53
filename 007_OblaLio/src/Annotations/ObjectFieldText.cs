using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.SheetMetal;


namespace OblaLio.Annotations
{
	/// <summary>
	/// Entry to store/retrieve text reference.
	/// </summary>
	[System.Serializable]
	public class ObjectFieldTextReference : FieldTextReference, IObjectFieldTextReference
	{
		#region Fields

		private ExtensibleEnum<ObjectFieldName> fieldName;

		/// <summary>
		/// Evaluations used so that other DMUs can be referenced for BOMs
		/// </summary>
		private IMoniker<IEvaluation>[] fieldMonikers;
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public ObjectFieldTextReference()
			: base()
		{

		}

		/// <summary>
		/// Construct an object field within an existing field
		/// </summary>
		public ObjectFieldTextReference(IFieldTextReference owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Copy constructor.  Used by CreateCopy.
		/// </summary>
		/// <param name="other">The object reference to copy.</param>
		/// <param name="parent">New parent.</param>
		protected ObjectFieldTextReference(ObjectFieldTextReference other, IReferenceTextRun parent)
			: base(other, parent)
		{
			this.fieldName = other.fieldName;
			// Copies the moniker array so the copy and the original can be retargeted
			// independently.
			fieldMonikers = other.fieldMonikers.Create().ToArray();
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Gets or sets the name of the value that is displayed.  This is for
		/// display in the UI and should not be used as the property identifier
		/// for other operations.  Setting to a new value will cause the
		/// value to be re-evaluated.
		/// </summary>
		public ObjectFieldName FieldName
		{
			get
			{
				// A stored name this build does not recognise reads back as None, so unknown
				// values from newer data never reach the switch statements.
				return this.fieldName.HasUnknownValue ? ObjectFieldName.None : (ObjectFieldName)this.fieldName;
			}
			set
			{
				this.fieldName = value;
			}
		}

		/// <summary>
		/// Gets or sets the new value for the Evaluation.  Non-persistent.
		/// </summary>
		public ICollection<IEvaluation> FieldEvaluations
		{
			get
			{
				// With no context the monikers cannot be resolved, so the field reads as having no
				// evaluations.
				if (this.Context == null) return EmptyCollection<IEvaluation>.Default;
				return this.Context.GetEvaluations<IEvaluation>(this.fieldMonikers);
			}
			set
			{
				// Only the monikers are stored; the evaluations themselves are resolved again
				// through the context on each read.
				fieldMonikers = value.GetMonikers<IEvaluation>().ToArray();
			}
		}

		/// <summary>
		/// Indicate whether the user can elibit an edit mode that would allow they to override the
		/// value of the field.
		/// </summary>
		public override bool EditTextEnabled { get { return false; } }

		#endregion

		#region Static Methods
		/// <summary>
		/// Get the localized display name of an ObjectFieldName
		/// </summary>
		public static string GetFieldName(ObjectFieldName fieldName)
		{
			switch (fieldName)
			{
				case ObjectFieldName.Layer: return OblaLio.Properties.Resources.Layer;
				case ObjectFieldName.Color: return OblaLio.Properties.Resources.Color;
				case ObjectFieldName.LineStyle: return OblaLio.Properties.Resources.LineStyle;
				case ObjectFieldName.Visibility: return OblaLio.Properties.Resources.Visibility;

				case ObjectFieldName.CenterOfMass: return OblaLio.Properties.Resources.CenterOfMass;
				case ObjectFieldName.Volume: return OblaLio.Properties.Resources.Volume;
				case ObjectFieldName.Moments: return OblaLio.Properties.Resources.Moments;
				case ObjectFieldName.Axes: return OblaLio.Properties.Resources.Axes;

				case ObjectFieldName.SurfaceArea: return OblaLio.Properties.Resources.SurfaceArea;
				case ObjectFieldName.Length: return OblaLio.Properties.Resources.Length;

				case ObjectFieldName.Angle: return OblaLio.Properties.Resources.Angle;
				case ObjectFieldName.Diameter: return OblaLio.Properties.Resources.Diameter;
				case ObjectFieldName.MajorDiameter: return OblaLio.Properties.Resources.MajorDiameter;
				case ObjectFieldName.MinorDiameter: return OblaLio.Properties.Resources.MinorDiameter;
				case ObjectFieldName.ArcRadius: return OblaLio.Properties.Resources.ArcRadius;

				case ObjectFieldName.Name: return OblaLio.Properties.Resources.Name;
				case ObjectFieldName.Material: return OblaLio.Properties.Resources.Material;
				case ObjectFieldName.Mass: return OblaLio.Properties.Resources.Mass;
				case ObjectFieldName.Density: return OblaLio.Properties.Resources.Density;

				case ObjectFieldName.NominalThreadSeries: return NominalThreadResources.NominalThreadSeriesFieldName;
				case ObjectFieldName.NominalThreadSize: return NominalThreadResources.NominalThreadSizeFieldName;
				case ObjectFieldName.NominalThreadDepth: return NominalThreadResources.NominalThreadDepthFieldName;

				case ObjectFieldName.BillOfMaterialsItemNumber: return OblaLio.Properties.Resources.BillOfMaterialsItemNumberFieldName;
				case ObjectFieldName.BillOfMaterialsQuantity: return OblaLio.Properties.Resources.BillOfMaterialsQuantityFieldName;
				case ObjectFieldName.BillOfMaterialsPartNumber: return OblaLio.Properties.Resources.BillOfMaterialsPartNumberFieldName;
				case ObjectFieldName.Thickness: return OblaLio.Properties.Resources.ThicknessFieldName;
				case ObjectFieldName.BendTableName: return OblaLio.Properties.Resources.BendTableNameFieldName;
				// Any name without a resource, including None, gets an empty display name.
				default: return "";
			}
		}

		/// <summary>
		/// Gets the value of the specified field for the specfied Annotation.
		/// </summary>
		public static object GetValue(ICollection<IEvaluation> evals, ObjectFieldName fieldName, IUnits units)
		{
			object val = ObjectFieldHelper.GetValueFromObjects(evals, fieldName, units);
			// Only plain doubles are rounded, using the length decimal places even for non-length
			// values; other types pass through unchanged.
			if (val is double)
				val = Math.Round((double)val, units.LengthProperties.DecimalPlaces);
			return val;
		}

		/// <summary>
		/// Gets the valid ObjectFieldName for the specified Annotation.
		/// </summary>
		public static ICollection<ObjectFieldName> GetValidFields(ICollection<IEvaluation> evals)
		{
			// With nothing referenced no field can be valid, so the scan over every enum value is
			// skipped.
			if (evals.Count == 0)
				return EmptyCollection<ObjectFieldName>.Default;

			// Every declared enum value is tested against the objects, so a new ObjectFieldName
			// appears here once the helper accepts it.
			return ((ObjectFieldName[])Enum.GetValues(typeof(ObjectFieldName))).Where(n => ObjectFieldHelper.IsValueFromObjectsValid(evals, n)).ToArray();
		}
		#endregion

		#region IFieldTextReference
		/// <summary>
		/// Get or set the raw value of the field not formatted to the user's display preferences.
		/// </summary>
		public override object RawValue
		{
			get
			{
				if (this.Context == null)
					return null;

				// Units are taken from the parent first, or the document as a whole
				IEvaluation eval = this.ParentEvaluation;
				// Units come from the parent evaluation when there is one, otherwise from the
				// whole document.
				object res = GetValue(this.FieldEvaluations, FieldName, eval?.GetUnits() ?? DocumentUnitHelper.GetUnits(this.Context));
				// A bill of materials result is not shown directly; it is turned into one cell's
				// text for the balloon's part.
				if (res is IBillOfMaterials)
				{
					return ValueFromBillOfMaterials(res as IBillOfMaterials, this.FieldName);
				}
				return res;
			}
			set
			{
			}
		}

		/// <summary>
		/// Get a list of all Evaluations that are determinants of this reference.
		/// </summary>
		public override ICollection<IEvaluation> Determinants
		{
			get
			{
				// A set is used so that an evaluation reached both directly and through a leader
				// is counted only once.
				var evals = new HashSet<IEvaluation>(this.FieldEvaluations.Where(e => e != null));

				// Append all terminators for BOM leader lines
				if (FieldName == ObjectFieldName.BillOfMaterialsItemNumber ||
					FieldName == ObjectFieldName.BillOfMaterialsQuantity ||
					FieldName == ObjectFieldName.BillOfMaterialsPartNumber)
				{
					// Bill of materials values depend on what the note's leaders point at, so
					// moving a leader end must re-evaluate the field.
					var note = ParentEvaluation as INote;
					if (note != null)
					{
						foreach (var leader in note.GetChildren<ILeader>())
						{
							var terminator = leader.EndTerminator;
							if (terminator != null)
								evals.Add(terminator);
						}
					}
				}

				// The helper sees the leader terminators as well, since they are added to the set
				// first.
				evals.AddRange(ObjectFieldHelper.GetAdditionalDeterminantsFromObjects(evals, FieldName).Where(e => e != null));
				return evals;
			}
		}

		/// <summary>
		/// Create a copy of this text reference.
		/// </summary>
		public override ITextReference CreateCopy(IReferenceTextRun parent)
		{
			return new ObjectFieldTextReference(this, parent);
		}

		/// <summary>
		/// Compare this field with <paramref name="other"/>.
		/// </summary>
		public override bool Compare(IFieldTextReference other)
		{
			if (!base.Compare(other))
				return false;

			var o = other as IObjectFieldTextReference;
			// The cast assumes the base comparison has already rejected other types.
			if (o.FieldName != this.FieldName)
				return false;

			var evals = this.FieldEvaluations;
			// Counts must match before the containment check, otherwise a shorter list could pass.
			if (evals.Count != o.FieldEvaluations.Count)
				return false;

			foreach (var e in o.FieldEvaluations)
			{
				if (e == null || !evals.Contains(e))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Debug info for this instance.
		/// </summary>
		public override void DebugDump(StringBuilder sb, string label, string prefix)
		{
			base.DebugDump(sb, label, prefix);
			sb.Append(", fieldName=");
			sb.Append(this.fieldName);

			if (this.fieldMonikers != null && this.fieldMonikers.Length > 0)
			{
				sb.Append(StringHelper.CreateList(fieldMonikers));
			}
		}
		#endregion

		#region Private methods

		private string ValueFromBillOfMaterials(IBillOfMaterials bom, ObjectFieldName fieldName)
		{
			// Bill of materials values are only defined for a note with leaders; anything else
			// shows "?".
			var note = ParentEvaluation as INote;
			if (note == null)
				return "?";

			var partList = new LazyList<IPart>();
			var compList = new LazyList<IComponent>();
			foreach (var leader in note.GetChildren<ILeader>())
			{
				if (leader.EndTerminator != null)
				{
					foreach (var eval in leader.EndTerminator.Determinants)
					{
						IEvaluation owner = eval;
						// Walks up from the hit geometry to the nearest owning part; hits with no
						// part above them are ignored.
						while (owner != null && !(owner is IPart))
							owner = owner.Parent;
						var part = owner as IPart;
						if (part != null)
						{
							bool sheetMetalFolded = false;

							// For an unfolded sheet-metal part the balloon reports the component
							// of the folded original, so the flat pattern shares its row.
							ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
							if (unfoldInfo != null)
							{
								//BomFill should show the original part's item number, source master + quantity
								foreach (IComponent comp in unfoldInfo.FoldedPart.Parent.RootPart.WalkChildren<IComponent>(null))
								{
									IPartOcc partOcc = comp.SourceOccurrence;
									if (partOcc != null && partOcc.Master == unfoldInfo.Parent)
									{
										if (!compList.Contains(comp))
											compList.Add(comp);
										sheetMetalFolded = true;
										// Only the first matching component is taken for each
										// unfold.
										break;
									}
								}
							}

							// Sheet-metal parts already mapped to a component are not also counted
							// as plain parts.
							if (!sheetMetalFolded && !partList.Contains(part))
								partList.Add(part);
						}
					}
				}
			}

			// A value is shown only when the leaders resolve to exactly one part or component;
			// none or several give "?".
			if (partList.Count + compList.Count == 1)
			{
				IComponent comp = null;
				if (partList.Count == 1)
					comp = partList[0].GetImmediateInstance() as IComponent;
				else
					comp = compList[0];

				if (comp == null)
					return "?";

				IUnits units, displayUnits;
				this.GetDimensionDisplayUnits(out units, out displayUnits);

				if (fieldName == ObjectFieldName.BillOfMaterialsItemNumber)
				{
					var cellAddress = new List<ulong>();
					if (bom.TryGetRowByComponent(comp, out cellAddress))
					{
						foreach (var c in bom.Columns)
						{
							ExtensibleEnum<BomColumnType> type;
							bom.TryGetColumnType(c, out type);
							if (type == BomColumnType.ItemNumber)
							{
								string item = string.Empty;
								// Row addresses run from the innermost row outwards, so each outer
								// value is put in front, e.g. rows 3 then 2 give "2.3".
								foreach (var address in cellAddress)
								{
									string value;
									if (!bom.TryGetValue(c, address, units, out value))
										value = "?";
									// A failed lookup still adds "?" as a segment, keeping the
									// depth of the number visible.
									if (item.Length == 0)
										item = value;
									else
										item = value + "." + item;
								}
								return item.Length > 0 ? item : "?";
							}
						}
					}
				}
				else if (fieldName == ObjectFieldName.BillOfMaterialsQuantity)
				{
					ulong address;
					if (bom.TryGetRowByComponent(comp, out address))
					{
						foreach (var c in bom.Columns)
						{
							ExtensibleEnum<BomColumnType> type;
							bom.TryGetColumnType(c, out type);
							if (type == BomColumnType.Quantity)
							{
								string value;
								return bom.TryGetValue(c, address, units, out value) ? value : "?";
							}
						}
					}
				}
				else if (fieldName == ObjectFieldName.BillOfMaterialsPartNumber)
				{
					ulong address;
					if (bom.TryGetRowByComponent(comp, out address))
					{
						foreach (var c in bom.Columns)
						{
							ExtensibleEnum<BomColumnType> type;
							bom.TryGetColumnType(c, out type);
							if (type == BomColumnType.PartNumber)
							{
								string value;
								return bom.TryGetValue(c, address, units, out value) ? value : "?";
							}
						}
					}
				}
			}
			// Reached when no row or no matching column exists for the component.
			return "?";
		}

		#endregion
	}
}

namespace OblaLio.Annotations
{
    /// <summary>
	/// Entry to store/retrieve text reference.
	/// </summary>
    [System.Serializable]
    public class DrawingPartFieldTextReference : FieldTextReference
    {
        #region Fields

        private ExtensibleEnum<ObjectFieldName> fieldName;
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public DrawingPartFieldTextReference()
            : base()
        {
        }

        /// <summary>
        /// Construct an object field within an existing field.
        /// </summary>
        public DrawingPartFieldTextReference(IFieldTextReference owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Copy constructor.  Used by CreateCopy.
        /// </summary>
        /// <param name="other">The object reference to copy.</param>
        /// <param name="parent">New parent.</param>
        protected DrawingPartFieldTextReference(DrawingPartFieldTextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
            this.fieldName = other.fieldName;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets or sets the name of the value that is displayed.  This is for
        /// display in the UI and should not be used as the property identifier
        /// for other operations.  Setting to a new value will cause the
        /// value to be re-evaluated.
        /// </summary>
        public ObjectFieldName FieldName
        {
            get
            {
                return this.fieldName.HasUnknownValue ? ObjectFieldName.None : (ObjectFieldName)this.fieldName;
            }
            set
            {
                this.fieldName = value;
            }
        }

        /// <summary>
        /// Gets the part that this Dimension is driving.  Part may be null.
        /// </summary>
        public IPart Part
        {
            get
            {
                IEvaluation eval = this.ParentEvaluation;
                if (eval == null)
                    return null;
                // The part is found among the instances in the evaluation space that holds this
                // annotation.
                var plugin = eval.GetParent<IEvalSpace>();
                if (plugin == null)
                    return null;

                IPart ret;
                // Flat patterns are skipped, and a value is returned only when every remaining
                // instance shares one part.
                if (plugin.GetChildren<IInstance>().Filter(instance => (instance.Source is IPart part && !part.IsUnfoldedSheetMetalPart())).TryGetCommonNonNullValue(i => i.Source as IPart, out ret))
                    return ret;
                return null;
            }
        }

        /// <summary>
        /// Get a list of all Evaluations that are determinants of this reference.
        /// </summary>
        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                var objField = this.GetObjectField();
                if (objField == null)
                    return EmptyCollection<IEvaluation>.Default;
                return objField.Determinants;
            }
        }

        /// <summary>
		/// Indicate whether the user can elibit an edit mode that would allow they to override the
        /// value of the field.
        /// </summary>
        public override bool EditTextEnabled { get { return false; } }
        #endregion

        /// <summary>
        /// Internal method to create a proxy to ObjectFieldTextReference and fill it
        /// with the selected part.
        /// </summary>
        private ObjectFieldTextReference GetObjectField()
        {
            IPart part = this.Part;
            if (part == null)
                return null;
            // A throwaway object field is built on each call so the drawing's part is evaluated
            // with the object field logic.
            var objField = new ObjectFieldTextReference()
            {
                FieldEvaluations = CollectionHelper.Collection<IEvaluation>(part),
                FieldName = (ObjectFieldName)this.fieldName,
            };
            // The parent must be set so the proxy can reach the context and parent evaluation for
            // units and the BOM note.
            objField.SetParent(this.parent);
            return objField;
        }

        #region IFieldTextReference
        /// <summary>
        /// Get or set the raw value of the field not formatted to the user's display preferences.
        /// </summary>
        public override object RawValue
        {
            get
            {
                ObjectFieldTextReference objectField = this.GetObjectField();
                if (objectField == null)
                    return null;

                // Geometry query evaluation may take a long time so execute in background
                using (CancellationTokenSource cancellation = new CancellationTokenSource())
                {
                    CancellationToken token = cancellation.Token;
                    var task = System.Threading.Tasks.Task.Factory.StartNew<object>(() =>
                    {
                        using (new CancellationBlock(token))
                        {
                            return objectField.RawValue;
                        }
                    }, token);

                    // Unless updates are forced, a geometry query gets 500 ms; after that it is
                    // cancelled and the field stops auto-updating.
                    if (!ForceUpdateFields)
                    {
                        if (!task.Wait(500))
                        {
                            try
                            {
                                // Cancellation is signalled through the token, which the
                                // CancellationBlock inside the task observes.
                                cancellation.Cancel();
                                // ensure the evaluation has finished after cancellation
                                task.Wait();
                            }
                            catch (AggregateException)
                            {
                                // this can occur if the part is changed
                            }
                            catch (OperationCanceledException)
                            {
                                // this can occur if the part is changed
                            }

                            // Auto-update is turned off so later redraws do not wait out the same
                            // slow query again.
                            AutoUpdate = false;
                            return null;
                        }
                    }
                    // With forced updates this waits for as long as the evaluation takes.
                    return task.Result;
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Create a copy of this text reference.
        /// </summary>
        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingPartFieldTextReference(this, parent);
        }

        /// <summary>
        /// Compare this field with <paramref name="other"/>.
        /// </summary>
        public override bool Compare(IFieldTextReference other)
        {
            if (!base.Compare(other))
                return false;

            DrawingPartFieldTextReference o = other as DrawingPartFieldTextReference;
            if (o == null)
                return false;
            // The part is not compared because it is worked out from the parent each time.
            if (o.FieldName != this.FieldName)
                return false;

            return true;
        }

        /// <summary>
        /// Debug info for this instance.
        /// </summary>
        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            base.DebugDump(sb, label, prefix);

            sb.Append(", fieldName=");
            sb.Append(this.fieldName);
        }
        #endregion
    }
}
