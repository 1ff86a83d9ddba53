/*
 * Stores the inputs for a shared beam-vertex connection, namely sets of monikers for beam points,
 * nominal faces and edge points plus a tolerance, and creates SharedBeamVertexConnection
 * evaluations from them. Only the three sets and the tolerance are serialized: GetObjectData
 * writes them, and SetObjectData reads them back from a SharedBeamVertexConnectionDef_v1. The
 * dictionaries and the body set are marked NonSerialized, and only the copy constructor carries
 * them over. Each Remove method calls Backup before it changes its set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    [XmlIgnoredObsoleteField( "objectParameterMap" )]
    public class SharedBeamVertexConnectionDef : Definition, ISharedBeamVertexConnectionDef
    {
        /// <summary>
        /// A null collection leaves the matching set at the empty set from its field initializer
        /// instead of copying anything; tol always replaces the default tolerance.
        /// </summary>
        internal SharedBeamVertexConnectionDef( IPartDef parent, ICollection<IMoniker<IBeamPoint>> beamPoints, ICollection<IMoniker<INominalFace>> faces, ICollection<IMoniker<IEdgePoint>> edgePoints, double tol )
            : base( parent )
        {
            if( beamPoints != null )
                this.beamPoints = new OblaLio.Collections.Set<IMoniker<IBeamPoint>>( beamPoints );

            if( faces != null )
                this.faces = new OblaLio.Collections.Set<IMoniker<INominalFace>>( faces );

            if( edgePoints != null )
                this.edgePoints = new OblaLio.Collections.Set<IMoniker<IEdgePoint>>( edgePoints );

            this.tolerance = tol;
        }

        OblaLio.Collections.Set<IMoniker<IBeamPoint>> beamPoints = new OblaLio.Collections.Set<IMoniker<IBeamPoint>>();
        OblaLio.Collections.Set<IMoniker<INominalFace>> faces = new OblaLio.Collections.Set<IMoniker<INominalFace>>();
        OblaLio.Collections.Set<IMoniker<IEdgePoint>> edgePoints = new OblaLio.Collections.Set<IMoniker<IEdgePoint>>();
        /// <summary>
        /// The proxy constructor does not assign tolerance, so an instance built that way keeps
        /// this default until SetObjectData sets it.
        /// </summary>
        double tolerance = 1E-4;

        /// <summary>
        /// Excluded from serialization; of the constructors shown, only the copy constructor moves
        /// these collections from one instance to another.
        /// </summary>
        [NonSerialized]
        System.Collections.Generic.IDictionary<IMoniker<IBeamPoint>, IUpdateState> beamPointToUpdateStates = new System.Collections.Generic.Dictionary<IMoniker<IBeamPoint>, IUpdateState>();
        [NonSerialized]
        System.Collections.Generic.IDictionary<IMoniker<IEdgePoint>, IUpdateState> edgePointToUpdateStates = new System.Collections.Generic.Dictionary<IMoniker<IEdgePoint>, IUpdateState>();
        [NonSerialized]
        System.Collections.Generic.IDictionary<IMoniker<INominalFace>, ObjectId> faceToUpdateStates = new System.Collections.Generic.Dictionary<IMoniker<INominalFace>, ObjectId>();
        [NonSerialized]
        System.Collections.Generic.HashSet<INominalBody> vertexBodies = new System.Collections.Generic.HashSet<INominalBody>();

        public ISharedBeamVertexConnection GetEvaluation( IEvalContext context ) { return (ISharedBeamVertexConnection)base.GetEvaluation( context ); }

        public sealed override IEvaluation CreateEvaluation( IEvalContext context ) { return new SharedBeamVertexConnection( context, this ); }

        public sealed override IDefinition Clone() { return new SharedBeamVertexConnectionDef( this ); }

        /// <summary>
        /// Copies the three sets into new Set instances, so edits to the clone's sets do not reach
        /// the original. The three update-state dictionaries and vertexBodies are assigned by
        /// reference, so the original and the clone share them.
        /// </summary>
        protected SharedBeamVertexConnectionDef( SharedBeamVertexConnectionDef other )
            : base( other )
        {
            if( other.beamPoints != null ) this.beamPoints = new OblaLio.Collections.Set<IMoniker<IBeamPoint>>( other.beamPoints );
            if( other.faces != null ) this.faces = new OblaLio.Collections.Set<IMoniker<INominalFace>>( other.faces );
            if( other.edgePoints != null ) this.edgePoints = new OblaLio.Collections.Set<IMoniker<IEdgePoint>>( other.edgePoints );
            this.beamPointToUpdateStates = other.beamPointToUpdateStates;
            this.edgePointToUpdateStates = other.edgePointToUpdateStates;
            this.faceToUpdateStates = other.faceToUpdateStates;
            this.vertexBodies = other.vertexBodies;
            this.tolerance = other.tolerance;
        }

        protected internal SharedBeamVertexConnectionDef( IDeserializationProxy proxy ) : base( proxy ) { }

        /// <summary>
        /// The sets are written as arrays. SetType records SharedBeamVertexConnectionDef_v1 in
        /// info, the same type whose data SetObjectData takes.
        /// </summary>
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
            info.AddValue( "beamPoints", beamPoints.ToArray() );
            info.AddValue( "edgePoints", edgePoints.ToArray() );
            info.AddValue( "faces", faces.ToArray() );
            info.AddValue( "tolerance", tolerance );

            DeserializationProxy.SetType( info, typeof( SharedBeamVertexConnectionDef_v1 ) );
        }

        /// <summary>
        /// Rebuilds each set from scratch by adding the array elements one by one, so earlier
        /// contents are dropped; a null array would throw at its Length.
        /// </summary>
        internal void SetObjectData( SharedBeamVertexConnectionDef_v1 data )
        {
            beamPoints = new OblaLio.Collections.Set<IMoniker<IBeamPoint>>();
            for( int i = 0; i < data.beamPoints.Length; ++i )
            {
                beamPoints.Add( data.beamPoints[i] );
            }
            edgePoints = new OblaLio.Collections.Set<IMoniker<IEdgePoint>>();
            for( int i = 0; i < data.edgePoints.Length; ++i )
            {
                edgePoints.Add( data.edgePoints[i] );
            }
            faces = new OblaLio.Collections.Set<IMoniker<INominalFace>>();
            for( int i = 0; i < data.faces.Length; ++i )
            {
                faces.Add( data.faces[i] );
            }
            tolerance = data.tolerance;
        }

        /// <summary>
        /// Returns the stored set itself, not a copy.
        /// </summary>
        public ICollection<IMoniker<IBeamPoint>> BeamPoints
        {
            get { return beamPoints; }
        }

        /// <summary>
        /// Backup runs first, while the set still holds the points about to be removed.
        /// </summary>
        public void RemoveBeamPoints( ICollection<IMoniker<IBeamPoint>> nomBeamPoints )
        {
            Backup();
            this.beamPoints.RemoveRange( nomBeamPoints );
        }

        public ICollection<IMoniker<IEdgePoint>> EdgePoints
        {
            get { return edgePoints; }
        }

        public void RemoveEdgePoints( ICollection<IMoniker<IEdgePoint>> nomEdgePoints )
        {
            Backup();
            this.edgePoints.RemoveRange( nomEdgePoints );
        }

        public ICollection<IMoniker<INominalFace>> Faces
        {
            get { return faces; }
        }

        public void RemoveFaces( ICollection<IMoniker<INominalFace>> nomFaces )
        {
            Backup();
            this.faces.RemoveRange( nomFaces );
        }

        public double Tolerance => tolerance;
    }
}
