/*
 * Lets add-in code keep its own objects in a document. CustomObjectStatic creates the underlying
 * CustomObject subjects under write access. CustomWrapper holds one subject and copies its own
 * fields to and from it through CustomObjectHelper, using the subject's UpdateState to skip
 * reloading when nothing has changed. CustomWrapper<TWrapper> uses reflection once per wrapper
 * type to find the stored fields and the properties that have Validate methods, and keeps a weak
 * map so that GetWrapper and GetChildren return the cached wrapper for a subject instead of
 * building a new one. The remaining types are display-name objects for drawing views, a
 * window-state holder, a version pair and enum conversions in which unmatched values fall back to
 * a fixed default.
 */
namespace OblaLio.Api.V13 {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Design;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.Versioning;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using System.Windows.Forms.Integration;
	using OblaLio.Api.V13.Display;
	using OblaLio.Api.V13.Extensibility;
	using OblaLio.Api.V13.Geometry;
	using OblaLio.Collections;
	using OblaLio.Commands;
	using OblaLio.Display;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	
	/// <summary>
	/// Entry point for creating custom objects and for reaching a CustomObject's stored fields by
	/// value name.
	/// </summary>
	internal class CustomObjectStatic :
	RemoteStatic {
		
		/// <summary>
		/// Created on first read of Instance through SingleCall.Create and reused after that.
		/// </summary>
		private static CustomObjectStatic instance;
		
		public static CustomObjectStatic Instance {
			get {
				return instance ?? (instance = SingleCall.Create<CustomObjectStatic>());
			}
		}
		
		/// <summary>
		/// The parent must be non-null. The type is trimmed before the emptiness check, so a type
		/// of only spaces is rejected. The parent is cast to the public DocObject and unwrapped to
		/// its internal object, and the creation runs inside RemoteObject.Result with write access
		/// on any thread. The new internal object is then wrapped as a CustomObject.
		/// </summary>
		public CustomObject Create(ICustomObjectParentMaster parent, string type) {
			Argument.ObjectIsNotNull("parent", parent);
			type = type.Trim();
			Argument.StringIsNotEmpty("type", type);
			return RemoteObject.Result(global::OblaLio.Api.V13.RemoteObject.Access.Write, global::OblaLio.Api.V13.RemoteObject.UseThread.Any, () => CustomObject.Wrap(OblaLio.CustomObject.Create(global::OblaLio.Api.V13.DocObject.Unwrap("parent", ((global::OblaLio.Api.V13.DocObject)(parent))), type, true)));
		}
		
		/// <summary>
		/// This method and the two below only pass the call on to the given CustomObject, so custom
		/// must not be null.
		/// </summary>
		public IDictionary<string, object> GetFields(CustomObject custom, string valueName) {
			return custom.GetFields(valueName);
		}
		
		public void SetFields(CustomObject custom, string valueName, IDictionary<string, object> fields) {
			custom.SetFields(valueName, fields);
		}
		
		public bool ValueIsChanged(CustomObject custom, string valueName) {
			return custom.ValueIsChanged(valueName);
		}
	}
	
