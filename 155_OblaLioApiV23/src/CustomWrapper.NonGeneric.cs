using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using OblaLio.Collections;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported.Internal;
using OblaLio.UserInterface;
using FilterType = OblaLio.Api.V23.SelectionFilterType;


namespace OblaLio.Api.V23
{
    /// <summary>
    /// Base class for wrapping custom objects within the visual representation of the <see cref="Part"/>.
    /// </summary>
    public abstract class CustomWrapper : IDeletable
    {
        /// <summary>
        /// Fields marked NonSerialized are skipped when the generic base collects serializable
        /// fields, so the subject and cached state are never written into the custom object's
        /// stored data.
        /// </summary>
        [NonSerialized]
        private readonly CustomObject subject;
        [NonSerialized]
        private UpdateState state;

        /// <summary>
        /// The subject is kept alive before it is stored, so the wrapper never holds a custom
        /// object the platform has released.
        /// </summary>
        protected CustomWrapper(CustomObject subject)
        {
            
            Api.KeepAlive(subject, true);
            this.subject = subject;
            // Starting from Empty means the first GetData call reads the stored fields unless the
            // subject also reports Empty.
            state = UpdateState.Empty;
        }

        /// <summary>
        /// Gets the associated custom object.
        /// </summary>
        public CustomObject Subject
        {
            get { return subject; }
        }

        #region Configuration

