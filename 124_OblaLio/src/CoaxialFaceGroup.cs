/*
 * Builds and maintains groups of part faces that share one axis. Create reads the axis of each
 * face, from its composite relationship if it has one and otherwise from its surface, then stores
 * the face monikers in a new definition and evaluates it in the part's context. The Axis property
 * reads the group's axis from its first face in the same way. UpdateCoaxials runs after faces
 * change: it deletes groups that have lost faces, and it takes a reference axis from the changed
 * faces in each group. Each remaining face whose axis does not coincide with that reference is
 * moved onto it, either by transforming its relationship or by queuing a transformed surface that
 * is written into its body afterward.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio {
  /// <summary>
  /// Represents a set of faces of an <see cref="IPart"/> that share a coaxial geometry.
  /// </summary>
  public class CoaxialFaceGroup : FaceGroup, ICoaxialFaceGroup {
    /// <summary>
    /// Create the occurrence for this evaluation.
    /// </summary>
    /// <param name="instance"></param>
    /// <returns></returns>
    public sealed override IOccurrence CreateOccurrence( IInstance instance ) {
      // No occurrence is produced for any instance; callers receive null.
      return null;
    }

    /// <summary>
    /// Creates a coaxial set of faces.
    /// </summary>
    /// <param name="parent">The part to contain the coaxial face group.</param>
    /// <param name="nomFaces">The faces of the coaxial group.</param>
    public static ICoaxialFaceGroup Create( IPart parent, ICollection<INominalFace> nomFaces, string name ) {
      // Both checks run before the loop, so a null argument fails before any face is read.
      Argument.IsNotNull( "parent", parent );
      Argument.IsNotNull( "nomFaces", nomFaces );

      ICollection<IMoniker<INominalFace>> nomFaceMonikers = new List<IMoniker<INominalFace>>();
      ILine axis = null;

      // A face's composite relationship takes precedence over its own surface geometry; only the
      // first face's axis is kept.
      foreach (INominalFace face in nomFaces) {
        IHasAxis surface = null; 
        ICompositeFaceRelationship relation = CompositeRelationshipHelper.FindFaceRelationship( face );
        if (relation != null) {
          surface = relation;
        } else {
          surface = face.ModelerFace.GetGeometry<IHasAxisGeometry>();
        }

        if (axis == null) {
          axis = surface.Axis;
        }

        nomFaceMonikers.Add( face.Moniker );
      }

      // The new definition records face monikers rather than the faces, and is evaluated in the
      // same context as the parent part.
      ICoaxialFaceGroupDef def = new CoaxialFaceGroupDef( parent.Definition, nomFaceMonikers, name );
      return def.GetEvaluation( parent.Context );
    }

    protected internal CoaxialFaceGroup( IEvalContext context, ICoaxialFaceGroupDef def ) : base( context, def ) { }

    /// <summary>
    /// The moniker for this face group.
    /// </summary>
    /// <param name="sourceContext"></param>
    public IMoniker<ICoaxialFaceGroup> GetTargetMoniker( IEvalContext sourceContext ) {
      return GetMoniker<ICoaxialFaceGroup>( sourceContext );
    }

    /// <summary>
    /// The moniker for this face group.
    /// </summary>
    public new IMoniker<ICoaxialFaceGroup> Moniker { get { return GetMoniker<ICoaxialFaceGroup>( this.Context ); } }

    /// <summary>
    /// This face group's definition.
    /// </summary>
    public new ICoaxialFaceGroupDef Definition { get { return (ICoaxialFaceGroupDef)base.Definition; } }

    /// <summary>
    /// The common axis.
    /// </summary>
    public ILine Axis {
      get {
        // The first member of Faces decides the axis; the other faces are assumed to share it.
        INominalFace face = CollectionHelper.GetFirstMember( Faces );
        IHasAxis surface = face.ModelerFace.GetGeometry<IHasAxisGeometry>();
        ICompositeFaceRelationship relation = CompositeRelationshipHelper.FindFaceRelationship( face );
        if (relation != null) {
          surface = relation;
        }

        return surface.Axis;
      }
    }

    public static void UpdateCoaxials( IPart part, ICollection<ICoaxialFaceGroup> readonlyGroups, ICollection<INominalFace> changedNomFaces ) {
      if (readonlyGroups.Count == 0)
        return;

      // Don't modify input collection.
      ICollection<ICoaxialFaceGroup> groups = new Set<ICoaxialFaceGroup>( readonlyGroups );

      // The part's evaluation context is updated before any face state or geometry is read.
      part.Context.Update( false );

      MultiValueDictionary<INominalBody, NominalFaceGeometry> updatedGeometries = new MultiValueDictionary<INominalBody, NominalFaceGeometry>();

      Set<INominalFace> nomFaceSetActive = new Set<INominalFace>();

      // Changed faces are mapped to their masters; a face is used only if it is not deleted and
      // still has a modeler face.
      foreach (INominalFace face in Occurrence.GetMasters<INominalFace>( changedNomFaces )) {
        if (!face.IsDeleted && face.ModelerFace != null) {
          nomFaceSetActive.Add( face );
        }
      }

      // With no usable changed faces there is no reference axis, so no group is touched.
      if (nomFaceSetActive.Count == 0)
        return;

      foreach (ICoaxialFaceGroup group in readonlyGroups) {
        if (group == null || group.IsDeleted) {
          groups.Remove( group );
          continue;
        }

        // Counts the group's faces that are neither null nor deleted.
        int count = group.Faces.Count;
        foreach (INominalFace face in group.Faces) {
          if (face == null || face.IsDeleted) {
            count--;
          }
        }

        // A group that has lost any face is deleted rather than realigned, and dropped from the
        // working copy so iterating readonlyGroups is unaffected.
        if (count != group.Faces.Count) {
          groups.Remove( group );
          group.Delete();
          continue;
        }

        // The group's faces are combined with the active changed faces by the Set type's ^
        // operator; nothing is done if the result is empty or its size equals the surviving face
        // count.
        Set<INominalFace> nomFaceSet = new Set<INominalFace>( group.Faces ) ^ nomFaceSetActive;
        if (nomFaceSet.Count == 0 || nomFaceSet.Count == count) {
          continue;
        }

        ILine axis = null;
        IFrame frame = null;
        // When several faces qualify, the last one with an axis sets the reference axis and frame.
        foreach (INominalFace nomFace in nomFaceSet) {
          IHasAxis surface = nomFace.ModelerFace.GetGeometry<IHasAxisGeometry>();
          ICompositeFaceRelationship relation = CompositeRelationshipHelper.FindFaceRelationship( nomFace );
          if (relation != null) {
            surface = relation;
          }

          if (surface != null) {
            axis = surface.Axis;
            frame = new Frame( axis.Origin, axis.Direction );
          }
        }

        if (axis == null) {
          continue;
        }

        Dictionary<ICompositeFaceRelationship, Matrix> relationXformMap = new Dictionary<ICompositeFaceRelationship,Matrix>();

        // Faces in nomFaceSet supply the reference and are not moved themselves.
        foreach (INominalFace nomFace in group.Faces) {
          if (nomFaceSet.Contains( nomFace )) {
            continue;
          }

          IFace modelerFace = nomFace.ModelerFace;
          ISurface surface = modelerFace.Surface;
          IHasAxis geometry = surface as IHasAxis;

          ICompositeFaceRelationship relation = CompositeRelationshipHelper.FindFaceRelationship( nomFace );
          if (relation != null) {
            geometry = relation;
          }

          if (geometry == null) {
            continue;
          }

          ILine line = geometry.Axis;
          IFrame targetFrame = new Frame( line.Origin, line.Direction );

          // Faces already on the reference axis need no transform.
          if (Line.Coincident( axis, line ))
            continue;

          // The transform maps the face's own axis frame onto the reference frame.
          Matrix xform = Matrix.CreateTransformFromFrameToFrame( targetFrame, frame );
          // A relationship shared by several faces is transformed once, using the first face's
          // transform; faces without one get a transformed copy of their surface queued under
          // their body.
          if ((relation != null) && !relationXformMap.ContainsKey( relation )) {
            relationXformMap.Add( relation, xform );
          } else if (relation == null) {
            updatedGeometries.Add( nomFace.Parent, new NominalFaceGeometry( nomFace, surface.CreateTransformedCopy(xform), modelerFace.IsReversed ) );
          }
        }

        // Relationship transforms are applied once per group, after all of that group's faces have
        // been examined.
        foreach (KeyValuePair<ICompositeFaceRelationship, Matrix> relationPair in relationXformMap) {
          relationPair.Key.Transform( relationPair.Value );
        }
      }

      // Queued surfaces are applied per body in a single ReplaceFaceGeometry call, with no edge
      // geometry and the face's current orientation.
      foreach (KeyValuePair<INominalBody, ICollection<NominalFaceGeometry>> geometryList in updatedGeometries) {

        INominalBody body = geometryList.Key;
        BodyTracker bodyTracker = new BodyTracker( body );

        ICollection<IFaceGeometry> geometryCollection = CollectionHelper.ConvertAll<NominalFaceGeometry, IFaceGeometry>( geometryList.Value, (geometry) => {
          IFace face = geometry.Face.ModelerFace;
          return new FaceGeometry( face, geometry.Surface, face.IsReversed );
        } );

        ModelerStatus status = new ModelerStatus( false );

        // A false return is turned into a CommandException that carries the body's form and the
        // modeler status.
        if (!body.Form.Body.ReplaceFaceGeometry( geometryCollection, EmptyCollection<IEdgeGeometry>.Default, null, null, null, bodyTracker, status )) {
          throw CommandException.Create( new ModificationResult( body.Form, status ) );
        }
      }
    }
  }
}
