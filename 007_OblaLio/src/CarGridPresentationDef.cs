/*
 * Stores the settings of one car grid presentation in a document: extents, monikers for the grid
 * and the view, interval spacing, line appearance, text properties and per-axis labels (suffixes
 * by sign, sign prefixes, axis names). An instance is built from CarGridSettings or copied from
 * another instance, evaluates into a CarGridPresentation, and passes Update only while its
 * monikers resolve. Setters call Backup only when the value changes, and the lifecycle overrides
 * report document add, delete, move, id changes and backups to one static tracker shared by the
 * type, whose state the static properties expose. Serialization writes named fields and reads them
 * back through CarGridPresentationDef_v1 into SetObjectData, which fills in defaults for missing
 * or out-of-range values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio
{
	[Serializable]
	public class CarGridPresentationDef : DefinitionWithUpdate, ISerializable, ICarGridPresentationDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLineWeightDef, IHasLineStyleDef, ICarGridFormatSettings, IEquatable<ICarGridFormatSettings>
	{
		/// <summary>
		/// Set to true only by the tracker's constructor and never reset. Being volatile, a read on
		/// any thread sees the latest write.
		/// </summary>
		[NonSerialized]
		private static volatile bool anyInSessionEver;

		/// <summary>
		/// Checks the flag first, so it returns Empty without touching the tracker until a tracker
		/// has been constructed in this session.
		/// </summary>
		public static DefinitionGlobalUpdateState GlobalUpdateState
		{
			get
			{
				if (!anyInSessionEver)
				{
					return DefinitionGlobalUpdateState.Empty;
				}
				return GlobalUpdateStateTracker.Instance.UpdateState;
			}
		}

		public static bool AnyInSessionEver
		{
			get
			{
				return anyInSessionEver;
			}
		}

		/// <summary>
		/// Uses the same flag check as GlobalUpdateState, returning
		/// DefinitionGlobalUpdateStateKey.Empty until a tracker exists.
		/// </summary>
		public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
		{
			get
			{
				if (!anyInSessionEver)
				{
					return DefinitionGlobalUpdateStateKey.Empty;
				}
				return GlobalUpdateStateTracker.Instance.Key;
			}
		}

		/// <summary>
		/// Obtained through Singleton, so every instance of this definition reports to the same
		/// tracker. Its construction is what turns on the static flag.
		/// </summary>
		private sealed class GlobalUpdateStateTracker : Definition.DefinitionGlobalUpdateStateTracker<ICarGridPresentationDef>
		{
			private GlobalUpdateStateTracker()
				: base()
			{
				anyInSessionEver = true;
			}

			public static GlobalUpdateStateTracker Instance
			{
				get
				{
					return Singleton<GlobalUpdateStateTracker>.Instance;
				}
			}
		}

		/// <summary>
		/// Copies the values out of settings. A line weight or line style that has no match in its
		/// lookup table leaves that field at its default rather than failing.
		/// </summary>
		public CarGridPresentationDef(IDefinition parent, BoxUV extents, IMoniker<ICarGrid> carGridMoniker, IMoniker<IAnnotationView> viewMoniker, CarGridSettings settings, bool allowLinear)
			: base(parent)
		{
			// createdInVersion starts at a fixed value. SetObjectData and the copy constructor
			// replace it with the stored or copied value instead.
			createdInVersion = 600;
			minimumNumberOfIntervals = CarGridPresentation.MinimalNumberOfIntervals;
			this.extents = extents;
			this.carGridMoniker = carGridMoniker;
			this.viewMoniker = viewMoniker;
			interval = settings.Interval;
			// Starts from the default paragraph text properties, then overrides only the font size
			// and font name from settings.
			textProperties = new TextRunProperties((IRegularTextRun)null);
			textProperties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
			textProperties.FontSize = settings.FontSize;
			textProperties.FontName = settings.FontName;
			interval = settings.Interval;
			intervalsPerGridLine = settings.IntervalsPerGridLine;
			color = settings.CarGridColor;
			allowLinearGrid = allowLinear;
			LineWeight result;
			// LogicalLineWeightToLineWeight maps the settings value to a LineWeight. When the key
			// is missing, TryGetValue returns false and lineWeight keeps its default.
			if (LineWeight.LogicalLineWeightToLineWeight.TryGetValue(settings.LineWeight, out result))
			{
				lineWeight = result;
			}
			SystemLineStyleId.SystemLineStyleType value;
			ILineStyle lineStyle = null;
			// A null style name is skipped before the lookup is tried. An unknown name, or a null
			// default style, leaves lineStyleId unassigned.
			if (settings.LineStyle != null && LineStyle.LineStyleTypeAssociation.TryGetValue(settings.LineStyle, out value))
			{
				lineStyle = LineStyle.GetDefaultStyle(value);
			}
			if (lineStyle != null)
			{
				lineStyleId = lineStyle.StyleId;
			}
			// The description sides from settings are cast into ExtensibleEnum wrappers, which is
			// the form in which they are stored and serialized.
			horizontalAxisDescriptionLocation = (ExtensibleEnum<CarGridDescriptionSide>)settings.HorizontalAxisDescriptionLocation;
			verticalAxisDescriptionLocation = (ExtensibleEnum<CarGridDescriptionSide>)settings.VerticalAxisDescriptionLocation;
			xNegativeSuffix = settings.FormatSettings.XNegativeSuffix;
			xZeroSuffix = settings.FormatSettings.XZeroSuffix;
			xPositiveSuffix = settings.FormatSettings.XPositiveSuffix;
			yNegativeSuffix = settings.FormatSettings.YNegativeSuffix;
			yZeroSuffix = settings.FormatSettings.YZeroSuffix;
			yPositiveSuffix = settings.FormatSettings.YPositiveSuffix;
			zNegativeSuffix = settings.FormatSettings.ZNegativeSuffix;
			zZeroSuffix = settings.FormatSettings.ZZeroSuffix;
			zPositiveSuffix = settings.FormatSettings.ZPositiveSuffix;
			xNegativeAxisPrefix = settings.FormatSettings.XNegativeAxisPrefix;
			xPositiveAxisPrefix = settings.FormatSettings.XPositiveAxisPrefix;
			yNegativeAxisPrefix = settings.FormatSettings.YNegativeAxisPrefix;
			yPositiveAxisPrefix = settings.FormatSettings.YPositiveAxisPrefix;
			zNegativeAxisPrefix = settings.FormatSettings.ZNegativeAxisPrefix;
			zPositiveAxisPrefix = settings.FormatSettings.ZPositiveAxisPrefix;
			drawBalloon = settings.DrawBaloon;
			showOrigin = settings.AutomaticallyShowOrigin;
			xAxisName = settings.FormatSettings.XAxisName;
			yAxisName = settings.FormatSettings.YAxisName;
			zAxisName = settings.FormatSettings.ZAxisName;
		}

		/// <summary>
		/// Each lifecycle override calls its base first and then forwards the event to the shared
		/// tracker, which keeps the tracker's per-document state in step with this object.
		/// </summary>
		protected internal override void Added(IDocument doc)
		{
			base.Added(doc);
			GlobalUpdateStateTracker.Instance.OnAdded(doc);
		}

		/// <summary>
		/// Document is read before base.DeleteUnmanagedData runs, so the tracker receives the
		/// document the object belonged to even if the base call changes base.Document.
		/// </summary>
		protected internal override void DeleteUnmanagedData()
		{
			IDocument document = base.Document;
			base.DeleteUnmanagedData();
			GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(document);
		}

		protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
		{
			base.DocumentChanged(oldDoc, newDoc);
			GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
		}

		/// <summary>
		/// Renumbering ids is reported to the tracker in the same way as a single id change, using
		/// the current document.
		/// </summary>
		protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
		{
			base.AdjustObjectIds(convertOldIdToNewId);
			GlobalUpdateStateTracker.Instance.OnIdChanged(base.Document);
		}

		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			GlobalUpdateStateTracker.Instance.OnIdChanged(base.Document);
		}

		/// <summary>
		/// Every backup is reported to the tracker as a modification of the current document.
		/// </summary>
		protected override void BackedUp()
		{
			base.BackedUp();
			GlobalUpdateStateTracker.Instance.OnModified(base.Document);
		}

		/// <summary>
		/// Casts the base evaluation. The cast holds because CreateEvaluation always builds a
		/// CarGridPresentation.
		/// </summary>
		public ICarGridPresentation GetEvaluation(IEvalContext context)
		{
			return (ICarGridPresentation)base.GetEvaluation(context);
		}

		/// <summary>
		/// The worker key is fixed once for the whole type and matches the kind of worker that
		/// CreateDefinitionUpdateWorker creates.
		/// </summary>
		static CarGridPresentationDef()
		{
			definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		}

		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return definitionUpdateWorkerKey;
			}
		}

		/// <summary>
		/// A definition with no grid moniker counts as up to date once base.Update succeeds. With a
		/// grid moniker, that moniker must resolve in the document, and a view moniker, which may
		/// be null, must also resolve when present.
		/// </summary>
		public override bool Update()
		{
			if (!base.Update())
			{
				return false;
			}
			if (carGridMoniker == null)
			{
				return true;
			}
			if (!carGridMoniker.IsResolvable(base.Document, this))
			{
				return false;
			}
			if (viewMoniker != null && !viewMoniker.IsResolvable(base.Document, this))
			{
				return false;
			}
			return true;
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new CarGridPresentation(context, this);
		}

		/// <summary>
		/// Clone goes through the protected copy constructor, so the copy has the same runtime type
		/// and field values.
		/// </summary>
		public sealed override IDefinition Clone()
		{
			return new CarGridPresentationDef(this);
		}

		/// <summary>
		/// Copies every field. Monikers and extents are assigned directly, but text properties are
		/// copied into a new TextRunProperties through MakeSameAs. If the source has no text
		/// properties, the copy's field stays null.
		/// </summary>
		protected CarGridPresentationDef(CarGridPresentationDef other)
			: base(other)
		{
			createdInVersion = other.createdInVersion;
			extents = other.extents;
			carGridMoniker = other.carGridMoniker;
			viewMoniker = other.viewMoniker;
			interval = other.interval;
			horizontalAxisDescriptionLocation = other.horizontalAxisDescriptionLocation;
			verticalAxisDescriptionLocation = other.verticalAxisDescriptionLocation;
			xNegativeSuffix = other.xNegativeSuffix;
			xZeroSuffix = other.xZeroSuffix;
			xPositiveSuffix = other.xPositiveSuffix;
			yNegativeSuffix = other.yNegativeSuffix;
			yZeroSuffix = other.yZeroSuffix;
			yPositiveSuffix = other.yPositiveSuffix;
			zNegativeSuffix = other.zNegativeSuffix;
			zZeroSuffix = other.zZeroSuffix;
			zPositiveSuffix = other.zPositiveSuffix;
			xNegativeAxisPrefix = other.xNegativeAxisPrefix;
			xPositiveAxisPrefix = other.xPositiveAxisPrefix;
			yNegativeAxisPrefix = other.yNegativeAxisPrefix;
			yPositiveAxisPrefix = other.yPositiveAxisPrefix;
			zNegativeAxisPrefix = other.zNegativeAxisPrefix;
			zPositiveAxisPrefix = other.zPositiveAxisPrefix;
			xAxisName = other.xAxisName;
			yAxisName = other.yAxisName;
			zAxisName = other.zAxisName;
			intervalsPerGridLine = other.intervalsPerGridLine;
			color = other.color;
			lineWeight = other.lineWeight;
			lineStyleId = other.lineStyleId;
			visible = other.visible;
			drawBalloon = other.drawBalloon;
			showOrigin = other.showOrigin;
			allowLinearGrid = other.allowLinearGrid;
			minimumNumberOfIntervals = other.minimumNumberOfIntervals;
			showBaselinesOnly = other.showBaselinesOnly;
			if (other.textProperties != null)
			{
				textProperties = new TextRunProperties((IRegularTextRun)null);
				textProperties.MakeSameAs(other.textProperties);
			}
		}

		/// <summary>
		/// The line weight is replaced only when Equals reports a difference, so setting an equal
		/// value does not call Backup.
		/// </summary>
		LineWeight IHasLineWeightDef.OverrideLineWeight
		{
			get
			{
				return lineWeight;
			}
			set
			{
				if (!lineWeight.Equals(value))
				{
					Backup();
					lineWeight = value;
				}
			}
		}

		/// <summary>
		/// A value equal to Color.Empty is stored as null. For example, setting Color.Empty when
		/// color is already null gives b == null == color, so neither Backup nor the assignment
		/// runs.
		/// </summary>
		Color? IHasMasterColorDef.MasterOverrideColor
		{
			get
			{
				return color;
			}
			set
			{
				Color? a = value;
				Color? b = ((a.HasValue ? new Color?(a.GetValueOrDefault()) : ((Color?)null)) != new Color?(Color.Empty)) ? value : ((Color?)null);
				if (b != color)
				{
					Backup();
					color = b;
				}
			}
		}

		/// <summary>
		/// Stored as a Ternary and converted through TernaryHelper in both directions. Backup runs
		/// only when the converted value differs from the stored one.
		/// </summary>
		public bool? MasterOverrideVisibility
		{
			get
			{
				return TernaryHelper.ToBoolean(visible);
			}
			set
			{
				Ternary ternary = TernaryHelper.ToTernary(value);
				if (ternary != visible)
				{
					Backup();
					visible = ternary;
				}
			}
		}

		LineStyleId IHasLineStyleDef.OverrideLineStyle
		{
			get
			{
				return lineStyleId;
			}
			set
			{
				if ((object)value != (object)lineStyleId)
				{
					Backup();
					lineStyleId = value;
				}
			}
		}

		/// <summary>
		/// The layer id is always ObjectId.Empty, and assignments to it are ignored.
		/// </summary>
		ObjectId IHasLayerDef.LayerId
		{
			get
			{
				return ObjectId.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always reports locked, and assignments are ignored.
		/// </summary>
		bool? IHasLayerDef.IsLocked
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Forwards to the line style override, so the layer view and the override view share one
		/// field and one change check.
		/// </summary>
		LineStyleId IHasLayerDef.LineStyleId
		{
			get
			{
				return ((IHasLineStyleDef)this).OverrideLineStyle;
			}
			set
			{
				((IHasLineStyleDef)this).OverrideLineStyle = value;
			}
		}

		/// <summary>
		/// Forwards to the line weight override in the same way.
		/// </summary>
		LineWeight IHasLayerDef.LineWeight
		{
			get
			{
				return ((IHasLineWeightDef)this).OverrideLineWeight;
			}
			set
			{
				((IHasLineWeightDef)this).OverrideLineWeight = value;
			}
		}
		/// <summary>
		/// Used for deserialization. The fields are filled later, when SetObjectData receives the
		/// CarGridPresentationDef_v1 data.
		/// </summary>
		protected internal CarGridPresentationDef(IDeserializationProxy proxy) : base(proxy) {}

		/// <summary>
		/// Each field is written under its own name. visible is written as a nullable bool produced
		/// by TernaryHelper.ToBoolean, and SetObjectData converts it back to a Ternary.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("createdInVersion", createdInVersion);
			info.AddValue("extents", extents);
			info.AddValue("carGridMoniker", carGridMoniker);
			info.AddValue("viewMoniker", viewMoniker);
			info.AddValue("interval", interval);
			info.AddValue("horizontalAxisDescriptionLocation", horizontalAxisDescriptionLocation);
			info.AddValue("verticalAxisDescriptionLocation", verticalAxisDescriptionLocation);
			info.AddValue("xNegativeSuffix", xNegativeSuffix);
			info.AddValue("xZeroSuffix", xZeroSuffix);
			info.AddValue("xPositiveSuffix", xPositiveSuffix);
			info.AddValue("yNegativeSuffix", yNegativeSuffix);
			info.AddValue("yZeroSuffix", yZeroSuffix);
			info.AddValue("yPositiveSuffix", yPositiveSuffix);
			info.AddValue("zNegativeSuffix", zNegativeSuffix);
			info.AddValue("zZeroSuffix", zZeroSuffix);
			info.AddValue("zPositiveSuffix", zPositiveSuffix);
			info.AddValue("xNegativeAxisPrefix", xNegativeAxisPrefix);
			info.AddValue("xPositiveAxisPrefix", xPositiveAxisPrefix);
			info.AddValue("yNegativeAxisPrefix", yNegativeAxisPrefix);
			info.AddValue("yPositiveAxisPrefix", yPositiveAxisPrefix);
			info.AddValue("zNegativeAxisPrefix", zNegativeAxisPrefix);
			info.AddValue("zPositiveAxisPrefix", zPositiveAxisPrefix);
			info.AddValue("xAxisName", xAxisName);
			info.AddValue("yAxisName", yAxisName);
			info.AddValue("zAxisName", zAxisName);
			info.AddValue("color", color);
			info.AddValue("lineWeight", lineWeight);
			info.AddValue("visible", TernaryHelper.ToBoolean(visible));
			info.AddValue("lineStyleId", lineStyleId);
			info.AddValue("intervalsPerGridLine", intervalsPerGridLine);
			info.AddValue("drawBalloon", drawBalloon);
			info.AddValue("textProperties", textProperties);
			info.AddValue("showOrigin", showOrigin);
			info.AddValue("allowLinearGrid", allowLinearGrid);
			info.AddValue("minimumNumberOfIntervals", minimumNumberOfIntervals);
			info.AddValue("showBaselinesOnly", showBaselinesOnly);
			// Marks the serialized data with CarGridPresentationDef_v1 as its type, which is the
			// type whose fields SetObjectData copies in.
			DeserializationProxy.SetType(info, typeof(CarGridPresentationDef_v1));
		}

		/// <summary>
		/// Copies the stored values and then repairs values that are missing or out of range, so
		/// the rest of the class can rely on them. Stored strings are assigned as they are, without
		/// StringHelper.GetStandardString.
		/// </summary>
		internal void SetObjectData(CarGridPresentationDef_v1 data)
		{
			createdInVersion = data.createdInVersion;
			minimumNumberOfIntervals = data.minimumNumberOfIntervals;
			showBaselinesOnly = data.showBaselinesOnly;
			extents = data.extents;
			carGridMoniker = data.carGridMoniker;
			viewMoniker = data.viewMoniker;
			interval = data.interval;
			horizontalAxisDescriptionLocation = data.horizontalAxisDescriptionLocation;
			verticalAxisDescriptionLocation = data.verticalAxisDescriptionLocation;
			xNegativeSuffix = data.xNegativeSuffix;
			xPositiveSuffix = data.xPositiveSuffix;
			xZeroSuffix = data.xZeroSuffix;
			yNegativeSuffix = data.yNegativeSuffix;
			yPositiveSuffix = data.yPositiveSuffix;
			yZeroSuffix = data.yZeroSuffix;
			zNegativeSuffix = data.zNegativeSuffix;
			zPositiveSuffix = data.zPositiveSuffix;
			zZeroSuffix = data.zZeroSuffix;
			xNegativeAxisPrefix = data.xNegativeAxisPrefix;
			xPositiveAxisPrefix = data.xPositiveAxisPrefix;
			yNegativeAxisPrefix = data.yNegativeAxisPrefix;
			yPositiveAxisPrefix = data.yPositiveAxisPrefix;
			zNegativeAxisPrefix = data.zNegativeAxisPrefix;
			zPositiveAxisPrefix = data.zPositiveAxisPrefix;
			xAxisName = data.xAxisName;
			yAxisName = data.yAxisName;
			zAxisName = data.zAxisName;
			intervalsPerGridLine = data.intervalsPerGridLine;
			// Fewer than one interval per grid line is raised to one. For example, a stored 0 or
			// -3 becomes 1.
			if (this.intervalsPerGridLine < 1)
			{
				this.intervalsPerGridLine = 1;
			}
			// Null axis names become empty strings. Suffixes and prefixes are not normalized here.
			if (xAxisName == null)
			{
				xAxisName = string.Empty;
			}
			if (yAxisName == null)
			{
				yAxisName = string.Empty;
			}
			if (zAxisName == null)
			{
				zAxisName = string.Empty;
			}
			color = data.color;
			lineWeight = data.lineWeight;
			visible = TernaryHelper.ToTernary(data.visible);
			lineStyleId = data.lineStyleId;
			drawBalloon = data.drawBalloon;
			showOrigin = data.showOrigin;
			// A missing showOrigin value is treated as true.
			if (!showOrigin.HasValue)
			{
				showOrigin = true;
			}
			allowLinearGrid = data.allowLinearGrid;
			textProperties = data.textProperties;
			// When no text properties were stored, they are rebuilt from the default paragraph
			// properties, using the separately stored font size and font name.
			if (textProperties == null)
			{
				textProperties = new TextRunProperties((IRegularTextRun)null);
				textProperties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
				textProperties.FontSize = data.descriptionFontSize;
				textProperties.FontName = data.fontName;
			}
		}
	
	public bool ShowBaselinesOnly
	{
		get
		{
			return showBaselinesOnly;
		}
		set
		{
			if (value != showBaselinesOnly)
			{
				Backup();
				showBaselinesOnly = value;
			}
		}
	}

	/// <summary>
	/// Null counts as different from every number. For example, going from null to 0 gives equal
	/// GetValueOrDefault results but different HasValue flags, so Backup still runs.
	/// </summary>
	public double? MinimumNumberOfIntervals
	{
		get
		{
			return minimumNumberOfIntervals;
		}
		set
		{
			double? current = minimumNumberOfIntervals;
			double? requested = value;
			if ((current.GetValueOrDefault() != requested.GetValueOrDefault()) || (current.HasValue != requested.HasValue))
			{
				Backup();
				minimumNumberOfIntervals = value;
			}
		}
	}

	public bool AllowLinearGrid
	{
		get
		{
			return allowLinearGrid;
		}
		set
		{
			if (value != allowLinearGrid)
			{
				Backup();
				allowLinearGrid = value;
			}
		}
	}

	/// <summary>
	/// Uses the same value-and-HasValue comparison as MinimumNumberOfIntervals, so a switch between
	/// null and false counts as a change.
	/// </summary>
	public bool? ShowOrigin
	{
		get
		{
			return showOrigin;
		}
		set
		{
			bool? requested = value;
			bool? current = showOrigin;
			if ((requested.GetValueOrDefault() != current.GetValueOrDefault()) || (requested.HasValue != current.HasValue))
			{
				Backup();
				showOrigin = value;
			}
		}
	}

		/// <summary>
		/// Stored as an int and cast to and from the enum. The setter is protected, so only this
		/// class and its subclasses can change it.
		/// </summary>
		public BuildVersion.MajorReleaseVersions CreatedInVersion
		{
			get
			{
				return (BuildVersion.MajorReleaseVersions)createdInVersion;
			}
			protected set
			{
				if (createdInVersion != (int)value)
				{
					Backup();
					createdInVersion = (int)value;
				}
			}
		}



		/// <summary>
		/// A null value is ignored and leaves the current properties in place. Any non-null value
		/// calls Backup and is stored as given, with no equality check.
		/// </summary>
		public ITextRunProperties TextProperties
		{
			get
			{
				return textProperties;
			}
			set
			{
				if (value != null)
				{
					Backup();
					textProperties = value;
				}
			}
		}

		public bool DrawBalloon
		{
			get
			{
				return drawBalloon;
			}
			set
			{
				if (value != drawBalloon)
				{
					Backup();
					drawBalloon = value;
				}
			}
		}

		public int IntervalsPerGridLine
		{
			get
			{
				return intervalsPerGridLine;
			}
			set
			{
				if (value != intervalsPerGridLine)
				{
					Backup();
					intervalsPerGridLine = value;
				}
			}
		}

		/// <summary>
		/// Each suffix, prefix and axis-name setter compares the incoming value with ==. When they
		/// differ, it calls Backup and stores what StringHelper.GetStandardString returns for the
		/// value from CarGridFormatSettings.standardStringDictionary.
		/// </summary>
		public string XNegativeSuffix
		{
			get
			{
				return xNegativeSuffix;
			}
			set
			{
				if (!(value == xNegativeSuffix))
				{
					Backup();
					xNegativeSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string XZeroSuffix
		{
			get
			{
				return xZeroSuffix;
			}
			set
			{
				if (!(value == xZeroSuffix))
				{
					Backup();
					xZeroSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string XPositiveSuffix
		{
			get
			{
				return xPositiveSuffix;
			}
			set
			{
				if (!(value == xPositiveSuffix))
				{
					Backup();
					xPositiveSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string YNegativeSuffix
		{
			get
			{
				return yNegativeSuffix;
			}
			set
			{
				if (!(value == yNegativeSuffix))
				{
					Backup();
					yNegativeSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string YZeroSuffix
		{
			get
			{
				return yZeroSuffix;
			}
			set
			{
				if (!(value == yZeroSuffix))
				{
					Backup();
					yZeroSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string YPositiveSuffix
		{
			get
			{
				return yPositiveSuffix;
			}
			set
			{
				if (!(value == yPositiveSuffix))
				{
					Backup();
					yPositiveSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string ZNegativeSuffix
		{
			get
			{
				return zNegativeSuffix;
			}
			set
			{
				if (!(value == zNegativeSuffix))
				{
					Backup();
					zNegativeSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string ZZeroSuffix
		{
			get
			{
				return zZeroSuffix;
			}
			set
			{
				if (!(value == zZeroSuffix))
				{
					Backup();
					zZeroSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string ZPositiveSuffix
		{
			get
			{
				return zPositiveSuffix;
			}
			set
			{
				if (!(value == zPositiveSuffix))
				{
					Backup();
					zPositiveSuffix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}
		public string XNegativeAxisPrefix
		{
			get
			{
				return xNegativeAxisPrefix;
			}
			set
			{
				if (!(value == xNegativeAxisPrefix))
				{
					Backup();
					xNegativeAxisPrefix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string XPositiveAxisPrefix
		{
			get
			{
				return xPositiveAxisPrefix;
			}
			set
			{
				if (!(value == xPositiveAxisPrefix))
				{
					Backup();
					xPositiveAxisPrefix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string YNegativeAxisPrefix
		{
			get
			{
				return yNegativeAxisPrefix;
			}
			set
			{
				if (!(value == yNegativeAxisPrefix))
				{
					Backup();
					yNegativeAxisPrefix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string YPositiveAxisPrefix
		{
			get
			{
				return yPositiveAxisPrefix;
			}
			set
			{
				if (!(value == yPositiveAxisPrefix))
				{
					Backup();
					yPositiveAxisPrefix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string ZNegativeAxisPrefix
		{
			get
			{
				return zNegativeAxisPrefix;
			}
			set
			{
				if (!(value == zNegativeAxisPrefix))
				{
					Backup();
					zNegativeAxisPrefix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string ZPositiveAxisPrefix
		{
			get
			{
				return zPositiveAxisPrefix;
			}
			set
			{
				if (!(value == zPositiveAxisPrefix))
				{
					Backup();
					zPositiveAxisPrefix = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string XAxisName
		{
			get
			{
				return xAxisName;
			}
			set
			{
				if (!(value == xAxisName))
				{
					Backup();
					xAxisName = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string YAxisName
		{
			get
			{
				return yAxisName;
			}
			set
			{
				if (!(value == yAxisName))
				{
					Backup();
					yAxisName = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		public string ZAxisName
		{
			get
			{
				return zAxisName;
			}
			set
			{
				if (!(value == zAxisName))
				{
					Backup();
					zAxisName = StringHelper.GetStandardString(CarGridFormatSettings.standardStringDictionary, value);
				}
			}
		}

		/// <summary>
		/// Returns the X name for AxisId.X and for any value other than Y or Z.
		/// </summary>
		public string GetAxisName(AxisId id)
		{
			switch (id)
			{
			case AxisId.X:
				return XAxisName;
			case AxisId.Y:
				return YAxisName;
			case AxisId.Z:
				return ZAxisName;
			default:
				return XAxisName;
			}
		}

		/// <summary>
		/// Equality is decided by CarGridFormatSettings.Equals, which compares this object with any
		/// other ICarGridFormatSettings implementation.
		/// </summary>
		public bool Equals(ICarGridFormatSettings other)
		{
			return CarGridFormatSettings.Equals(this, other);
		}

		/// <summary>
		/// All three outputs start as empty strings, so an axis other than X, Y or Z yields empty
		/// suffixes. For the three known axes, the stored fields are returned as they are,
		/// including any nulls.
		/// </summary>
		public void GetAxisSuffix(AxisId axisType, out string negativeSuffix, out string zeroSuffix, out string positiveSuffix)
		{
			negativeSuffix = string.Empty;
			positiveSuffix = string.Empty;
			zeroSuffix = string.Empty;
			switch (axisType)
			{
			case AxisId.X:
				negativeSuffix = xNegativeSuffix;
				positiveSuffix = xPositiveSuffix;
				zeroSuffix = xZeroSuffix;
				break;
			case AxisId.Y:
				negativeSuffix = yNegativeSuffix;
				positiveSuffix = yPositiveSuffix;
				zeroSuffix = yZeroSuffix;
				break;
			case AxisId.Z:
				negativeSuffix = zNegativeSuffix;
				positiveSuffix = zPositiveSuffix;
				zeroSuffix = zZeroSuffix;
				break;
			}
		}

		/// <summary>
		/// Assigns through the public setters, so each suffix gets the change check, Backup and
		/// standardization. An unknown axis changes nothing.
		/// </summary>
		public void SetAxisSuffix(AxisId axisType, string negativeSuffix, string zeroSuffix, string positiveSuffix)
		{
			switch (axisType)
			{
			case AxisId.X:
				XNegativeSuffix = negativeSuffix;
				XPositiveSuffix = positiveSuffix;
				XZeroSuffix = zeroSuffix;
				break;
			case AxisId.Y:
				YNegativeSuffix = negativeSuffix;
				YPositiveSuffix = positiveSuffix;
				YZeroSuffix = zeroSuffix;
				break;
			case AxisId.Z:
				ZNegativeSuffix = negativeSuffix;
				ZPositiveSuffix = positiveSuffix;
				ZZeroSuffix = zeroSuffix;
				break;
			}
		}

		/// <summary>
		/// Both prefixes start empty, so an unknown axis yields empty strings.
		/// </summary>
		public void GetAxisSignPrefix(AxisId axisType, out string negativePrefix, out string positivePrefix)
		{
			negativePrefix = (positivePrefix = string.Empty);
			switch (axisType)
			{
			case AxisId.X:
				negativePrefix = xNegativeAxisPrefix;
				positivePrefix = xPositiveAxisPrefix;
				break;
			case AxisId.Y:
				negativePrefix = yNegativeAxisPrefix;
				positivePrefix = yPositiveAxisPrefix;
				break;
			case AxisId.Z:
				negativePrefix = zNegativeAxisPrefix;
				positivePrefix = zPositiveAxisPrefix;
				break;
			}
		}

		/// <summary>
		/// Like SetAxisSuffix, each prefix goes through its public setter, and an unknown axis is
		/// ignored.
		/// </summary>
		public void SetAxisSignPrefix(AxisId axisType, string negativePrefix, string positivePrefix)
		{
			switch (axisType)
			{
			case AxisId.X:
				XNegativeAxisPrefix = negativePrefix;
				XPositiveAxisPrefix = positivePrefix;
				break;
			case AxisId.Y:
				YNegativeAxisPrefix = negativePrefix;
				YPositiveAxisPrefix = positivePrefix;
				break;
			case AxisId.Z:
				ZNegativeAxisPrefix = negativePrefix;
				ZPositiveAxisPrefix = positivePrefix;
				break;
			}
		}

		/// <summary>
		/// Unlike most setters here, this one calls Backup on every assignment, whether or not the
		/// value changes.
		/// </summary>
		public CarGridDescriptionSide HorizontalAxisDescriptionLocation
		{
			get
			{
				return (CarGridDescriptionSide)horizontalAxisDescriptionLocation;
			}
			set
			{
				Backup();
				horizontalAxisDescriptionLocation = (ExtensibleEnum<CarGridDescriptionSide>)value;
			}
		}

		public CarGridDescriptionSide VerticalAxisDescriptionLocation
		{
			get
			{
				return (CarGridDescriptionSide)verticalAxisDescriptionLocation;
			}
			set
			{
				Backup();
				verticalAxisDescriptionLocation = (ExtensibleEnum<CarGridDescriptionSide>)value;
			}
		}

		/// <summary>
		/// Calls Backup on every assignment, with no equality check.
		/// </summary>
		public double Interval
		{
			get
			{
				return interval;
			}
			set
			{
				Backup();
				interval = value;
			}
		}

		public BoxUV Extents
		{
			get
			{
				return extents;
			}
			set
			{
				Backup();
				extents = value;
			}
		}

		/// <summary>
		/// Read-only. Only the constructors and deserialization set the grid moniker.
		/// </summary>
		public IMoniker<ICarGrid> CarGridMoniker
		{
			get
			{
				return carGridMoniker;
			}
		}

		/// <summary>
		/// The view moniker may be set to null. In that case Update skips the view check.
		/// </summary>
		public IMoniker<IAnnotationView> ViewMoniker
		{
			get
			{
				return viewMoniker;
			}
			set
			{
				Backup();
				viewMoniker = value;
			}
		}

		/// <summary>
		/// Holds the release value behind CreatedInVersion as a plain int so that it serializes as
		/// a number.
		/// </summary>
		private int createdInVersion;

		private BoxUV extents;

		private IMoniker<ICarGrid> carGridMoniker;

		private IMoniker<IAnnotationView> viewMoniker;

		private double interval;

		/// <summary>
		/// Kept at one or more after deserialization. The public setter accepts any int.
		/// </summary>
		private int intervalsPerGridLine;

		private ExtensibleEnum<CarGridDescriptionSide> horizontalAxisDescriptionLocation;

		private ExtensibleEnum<CarGridDescriptionSide> verticalAxisDescriptionLocation;

		private string xNegativeSuffix;

		private string xZeroSuffix;

		private string xPositiveSuffix;

		private string yNegativeSuffix;

		private string yZeroSuffix;

		private string yPositiveSuffix;

		private string zNegativeSuffix;

		private string zZeroSuffix;

		private string zPositiveSuffix;

		private string xNegativeAxisPrefix;

		private string xPositiveAxisPrefix;

		private string yNegativeAxisPrefix;

		private string yPositiveAxisPrefix;

		private string zNegativeAxisPrefix;

		private string zPositiveAxisPrefix;

		private string xAxisName;

		private string yAxisName;

		private string zAxisName;

		/// <summary>
		/// Null means no override color. Color.Empty is never stored through the interface setter.
		/// </summary>
		private Color? color;

		private bool drawBalloon;

		/// <summary>
		/// Null is a valid state at runtime. Loading a missing value turns it into true.
		/// </summary>
		private bool? showOrigin;

		private bool allowLinearGrid;

		private LineWeight lineWeight;

		/// <summary>
		/// Three-state visibility, which is serialized as a nullable bool.
		/// </summary>
		private Ternary visible;

		private LineStyleId lineStyleId;

		private bool showBaselinesOnly;

		/// <summary>
		/// Starts from CarGridPresentation.MinimalNumberOfIntervals in the settings constructor and
		/// may later be set to null.
		/// </summary>
		private double? minimumNumberOfIntervals;

		private ITextRunProperties textProperties;
	}
}