	/// <summary>
	/// Base for wrappers that keep their state in a CustomObject subject. Delete and IsDeleted act
	/// on the subject, so deleting a wrapper deletes the document object.
	/// </summary>
	public abstract class CustomWrapper :
	IDeletable {
		
		[NonSerialized()]
		private readonly CustomObject subject;
		
		/// <summary>
		/// The subject's UpdateState as it was at the last GetData or SetData. It starts as Empty,
		/// so the first GetData reloads unless the subject also reports Empty.
		/// </summary>
		[NonSerialized()]
		private UpdateState state;
		
		/// <summary>
		/// The subject is passed to Api.KeepAlive before it is stored.
		/// </summary>
		protected CustomWrapper(CustomObject subject) {
			Api.KeepAlive(subject, true);
			this.subject = subject;
			this.state = UpdateState.Empty;
		}
		
		/// <summary>
		/// The fields that GetData and SetData copy under the empty value name.
		/// </summary>
		protected abstract ICollection<FieldInfo> SerializableFields {
			get;
		}
		
		public CustomObject Subject {
			get {
				return subject;
			}
		}
		
		/// <summary>
		/// The properties whose current values ValidationData reports, and the Validate methods
		/// behind them, keyed by property name.
		/// </summary>
		protected abstract ICollection<PropertyInfo> ValidationProperties {
			get;
		}
		
		protected abstract IDictionary<string, MethodInfo> ValidateMethods {
			get;
		}
		
		/// <summary>
		/// Static defaults: an empty display name and an empty image array.
		/// </summary>
		public static string DefaultDisplayName {
			get {
				return (string.Empty);
			}
		}
		
		public static Image[] ImageList {
			get {
				return EmptyArray<Image>.Default;
			}
		}
		
		protected DisplayImage DisplayImage {
			get {
				return this.subject.DisplayImage;
			}
			set {
				this.subject.DisplayImage = value;
			}
		}
		
		protected global::OblaLio.Api.V13.Display.Graphic Rendering {
			get {
				return this.subject.Rendering;
			}
			set {
				this.subject.Rendering = value;
			}
		}
		
		/// <summary>
		/// Writes the wrapper's current field values to the subject. Call it after changing fields
		/// so that the subject holds them.
		/// </summary>
		protected void Commit() {
			SetData();
		}
		
		internal bool CallIsAlive() {
			return IsAlive;
		}
		
		protected virtual bool IsAlive {
			get {
				return true;
			}
		}
		
		/// <summary>
		/// Reloads the fields first, so an override of Determinants reads data that matches the
		/// subject.
		/// </summary>
		internal ICollection<IDocObject> GetDeterminants() {
			GetData();
			return Determinants;
		}
		
		protected virtual ICollection<IDocObject> Determinants {
			get {
				return EmptyCollection<IDocObject>.Default;
			}
		}
		
		/// <summary>
		/// These Call methods give internal callers access to the protected overridables. The
		/// defaults report alive, succeed on Update and do nothing in UpdateAsync.
		/// </summary>
		internal bool CallUpdate() {
			return Update();
		}
		
		protected virtual bool Update() {
			return true;
		}
		
		/// <summary>
		/// Links the remote token to a local CancellationTokenSource. The Task registered with the
		/// remote token has localSource.Cancel as its body, so running that task cancels the token
		/// passed to UpdateAsync. UpdateAsync is called on the current thread.
		/// </summary>
		internal void CallUpdateAsync(RemoteCancellationToken remoteToken) {
			CancellationTokenSource localSource = new CancellationTokenSource();
			remoteToken.Register(new TaskShim(new Task(localSource.Cancel)));
			UpdateAsync(localSource.Token);
		}
		
		protected virtual void UpdateAsync(CancellationToken token) {
		}
		
		/// <summary>
		/// By default no frame, origin or transform is offered. The two Try methods report failure
		/// through TryGetHelper.Failed, and Transform ignores the matrix.
		/// </summary>
		public virtual bool TryGetTransformFrame(out global::OblaLio.Api.V13.Geometry.Frame frame, out global::OblaLio.Api.V13.Geometry.Transformations transformations) {
			return TryGetHelper.Failed(out frame, out transformations);
		}
		
		public virtual bool TryGetPositionOrigin(out global::OblaLio.Api.V13.Geometry.Point origin) {
			return TryGetHelper.Failed(out origin);
		}
		
		public virtual void Transform(global::OblaLio.Api.V13.Geometry.Matrix trans, bool final) {
		}
		
		/// <summary>
		/// If the subject's UpdateState equals the cached one, the fields already hold the
		/// subject's data and the reflection copy is skipped. Otherwise the fields are read from
		/// the subject and the new state is cached.
		/// </summary>
		internal void GetData() {
			UpdateState newState = this.subject.UpdateState;
			if ((newState == this.state)) {
				return;
			}
			CustomObjectHelper.GetFields(this.subject, string.Empty, this, this.SerializableFields);
			this.state = newState;
		}
		
		/// <summary>
		/// Writes without comparing states, then caches the subject's state as it is after the
		/// write. A following GetData therefore skips reloading until the subject's state changes
		/// again.
		/// </summary>
		internal void SetData() {
			CustomObjectHelper.SetFields(this.subject, string.Empty, this, this.SerializableFields);
			this.state = this.subject.UpdateState;
		}
		
		/// <summary>
		/// Returns the shared empty dictionary when no property is validated. Otherwise it maps
		/// each property name to the value read now through its getter.
		/// </summary>
		internal IDictionary<string, object> ValidationData {
			get {
				var validateProperties = ValidationProperties;
				if ((validateProperties.Any() == false)) {
					return EmptyDictionary<string, object>.Default;
				}
				IDictionary<string, object> result = new Dictionary<string, object>();
				foreach (var property in validateProperties) {
					object value = property.GetValue(this, null);
					result.Add(property.Name, value);
				}
				return result;
			}
		}
		
		/// <summary>
		/// Returns false when no Validate method is registered under the name or it does not take
		/// exactly one parameter. For an array parameter the value must be an Array whose items are
		/// all non-null and of the element type. The items are copied into a new array of that
		/// exact type so the reflected call gets the declared type. For example, an object[]
		/// holding two Point values becomes a Point[] of length 2, and an empty array becomes an
		/// empty typed array. Other values are passed unchanged.
		/// </summary>
		internal bool Validate(string name, object value) {
			MethodInfo validateMethod;
			if ((this.ValidateMethods.TryGetValue(name, out validateMethod) == false)) {
				return false;
			}
			ParameterInfo[] parameters = validateMethod.GetParameters();
			if ((parameters.Length != 1)) {
				return false;
			}
			ParameterInfo param_0 = parameters[0];
			if (param_0.ParameterType.IsArray) {
				Type elementType = param_0.ParameterType.GetElementType();
				Array source = value as Array;
				if ((source == null)) {
					return false;
				}
				foreach (var item in source) {
					if (((item == null) || (TypeHelper.IsType(item.GetType(), elementType) == false))) {
						return false;
					}
				}
				Array target = Array.CreateInstance(elementType, source.Length);
				for (int i = 0; (i < source.Length); i = (i + 1)) {
					target.SetValue(source.GetValue(i), i);
				}
				value = target;
			}
			return ((bool)(validateMethod.Invoke(this, ArrayHelper.Array(value))));
		}
		
		public void Delete() {
			this.subject.Delete();
		}
		
		public bool IsDeleted {
			get {
				return this.subject.IsDeleted;
			}
		}
	}
	