        /// <summary>
        /// Gets the default name to use for this type in the tree. Some UI surfaces use this value to arrange items of multiple types in groups. Custom wrappers are free to override this property but should surface relatively minimal functionality to the UI unless they are explicitly designed to work as a group.
        /// </summary>
        public static string DefaultDisplayName
        {
            get { return string.Empty; }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string GroupName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets a list of embedded images within this wrapper to serve as the icon for each <see cref="DisplayImage"/> enumeration value.
        /// </summary>
        public static System.Drawing.Image[] ImageList
        {
            get { return EmptyArray<System.Drawing.Image>.Default; }
        }

        /// <summary>
        /// Gets or sets the display image of this custom object instance. This is the unique index into <see cref="ImageList"/> that specifies the icon used.
        /// You should change this in the <see cref="Update"/> function, which is (periodically) called from the UI thread to update the custom object.
        /// </summary>
        protected DisplayImage DisplayImage
        {
            get { return subject.DisplayImage; }
            set { subject.DisplayImage = value; }
        }

        /// <summary>
        /// Gets or sets the selection precedence of this custom object instance.
        /// You should change this in the <see cref="Update"/> function, which is (periodically) called from the UI thread to update the custom object.
        /// </summary>
        protected SelectionOrder SelectionOrder
        {
            get { return subject.SelectionOrder; }
            set { subject.SelectionOrder = value; }
        }

        /// <summary>
        /// Gets or sets the rendering.  You can customize how your custom object is rendered through this parameter.
        /// You should change this in the <see cref="Update"/> function, which is (periodically) called from the UI thread to update the custom object.
        /// </summary>
        protected Graphic Rendering
        {
            get { return subject.Rendering; }
            set { subject.Rendering = value; }
        }
        #endregion

        #region Data

        /// <summary>
        /// Writes every serializable field back to the subject; call it after changing fields
        /// outside the wrapper's own update path, or the stored copy stays stale.
        /// </summary>
        protected void Commit()
        {
            SetData();
        }

        abstract protected ICollection<FieldInfo> SerializableFields { get; }

        internal bool CallIsAlive()
        {
            return IsAlive;
        }
        /// <summary>
        ///  Gets a value indicating whether the wrapper is currently alive. If the wrapper is not alive, it will not receive callbacks through UI.
        /// </summary>
        protected virtual bool IsAlive
        {
            get { return true; }
        }
        /// <summary>
        ///  Gets a value indicating whether the custom object is shown in the design tree; true unless the wrapper says otherwise.
        /// </summary>
        public virtual bool ShowInDesignTree
        {
            get { return true; }
        }
        /// <summary>
        /// Fields are refreshed first so that Determinants sees the latest stored state.
        /// </summary>
        internal ICollection<IDocObject> GetDeterminants()
        {
            GetData();
            return Determinants;
        }
        /// <summary>
        ///  Gets a value indicating the objects that this wrapper depends upon for its geometry. If any of the returned IDocObjects are deleted or changed, the wrapper will be updated and marked as changed.
        /// </summary>
        protected virtual ICollection<IDocObject> Determinants
        {
            get { return EmptyCollection<IDocObject>.Default; }
        }

        /// <summary>
        /// Specifies the <see cref="SelectionFilterType"/> for <see cref="DocObject"/>s that are associated with this CustomWrapper
        /// </summary>
        protected virtual SelectionFilterType? SelectionFilterType
        {
            get { return null; }
        }

        /// <summary>
        /// Maps the wrapper's selection filter flags to pick box flags. Returns -1 when no filter
        /// is set or when every filter bit is set, and the combined flag value otherwise.
        /// </summary>
        internal int GetFilterPickBox()
        {
            PickBoxFilter pickBoxFilter;
            if (SelectionFilterType == null)
                return -1;
            pickBoxFilter = default(PickBoxFilter);
            // Each test masks one filter group and checks for any set bit above Smart. Several
            // groups can map to the same pick box flag, so Axes adds Dimension, and Points and
            // Vertices both add TopVertex.
            if ((SelectionFilterType & FilterType.Axes) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.Dimension;
            if ((SelectionFilterType & FilterType.Faces) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.Face;
            if ((SelectionFilterType & FilterType.Edges) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.Edge;
            if ((SelectionFilterType & FilterType.SketchCurves) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.Frame;
            if ((SelectionFilterType & FilterType.Planes) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.RefPlane;
            if ((SelectionFilterType & FilterType.Axes) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.Dimension;
            if ((SelectionFilterType & FilterType.Points) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.TopVertex;
            if ((SelectionFilterType & FilterType.Images) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.SketchImage;
            if ((SelectionFilterType & FilterType.FacetedBodies) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.MeshBody;
            if ((SelectionFilterType & FilterType.Vertices) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.TopVertex;
            if ((SelectionFilterType & FilterType.Bodies) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.TopBody;
            if ((SelectionFilterType & FilterType.Notes) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.Note;
            if ((SelectionFilterType & FilterType.Dimensions) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.Note2;
            if ((SelectionFilterType & FilterType.OtherAnnotations) > FilterType.Smart)
                pickBoxFilter |= PickBoxFilter.OtherNote;
            // A filter equal to All returns -1, the same as no filter, rather than the union of
            // the flags.
            return
                (SelectionFilterType & FilterType.All) ==
                FilterType.All
                    ? -1
                    : (int) pickBoxFilter;
        }

        /// <summary>
        /// Calls the <see cref="Update"/> method which is (periodically) called from the UI thread.
        /// </summary>
        /// <returns>The result of <see cref="Update"/>, or true if the wrapper is post-updating.</returns>
        internal bool CallUpdate()
        {
            // While a post-update is in progress, Update is skipped and true is reported, so the
            // wrapper is not rebuilt in the middle of it.
            var postUpdate = this as ICustomWrapperPostUpdate;
            if (postUpdate != null && MelmedexMethods.IsWrapperPostUpdating(postUpdate))
                return true;
            return Update();
        }
        /// <summary>
        /// Calls the <see cref="UpdateAsync"/> method which is (periodically) called from the UI thread.
        /// </summary>
        /// <param name="remoteToken">CancellationToken from the UI thread UpdateAsync call.</param>
        internal void CallUpdateAsync(RemoteCancellationToken remoteToken )
        {
            var postUpdate = this as ICustomWrapperPostUpdate;
            if (postUpdate != null && MelmedexMethods.IsWrapperPostUpdating(postUpdate))
                return;
            // A local token source connects the remote cancellation to a token the override can
            // observe. Cancelling on the remote side runs tokenSource.Cancel through the
            // registered task.
            var tokenSource = new CancellationTokenSource();

            remoteToken.Register(new TaskShim( new Task(tokenSource.Cancel)));
            UpdateAsync(tokenSource.Token);
            
        }

        /// <summary>
        /// Called by the UI thread.  All changes to the wrapper should be done here.
        /// </summary>
        /// <returns>True by default.</returns>
        protected virtual bool Update()
        {
            return true;
        }

        /// <summary>
        /// Called by the UI thread.  All changes to the wrapper should be done here.
        /// </summary>
        protected virtual void UpdateAsync(CancellationToken token)
        { }

        #endregion

        #region Transformation

        /// <summary>
        /// Tries to obtain a <see cref="Frame"/> in absolute coordinates that can be used to visualize this custom wrapper as a translation and/or rotation.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="transformations"></param>
        /// <returns><b>true</b> if the wrapper determines that its placement in space can be so determined; otherwise, <b>false</b>. </returns>
        public virtual bool TryGetTransformFrame(out Frame frame, out Transformations transformations)
        {
            return TryGetHelper.Failed(out frame, out transformations);
        }

        /// <summary>
        /// Tries to obtain a <see cref="Geometry.Point"/> in absolute coordinates that can be used to locate this custom wrapper.
        /// </summary>
        /// <param name="origin"></param>
        /// <returns><b>true</b> if the wrapper determines that its placement in space can be so determined; otherwise, <b>false</b></returns>
        public virtual bool TryGetPositionOrigin(out Geometry.Point origin)
        {
            return TryGetHelper.Failed(out origin);
        }
        /// <summary>
        /// Supports translation and rotation of this custom wrapper. You are not required to save your transformed geometry so that
        /// <see cref="Update"/> will correctly generate the transformed geometry, since this method will also be invoked as part of
        /// update. No special actions are necessary to implement this method; it is simply notifying you that a transformation has
        /// occurred.
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="final"></param>
        public virtual void Transform(Matrix trans, bool final)
        {
        }

        /// <summary>
        /// Attempts to obtain a <see cref="ITrimmedCurve"/> that the transform tools can use to move and orient this wrapper along a
        /// curve or line.
        /// </summary>
        /// <param name="trimmedCurve"></param>
        /// <returns><b>true</b> if the wrapper indicates that its placement in space can be so determined; otherwise, <b>false</b>.</returns>
        public virtual bool TryGetTransformPath(out ITrimmedCurve trimmedCurve)
        {
            return TryGetHelper.Failed(out trimmedCurve);
        }
        #endregion

        /// <summary>
        /// Reloads fields only when the subject's UpdateState differs from the last one seen, so
        /// repeated calls are cheap. The state is recorded after the read.
        /// </summary>
        internal void GetData()
        {
            UpdateState localState = subject.UpdateState;
            if (localState == state)
                return;
            CustomObjectHelper.GetFields(subject, String.Empty, this, SerializableFields);
            state = localState;
        }

        /// <summary>
        /// The state is recorded after writing, so the next GetData call does not read back the
        /// values just written.
        /// </summary>
        internal void SetData()
        {
            CustomObjectHelper.SetFields(subject, String.Empty, this, SerializableFields);
            state = subject.UpdateState;
        }

        #region Validation

        abstract protected ICollection<PropertyInfo> ValidationProperties { get; }
        abstract protected IDictionary<String, MethodInfo> ValidateMethods { get; }

        /// <summary>
        /// Returns a shared empty dictionary when there are no validation properties. Otherwise it
        /// builds a new map from property name to current value on each access.
        /// </summary>
        internal IDictionary<String, Object> ValidationData
        {
            get
            {
                ICollection<PropertyInfo> validationProperties = ValidationProperties;
                if (!validationProperties.Any())
                    return EmptyDictionary<String, Object>.Default;
                var validationData = new Dictionary<String, Object>();
                foreach (PropertyInfo propertyInfo in validationProperties)
                {
                    Object value = propertyInfo.GetValue(this, null);
                    validationData.Add(propertyInfo.Name, value);
                }
                return validationData;
            }
        }

        /// <summary>
        /// Returns false when the property has no validate method or the method does not take
        /// exactly one parameter. Otherwise it returns the method's own result.
        /// </summary>
        internal bool Validate(String name, Object value)
        {
            MethodInfo methodInfo;
            if (!ValidateMethods.TryGetValue(name, out methodInfo))
                return false;
            ParameterInfo[] parameters = methodInfo.GetParameters();
            if (parameters.Length != 1)
                return false;
            ParameterInfo parameter = parameters[0];
            // An incoming array may have a looser element type than the method expects, for
            // example object[]. Each item is checked, then copied into an array of the exact
            // element type so the reflective call does not fail. One item of the wrong type
            // rejects the whole value.
            if (parameter.ParameterType.IsArray)
            {
                Type elementType = parameter.ParameterType.GetElementType();
                var array = value as Array;
                if (array == null)
                    return false;
                foreach (Object item in array)
                {
                    if (item == null || !TypeHelper.IsType(item.GetType(), elementType))
                        return false;
                }
                Array newArray = Array.CreateInstance(elementType, array.Length);
                for (int i = 0; i < array.Length; i++)
                    newArray.SetValue(array.GetValue(i), i);
                value = newArray;
            }
            return (bool) methodInfo.Invoke(this, new[] {value});
        }
        #endregion

        #region IDeletable Members

        public void Delete()
        {
            subject.Delete();
        }

        public bool IsDeleted
        {
            get { return subject.IsDeleted; }
        }

        #endregion
    }
}
