/*
 * Defines a drawing-view element that ties a standard component moniker to an orientation matrix.
 * Construction and each reassignment of StandardComponent adjust the component's usage count, and
 * Delete releases it. Serialization stores the matrix, relationship list and moniker under the
 * OrientationElementDef_v1 type, and SetObjectData copies them back from that type. Two caches cut
 * repeated lookups: the resolved definition's ObjectId, and the Source moniker keyed on
 * Document.UpdateState. The explicit interface members forward to the typed GetEvaluation or to
 * the stored matrix.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
  /// <summary>
  /// This component contains the information for each element of a particular drawing view.
  /// </summary>
  [Serializable]
  [PreserveWhenViewIsDeleted]
  public class OrientationElementDef: ViewElementDef, ISerializable, IOrientationElementDef {
    /// <summary>
    /// The initializer runs for every constructor, so the matrix is the identity until the copy
    /// constructor, SetObjectData or SaveEvaluatedOrientation replaces it.
    /// </summary>
    Matrix                                     trans                 = Matrix.Identity;
    IMoniker<IStandardComponent>               standardComponent;
    /// <summary>
    /// Caches the Id that standardComponent resolved to; empty means not yet resolved, and the
    /// StandardComponent setter empties it so a new moniker is resolved afresh.
    /// </summary>
    [NonSerialized]
    private ObjectId                           standardComponentObjectId;
    IList<IOrientationViewRelationship>        orientationRelationships;
    /// <summary>
    /// Together with lastOrientationSource, this caches the Source result; the cached moniker is
    /// reused only while Document.UpdateState still equals this value.
    /// </summary>
    [NonSerialized][XmlIgnore]
    ObjectId                                   lastDocUpdateState    = ObjectId.Empty;
    [NonSerialized][XmlIgnore]
    IMoniker<IEvalSpace>                       lastOrientationSource;

    #region Serialization
    protected internal OrientationElementDef(IDeserializationProxy proxy)
      : base(proxy) {
    }
    public new void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("trans", trans);
      info.AddValue("orientationRelationships", orientationRelationships);
      info.AddValue("standardComponent", standardComponent);
      DeserializationProxy.SetType(info, typeof(OrientationElementDef_v1));
    }
    internal void SetObjectData(OrientationElementDef_v1 data) {
      trans                   = data.trans;
      orientationRelationships = data.orientationRelationships;
      standardComponent       = data.standardComponent;
    }
    #endregion

    public OrientationElementDef(IDefinition parent, IMoniker<IStandardComponent> standardComponent)
      : base(parent) {
      orientationRelationships = new List<IOrientationViewRelationship>();
      this.standardComponent = standardComponent;
      // Registers a usage of the base element and of standardComponent, balanced by
      // DecrementUsages in Delete or when StandardComponent is reassigned.
      IncrementUsages();
    }

    protected OrientationElementDef(OrientationElementDef other)
      : base(other) {
      trans = other.Transformation;
      standardComponent = other.standardComponent;
      // Copies the relationship list so the clone's list is separate from the source's, while the
      // moniker is shared by reference.
      orientationRelationships = new List<IOrientationViewRelationship>(other.orientationRelationships);
    }

    public IMoniker<IStandardComponent> StandardComponent {
      get {
        return standardComponent;
      }
      set {
        // This is a reference comparison on the interface, so reassigning the same moniker skips
        // the backup and leaves usage counts unchanged.
        if (standardComponent == value)
          return;
        standardComponentObjectId = ObjectId.Empty;
        Backup();
        // The usage is taken off the old moniker before the field changes and added to the new one
        // after, so the count moves from one to the other.
        DecrementUsages();
        standardComponent = value;
        IncrementUsages();
      }
    }

    public IOrientationElement GetEvaluation(IEvalContext context) {
      return (IOrientationElement) base.GetEvaluation(context);
    }

    public override sealed IEvaluation CreateEvaluation(IEvalContext context) {
      return new OrientationElement(context, this);
    }

    public override sealed IDefinition Clone() {
      return new OrientationElementDef(this);
    }

    /// <summary>
    /// Checks to see if the OrientationElement is valid.
    /// </summary>
    /// <returns>true if the orientation is valid</returns>
    public override bool Update() {
      if (!base.Update())
        return(false);

      // A missing moniker, or one the document cannot resolve, makes the element invalid even when
      // the base check passes.
      if (standardComponent == null || !standardComponent.IsResolvable(Document))
        return(false);
      return(true);
    }

    /// <summary>
    /// Deletes the current OrientationElement.
    /// </summary>
    public void Delete() {
      DecrementUsages();
      base.Delete();
    }

    public override void IncrementUsages() {
      base.IncrementUsages();
      Definition.IncrementUsage(Document, standardComponent);
    }
    public override void DecrementUsages() {
      base.DecrementUsages();
      Definition.DecrementUsage(Document, standardComponent);
    }

    /// <summary>
    /// Gets the transformation of the orientation.
    /// </summary>
    public Matrix Transformation {
      get {
        return trans;
      }
    }

    /// <summary>
    /// Gets the relationships of the Orientation Element.
    /// </summary>
    public IList<IOrientationViewRelationship> Relationships {
      get {
        return ListHelper.AsReadOnly(orientationRelationships);
      }
      set {
        if (value == orientationRelationships)
          return;
        Backup();
        // Copies the given list, so later edits to the caller's list do not reach this element.
        orientationRelationships = new List<IOrientationViewRelationship>(value);
      }
    }

    internal void SaveEvaluatedOrientation(Matrix trans) {
      this.trans = trans;
    }

    /// <summary>
    /// Sets the moniker only when none is set yet and the new one is non-null and different; unlike
    /// the StandardComponent setter it neither adjusts usage counts nor clears the cached Id.
    /// </summary>
    internal void InitializeSource(IMoniker<IStandardComponent> standardComponent) {
      if (standardComponent == null)
        return;
      if (object.Equals(this.standardComponent, standardComponent))
        return;
      // This method assume that, if there is an IMoniker, it is already initialized
      if (this.standardComponent != null)
        return;
      Backup();
      this.standardComponent = standardComponent;
    }

    IStandardComponentDef StandardComponentDef {
      get {
        // The first access resolves the moniker with TryGetDefinition and caches the result's Id;
        // later accesses look up that Id and yield null if the object found is not an
        // IStandardComponentDef.
        if (standardComponentObjectId.IsEmpty) {
          if (standardComponent == null) {
            return null;
          }
          IStandardComponentDef result;
          if (!Definition.TryGetDefinition(this.Document, standardComponent, out result)) {
            return null;
          }
          this.standardComponentObjectId = result.Id;
          return result;
        } else {
          return Document.GetDefinition(standardComponentObjectId) as IStandardComponentDef;
        }
      }
    }

    public IMoniker<IEvalSpace> Source {
      get {
        ObjectId updateState = Document.UpdateState;
        // A null result is never cached, so an unresolvable component is looked up again on every
        // call; any change of UpdateState also forces a fresh lookup.
        if (lastOrientationSource != null && lastDocUpdateState == updateState) {
          return lastOrientationSource;
        }
        lastOrientationSource = null;
        IStandardComponentDef standardComponentDef;
        if (!Definition.TryGetDefinition(this.Document, standardComponent, out standardComponentDef)) {
          return null;
        }
        lastOrientationSource = standardComponentDef.Source;
        lastDocUpdateState = updateState;
        return lastOrientationSource;
      }
      set {
        IInstanceDef instance = StandardComponentDef;
        if (instance == null) {
          throw Error.NotSupportedException(this);
        }
        // Clearing the cache makes the next get read the new value back from the definition
        // instead of returning the old moniker.
        lastOrientationSource = null;
        instance.Source = value;
      }
    }

    public ObjectId SourceChangeUpdateState {
      get {
        IStandardComponentDef standardComponentDef = StandardComponentDef;
        if (standardComponentDef == null) {
          return ObjectId.Empty;
        }
        return standardComponentDef.SourceChangeUpdateState;
      }
    }

    IInstance             IInstanceDef.             GetEvaluation(IEvalContext context) {
      return     GetEvaluation(context);
    }
    ITransformInstance    ITransformInstanceDef.    GetEvaluation(IEvalContext context) {
      return (ITransformInstance) GetEvaluation(context);
    }
    IComponent            IComponentDef.            GetEvaluation(IEvalContext context) {
      return     GetEvaluation(context);
    }
    Matrix                IComponentDef.            Transform {
      get {
        return     trans;
      }
    }
  }
}