	/// <summary>
	/// Per-type layer: each TWrapper gets its own static Type name, wrapper cache and reflected
	/// member lists.
	/// </summary>
	public abstract class CustomWrapper<TWrapper> :
	CustomWrapper,
	ICustomWrapperInternal where TWrapper : CustomWrapper<TWrapper> {
		
		/// <summary>
		/// Full name of TWrapper. It is used as the subject's type string, both when creating
		/// subjects and when matching them in GetWrapper and GetChildren.
		/// </summary>
		public static readonly string Type;
		
		/// <summary>
		/// Maps each subject to its wrapper, so repeated lookups return the same instance.
		/// </summary>
		private static readonly WeakDictionary<CustomObject, TWrapper> subjectToWrapper;
		
		private static readonly FieldInfo[] serializableFields;
		
		private static readonly PropertyInfo[] validationProperties;
		
		private static readonly IDictionary<string, MethodInfo> validateMethods;
		
		/// <summary>
		/// Walks from TWrapper up through its base types, stopping before
		/// CustomWrapper&lt;TWrapper&gt;, so fields of that class and of CustomWrapper are never
		/// collected. A declared instance field is stored unless it has NonSerializedAttribute or
		/// its type is built from DerivedValue&lt;,&gt;.
		/// </summary>
		static CustomWrapper() {
			subjectToWrapper = new WeakDictionary<CustomObject, TWrapper>(
					CompactionPolicy.Lazy,
					50);
			Type = typeof(TWrapper).FullName;
			LazyList<FieldInfo> fieldList = new LazyList<FieldInfo>();
			LazyList<PropertyInfo> validationProperties = new LazyList<PropertyInfo>();
			validateMethods = new Dictionary<string, MethodInfo>();
			Type fieldLimit = typeof(TWrapper);
			Type nonSerializableAttribute = typeof(NonSerializedAttribute);
			Type derivedValue = typeof(DerivedValue<,>);
			for (
			; (fieldLimit != typeof(CustomWrapper<TWrapper>));
			fieldLimit = fieldLimit.BaseType) {
				foreach (FieldInfo field in fieldLimit.GetFields(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)) {
					if ((Attribute.IsDefined(field, nonSerializableAttribute) == true)) {
						continue;
					}
					Type fieldType = field.FieldType;
					if ((fieldType.IsGenericType && (fieldType.GetGenericTypeDefinition() == derivedValue))) {
						continue;
					}
					fieldList.Add(field);
				}
				// A property is validated only if its type is not a DerivedValue<,> and the same
				// type has a method named "Validate" plus the property name that returns bool and
				// takes one parameter TypeHelper.IsType accepts against the property type. For
				// example, a Radius property with bool ValidateRadius(double) qualifies when
				// TypeHelper.IsType accepts double for the property's type. A name registered
				// twice would make validateMethods.Add throw inside the type initializer.
				foreach (PropertyInfo property in fieldLimit.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)) {
					Type propertyType = property.PropertyType;
					if ((propertyType.IsGenericType && (propertyType.GetGenericTypeDefinition() == derivedValue))) {
						continue;
					}
					string validateName = "Validate" + property.Name;
					MethodInfo validateMethod = fieldLimit.GetMethod(validateName);
					if ((validateMethod == null)) {
						continue;
					}
					Type methodType = validateMethod.ReturnType;
					if ((TypeHelper.IsType<Boolean>(methodType) == false)) {
						continue;
					}
					ParameterInfo[] parameters = validateMethod.GetParameters();
					if ((parameters.Length != 1)) {
						continue;
					}
					ParameterInfo parameter = parameters[0];
					if ((TypeHelper.IsType(parameter.ParameterType, propertyType) == false)) {
						continue;
					}
					validationProperties.Add(property);
					validateMethods.Add(property.Name, validateMethod);
				}
			}
			serializableFields = fieldList.ToArray();
			CustomWrapper<TWrapper>.validationProperties = validationProperties.ToArray();
		}
		
		protected override ICollection<FieldInfo> SerializableFields {
			get {
				return serializableFields;
			}
		}
		
		/// <summary>
		/// The validation lists are sealed, so subclasses always see the lists built by the static
		/// constructor. SerializableFields stays overridable.
		/// </summary>
		protected sealed override ICollection<PropertyInfo> ValidationProperties {
			get {
				return validationProperties;
			}
		}
		
		protected sealed override IDictionary<string, MethodInfo> ValidateMethods {
			get {
				return validateMethods;
			}
		}
		
		protected CustomWrapper(CustomObject subject) : 
				base(subject) {
		}
		
		/// <summary>
		/// Creates a new subject under the parent, with this wrapper type's name as its type.
		/// </summary>
		protected CustomWrapper(ICustomObjectParentMaster parent) : 
				this(CustomObjectStatic.Instance.Create(parent, Type)) {
		}
		
		/// <summary>
		/// Registers this instance as the wrapper for its subject, so later lookups return it, and
		/// then writes its initial fields.
		/// </summary>
		protected void Initialize() {
			subjectToWrapper.Add(this.Subject, ((TWrapper)(this)));
			SetData();
		}
		
		/// <summary>
		/// Returns null for a null subject or for a subject of another wrapper type. Otherwise it
		/// returns the cached or newly built wrapper, refreshed from the subject.
		/// </summary>
		public static TWrapper GetWrapper(CustomObject subject) {
			if ((subject == null)) {
				return null;
			}
			if ((subject.Type != Type)) {
				return null;
			}
			return DemandWrapper(subject);
		}
		
		/// <summary>
		/// The lock makes the lookup-or-create and the GetData refresh one step, so concurrent
		/// callers share one wrapper for a subject.
		/// </summary>
		private static TWrapper DemandWrapper(CustomObject subject) {
			lock (subjectToWrapper) {
				TWrapper wrapper = subjectToWrapper.DemandValue(subject, CreateWrapper);
				wrapper.GetData();
				return wrapper;
			}
		}
		
		/// <summary>
		/// Builds a wrapper through its constructor that takes a CustomObject, public or not. If
		/// that constructor throws OperationCanceledException, the inner exception is rethrown so
		/// callers see the cancellation directly. Other failures stay wrapped in
		/// TargetInvocationException.
		/// </summary>
		private static TWrapper CreateWrapper(CustomObject subject) {
			ConstructorInfo constructor = typeof(TWrapper).GetConstructor((BindingFlags.Public | (BindingFlags.NonPublic | BindingFlags.Instance)), null, new Type[] {
						typeof(CustomObject)}, null);
			try {
				return ((TWrapper)(constructor.Invoke(new CustomObject[] {
										subject})));
			}
			catch (TargetInvocationException e) {
				if ((e.InnerException is OperationCanceledException)) {
					throw e.InnerException;
				}
				else {
					throw;
				}
			}
		}
		
		/// <summary>
		/// Refreshes a wrapper only if one is already cached. It never creates one.
		/// </summary>
		internal static void UpdateWrapperData(CustomObject subject) {
			TWrapper wrapper;
			if (subjectToWrapper.TryGetValue(subject, out wrapper)) {
				wrapper.GetData();
			}
		}
		
		/// <summary>
		/// Keeps only the parent's custom objects whose type equals this wrapper type's name.
		/// ToArray builds and refreshes every wrapper now and returns a snapshot.
		/// </summary>
		public static ICollection<TWrapper> GetChildren(ICustomObjectParentMaster parent) {
			Argument.ObjectIsNotNull("parent", parent);
			return parent.CustomObjects.Where(
						custom => (custom.Type == Type)).Select(
						DemandWrapper).ToArray();
		}
		
		/// <summary>
		/// Wrappers are equal when they share the same subject instance. Two nulls are equal, and a
		/// null never equals a non-null. GetHashCode uses the subject's hash to match this.
		/// </summary>
		public static bool operator ==(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b) {
			if (ReferenceEquals(a, b)) {
				return true;
			}
			if ((ReferenceEquals(a, null) 
						|| ReferenceEquals(b, null))) {
				return false;
			}
			return ReferenceEquals(a.Subject, b.Subject);
		}
		
		public static bool operator !=(CustomWrapper<TWrapper> a, CustomWrapper<TWrapper> b) {
			return !(a == b);
		}
		
		public override bool Equals(object other) {
			return (this == (other as CustomWrapper<TWrapper>));
		}
		
		public override int GetHashCode() {
			return this.Subject.GetHashCode();
		}
		
		/// <summary>
		/// By default no copy is made and null is returned. The explicit interface member returns
		/// the same result.
		/// </summary>
		public virtual TWrapper Copy() {
			return null;
		}
		
		CustomWrapper ICustomWrapperInternal.Copy() {
			return this.Copy();
		}
	}
	
	/// <summary>
	/// A label for a DrawingView. Subclasses compute Text from the view or from their own stored
	/// name.
	/// </summary>
	[Serializable()]
	public abstract class DrawingViewDisplayName {
		
		private readonly DrawingView view;
		
		internal DrawingViewDisplayName(DrawingView view) {
			this.view = view;
		}
		
		internal DrawingView View {
			get {
				return this.view;
			}
		}
		
		public abstract string Text {
			get;
		}
	}
	
	[Serializable()]
	public class LongDisplayName :
	DrawingViewDisplayName {
		
		internal LongDisplayName(DrawingView view) : 
				base(view) {
		}
		
		public static LongDisplayName Create(DrawingView view) {
			Argument.ObjectIsNotNull("view", view);
			return new LongDisplayName(view);
		}
		
		/// <summary>
		/// Reads the view's LongName on every call, so the text follows later changes to the view.
		/// ShortDisplayName does the same with ShortName.
		/// </summary>
		public override string Text {
			get {
				return this.View.LongName;
			}
		}
	}
	
	[Serializable()]
	public class ShortDisplayName :
	DrawingViewDisplayName {
		
		internal ShortDisplayName(DrawingView view) : 
				base(view) {
		}
		
		public static ShortDisplayName Create(DrawingView view) {
			Argument.ObjectIsNotNull("view", view);
			return new ShortDisplayName(view);
		}
		
		public override string Text {
			get {
				return this.View.ShortName;
			}
		}
	}
	
	[Serializable()]
	public class CustomDisplayName :
	DrawingViewDisplayName {
		
		private string name;
		
		/// <summary>
		/// The internal constructor does not check the name. Create and the Name setter apply
		/// StringIsNotEmpty and StringIsNotTrimmable.
		/// </summary>
		internal CustomDisplayName(DrawingView view, string name) : 
				base(view) {
			this.name = name;
		}
		
		public static CustomDisplayName Create(DrawingView view, string name) {
			Argument.ObjectIsNotNull("view", view);
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			return new CustomDisplayName(view, name);
		}
		
		public string Name {
			get {
				return this.name;
			}
			set {
				Argument.StringIsNotEmpty("value", value);
				Argument.StringIsNotTrimmable("value", value);
				this.name = value;
			}
		}
		
		public override string Text {
			get {
				return this.name;
			}
		}
	}
	
	[Serializable()]
	public class ApplicationWindowState {
		
		/// <summary>
		/// The location part of this window.
		/// </summary>
		private System.Drawing.Point location;
		/// <summary>
		/// The size part of this window.
		/// </summary>
		private System.Drawing.Size size;
		/// <summary>
		/// Whether our window is maximized.
		/// </summary>
		private bool maximized;
		
		/// <summary>
		/// Constructs an application window state.
		/// </summary>
		public ApplicationWindowState(System.Drawing.Point location, System.Drawing.Size size, bool maximized) {
			// Values are stored as given, without any range or consistency checks.
			this.location = location;
			this.size = size;
			this.maximized = maximized;
		}
		
		/// <summary>
		/// Locates the window at this coordinate.
		/// </summary>
		public System.Drawing.Point Location {
			get {
				return this.location;
			}
			set {
				this.location = value;
			}
		}
		
		/// <summary>
		/// Sizes the window to this.
		/// </summary>
		public System.Drawing.Size Size {
			get {
				return this.size;
			}
			set {
				this.size = value;
			}
		}
		
		/// <summary>
		/// Whether this window is maximized.
		/// </summary>
		public bool IsMaximized {
			get {
				return this.maximized;
			}
			set {
				this.maximized = value;
			}
		}
	}
	
	/// <summary>
	/// Converts between the display and annotation anchor enums and LocationPoint by matching the
	/// side or corner. Any value not listed, Center among them, becomes Center. So converting one
	/// of the eight listed anchors out and back returns the same anchor; for example,
	/// AnchorPosition.Left goes to LeftSide and back to Left.
	/// </summary>
	internal static class LocationPointHelper {
		
		public static LocationPoint ToExternal(this global::OblaLio.Display.TextAnchor anchor) {
			switch (anchor) {
			case global::OblaLio.Display.TextAnchor.LeftSide:
				return LocationPoint.LeftSide;
			case global::OblaLio.Display.TextAnchor.TopSide:
				return LocationPoint.TopSide;
			case global::OblaLio.Display.TextAnchor.RightSide:
				return LocationPoint.RightSide;
			case global::OblaLio.Display.TextAnchor.BottomSide:
				return LocationPoint.BottomSide;
			case global::OblaLio.Display.TextAnchor.TopLeftCorner:
				return LocationPoint.TopLeftCorner;
			case global::OblaLio.Display.TextAnchor.TopRightCorner:
				return LocationPoint.TopRightCorner;
			case global::OblaLio.Display.TextAnchor.BottomLeftCorner:
				return LocationPoint.BottomLeftCorner;
			case global::OblaLio.Display.TextAnchor.BottomRightCorner:
				return LocationPoint.BottomRightCorner;
			}
			return LocationPoint.Center;
		}
		
		public static LocationPoint ToExternal(this global::OblaLio.Annotations.AnchorPosition anchor) {
			switch (anchor) {
			case global::OblaLio.Annotations.AnchorPosition.Left:
				return LocationPoint.LeftSide;
			case global::OblaLio.Annotations.AnchorPosition.Top:
				return LocationPoint.TopSide;
			case global::OblaLio.Annotations.AnchorPosition.Right:
				return LocationPoint.RightSide;
			case global::OblaLio.Annotations.AnchorPosition.Bottom:
				return LocationPoint.BottomSide;
			case global::OblaLio.Annotations.AnchorPosition.TopLeft:
				return LocationPoint.TopLeftCorner;
			case global::OblaLio.Annotations.AnchorPosition.TopRight:
				return LocationPoint.TopRightCorner;
			case global::OblaLio.Annotations.AnchorPosition.BottomLeft:
				return LocationPoint.BottomLeftCorner;
			case global::OblaLio.Annotations.AnchorPosition.BottomRight:
				return LocationPoint.BottomRightCorner;
			}
			return LocationPoint.Center;
		}
		
		public static global::OblaLio.Display.TextAnchor ToDisplayAnchor(this LocationPoint point) {
			switch (point) {
			case LocationPoint.LeftSide:
				return global::OblaLio.Display.TextAnchor.LeftSide;
			case LocationPoint.TopSide:
				return global::OblaLio.Display.TextAnchor.TopSide;
			case LocationPoint.RightSide:
				return global::OblaLio.Display.TextAnchor.RightSide;
			case LocationPoint.BottomSide:
				return global::OblaLio.Display.TextAnchor.BottomSide;
			case LocationPoint.TopLeftCorner:
				return global::OblaLio.Display.TextAnchor.TopLeftCorner;
			case LocationPoint.TopRightCorner:
				return global::OblaLio.Display.TextAnchor.TopRightCorner;
			case LocationPoint.BottomLeftCorner:
				return global::OblaLio.Display.TextAnchor.BottomLeftCorner;
			case LocationPoint.BottomRightCorner:
				return global::OblaLio.Display.TextAnchor.BottomRightCorner;
			}
			return global::OblaLio.Display.TextAnchor.Center;
		}
		
		public static global::OblaLio.Annotations.AnchorPosition ToNoteAnchor(this LocationPoint point) {
			switch (point) {
			case LocationPoint.LeftSide:
				return global::OblaLio.Annotations.AnchorPosition.Left;
			case LocationPoint.TopSide:
				return global::OblaLio.Annotations.AnchorPosition.Top;
			case LocationPoint.RightSide:
				return global::OblaLio.Annotations.AnchorPosition.Right;
			case LocationPoint.BottomSide:
				return global::OblaLio.Annotations.AnchorPosition.Bottom;
			case LocationPoint.TopLeftCorner:
				return global::OblaLio.Annotations.AnchorPosition.TopLeft;
			case LocationPoint.TopRightCorner:
				return global::OblaLio.Annotations.AnchorPosition.TopRight;
			case LocationPoint.BottomLeftCorner:
				return global::OblaLio.Annotations.AnchorPosition.BottomLeft;
			case LocationPoint.BottomRightCorner:
				return global::OblaLio.Annotations.AnchorPosition.BottomRight;
			}
			return global::OblaLio.Annotations.AnchorPosition.Center;
		}
	}
	
	/// <summary>
	/// An immutable release and service-pack pair. The default value has both numbers at 0.
	/// </summary>
	[Serializable()]
	public struct ApplicationVersion {
		
		private readonly int releaseNumber;
		private readonly int servicePack;
		
		public ApplicationVersion(int releaseNumber, int servicePack) {
			this.releaseNumber = releaseNumber;
			this.servicePack = servicePack;
		}
		
		public int ReleaseNumber {
			get {
				return this.releaseNumber;
			}
		}
		
		public int ServicePack {
			get {
				return this.servicePack;
			}
		}
	}
	
	/// <summary>
	/// Converts between LengthType and AcisUnits. Any length type without a case maps to Meters.
	/// </summary>
	internal static class AcisUnitsHelper {
		
		public static AcisUnits ToExternal(this global::OblaLio.Numeric.LengthType units) {
			switch (units) {
			case global::OblaLio.Numeric.LengthType.Inch:
				return AcisUnits.Inches;
			case global::OblaLio.Numeric.LengthType.Foot:
				return AcisUnits.Feet;
			case global::OblaLio.Numeric.LengthType.Millimeter:
				return AcisUnits.Millimeters;
			case global::OblaLio.Numeric.LengthType.Centimeter:
				return AcisUnits.Centimeters;
			case global::OblaLio.Numeric.LengthType.Meter:
				return AcisUnits.Meters;
			}
			return AcisUnits.Meters;
		}
		
		/// <summary>
		/// AcisUnits.Meters has no case of its own and reaches Meter through the fallback, which
		/// any other unlisted value also takes.
		/// </summary>
		public static global::OblaLio.Numeric.LengthType ToInternal(this AcisUnits units) {
			switch (units) {
			case AcisUnits.Inches:
				return global::OblaLio.Numeric.LengthType.Inch;
			case AcisUnits.Feet:
				return global::OblaLio.Numeric.LengthType.Foot;
			case AcisUnits.Millimeters:
				return global::OblaLio.Numeric.LengthType.Millimeter;
			case AcisUnits.Centimeters:
				return global::OblaLio.Numeric.LengthType.Centimeter;
			}
			return global::OblaLio.Numeric.LengthType.Meter;
		}
	}
	
	/// <summary>
	/// Converts between the two version enums case by case. Any value without a case becomes V22 in
	/// either direction.
	/// </summary>
	internal static class AcisVersionHelper {
		
		public static AcisVersion ToExternal(this AcisVersionEnum version) {
			switch (version) {
			case AcisVersionEnum.V15:
				return AcisVersion.V15;
			case AcisVersionEnum.V16:
				return AcisVersion.V16;
			case AcisVersionEnum.V17:
				return AcisVersion.V17;
			case AcisVersionEnum.V18:
				return AcisVersion.V18;
			case AcisVersionEnum.V19:
				return AcisVersion.V19;
			case AcisVersionEnum.V20:
				return AcisVersion.V20;
			case AcisVersionEnum.V21:
				return AcisVersion.V21;
			case AcisVersionEnum.V22:
				return AcisVersion.V22;
			case AcisVersionEnum.V6:
				return AcisVersion.V6;
			case AcisVersionEnum.V7:
				return AcisVersion.V7;
			}
			return AcisVersion.V22;
		}
		
		public static AcisVersionEnum ToInternal(this AcisVersion version) {
			switch (version) {
			case AcisVersion.V15:
				return AcisVersionEnum.V15;
			case AcisVersion.V16:
				return AcisVersionEnum.V16;
			case AcisVersion.V17:
				return AcisVersionEnum.V17;
			case AcisVersion.V18:
				return AcisVersionEnum.V18;
			case AcisVersion.V19:
				return AcisVersionEnum.V19;
			case AcisVersion.V20:
				return AcisVersionEnum.V20;
			case AcisVersion.V21:
				return AcisVersionEnum.V21;
			case AcisVersion.V22:
				return AcisVersionEnum.V22;
			case AcisVersion.V6:
				return AcisVersionEnum.V6;
			case AcisVersion.V7:
				return AcisVersionEnum.V7;
			}
			return AcisVersionEnum.V22;
		}
	}
}
