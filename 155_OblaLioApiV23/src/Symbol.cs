using System;
using System.Collections.Generic;

using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Public wrapper around an IBlock. It is the master form of a symbol, so its ISymbol view
    /// reports itself as Master and has no Original.
    /// </summary>
    public class Symbol : DocObject, ISymbol, IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape<Plane>, IHasSurfaceShape, IHasShape, IAnnotationParentMaster, IDesignCurveParentMaster, IHasName
    {
        #region Internal

        internal Symbol(IBlock subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Every member reads the block through Unwrap, so a call on a wrapper that no longer
        /// resolves fails in Unwrap rather than on a stale field.
        /// </summary>
        private IBlock Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// Goes through the shared DocObject.Wrap so one subject maps to the wrapper built by the
        /// Creator registered for IBlock. The cast then holds because that Creator always returns a
        /// Symbol.
        /// </summary>
        internal new static OblaLio.Api.V23.Symbol Wrap(IBlock subject)
        {
            return (OblaLio.Api.V23.Symbol)DocObject.Wrap((IEvaluation)subject);

        }
        internal new static IList<OblaLio.Api.V23.Symbol> Wrap(IList<IBlock> subjects)
        {
            return CollectionHelper.ToArray(subjects, Symbol.Wrap);
        }

        /// <summary>
        /// argName is passed through so a failure names the caller's argument, for example "doc" or
        /// "this".
        /// </summary>
        internal static new IBlock Unwrap(string argName, OblaLio.Api.V23.Symbol wrapper)
        {
            return (IBlock)DocObject.Unwrap(argName, wrapper);
        }
        #endregion

        public Moniker<OblaLio.Api.V23.Symbol> Moniker { get { return Moniker<OblaLio.Api.V23.Symbol>.GetMoniker(Subject); } }

        #region ISymbol Members

        Moniker<ISymbol> ISymbol.Moniker { get { return Moniker<ISymbol>.GetMoniker(Subject); } }
        Symbol ISymbol.Master { get { return this; } }
        /// <summary>
        /// A master symbol is not an occurrence, so there is no original to return.
        /// </summary>
        ISymbol ISymbol.Original { get { return null; } }

        public new ISymbol GetOccurrence(IList<Instance> instancePath)
        {
            return (ISymbol)base.GetOccurrence(instancePath);
        }
        public new ISymbol GetOccurrence(Instance instance)
        {
            return (ISymbol)base.GetOccurrence(instance);
        }

        public new ISymbol GetOccurrence(IDocObject companionOcc)
        {
            return (ISymbol)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Curve children are merged into the base list by DesignCurveHelper, so child enumeration
        /// includes sketch curves as well as annotations.
        /// </summary>
        protected override List<IDocObject> Children { get { return DesignCurveHelper.GetChildren(this, base.Children); } }

        protected override IDocObject[] GetChildren(Type childType)
        {
            // The branches are tested in order, and the first interface that childType satisfies
            // decides the collection. Types that match none fall through to the base lookup.
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter<OblaLio.Api.V23.DesignCurve>(this.Curves, childType);
            else if (TypeHelper.IsType<INote>(childType))
                return DocObjectHelper.Filter<OblaLio.Api.V23.Note>(this.Notes, childType);
            else if (TypeHelper.IsType<IBarcode>(childType))
                return DocObjectHelper.Filter<OblaLio.Api.V23.Barcode>(this.Barcodes, childType);
            else if (TypeHelper.IsType<ITable>(childType))
                return DocObjectHelper.Filter<OblaLio.Api.V23.Table>(this.Tables, childType);
            else if (TypeHelper.IsType<IDatumFeatureSymbol>(childType))
                return DocObjectHelper.Filter<OblaLio.Api.V23.DatumFeatureSymbol>(this.DatumFeatureSymbols, childType);
            else if (TypeHelper.IsType<ISymbolInsert>(childType))
                return DocObjectHelper.Filter<OblaLio.Api.V23.SymbolInsert>(this.SymbolInserts, childType);
            return base.GetChildren(childType);
        }

        public new ISymbolInsert Parent { get { return (ISymbolInsert)base.Parent; } }

        public AnnotationSpace AnnotationSpace
        {
            get
            {
                return RemoteObject.Result<AnnotationSpace>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace); } );
            }
            set
            {
                RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); } );
            }
        }

        /// <summary>
        /// Unlike NominalHeight, this reads RulerTextHeight with no HasRulerTextHeight check, so it
        /// returns a plain number even when no height is set.
        /// </summary>
        public double Height
        {
            get
            {
                return RemoteObject.Result<double>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.RulerTextHeight; } );
            }
        }

        public ICollection<Note> Notes
        {
            get
            {
                return RemoteObject.Result<ICollection<Note>>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Note.Wrap(NoteHelper.GetNotes(Subject)); } );
            }
        }

        public ICollection<Barcode> Barcodes
        {
            get
            {
                // The public collections wrap into concrete types (Barcode, Table and so on),
                // while the explicit IAnnotationParent versions below wrap the same children
                // through the ...General wrappers as interfaces.
                return RemoteObject.Result<IList<Barcode>>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Barcode.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.IBarcodeLabel>()); } );
            }
        }

        public ICollection<Table> Tables
        {
            get
            {
                return RemoteObject.Result<IList<Table>>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Table.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.ITable>()); } );
            }
        }

        public ICollection<DatumFeatureSymbol> DatumFeatureSymbols
        {
            get
            {
                return RemoteObject.Result<ICollection<DatumFeatureSymbol>>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DatumFeatureSymbol.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.IDatumFeatureSymbol>()); } );
            }
        }

        public ICollection<SymbolInsert> SymbolInserts
        {
            get
            {
                // Placed symbols inside this symbol are its IBlockInstance children.
                return RemoteObject.Result<ICollection<SymbolInsert>>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SymbolInsert.Wrap(((IEvaluation)Subject).GetChildren<IBlockInstance>()); } );
            }
        }

        #endregion
        #region IAnnotationParent Members

        IAnnotationParentMaster IAnnotationParent.Master { get { return this; } }

        ICollection<INote> IAnnotationParent.Notes
        {
            get
            {
                return RemoteObject.Result<ICollection<INote>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return NoteGeneral.Wrap(NoteHelper.GetNotes(Subject)); });
            }
        }

        #endregion

        public OblaLio.Api.V23.Geometry.Plane AnnotationPlane
        {
            get
            {
                // The cast to IPlanarEvaluation assumes every block is planar. The annotation
                // plane and Shape are both built from that plane.
                return RemoteObject.Result<OblaLio.Api.V23.Geometry.Plane>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Api.V23.Geometry.Plane.Wrap(((IPlanarEvaluation)Subject).Plane); } );
            }
        }

        public ICollection<DesignCurve> Curves
        {
            get
            {
                return RemoteObject.Result<IList<DesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurve.Wrap(((ISketchCurveContainer)Subject).SketchCurves); });
            }
        }

        #region IDesignCurveParent Members

        IDesignCurveParentMaster IDesignCurveParent.Master { get { return this; } }

        ICollection<IDesignCurve> IDesignCurveParent.Curves
        {
            get
            {
                return RemoteObject.Result<IList<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGeneral.Wrap(((ISketchCurveContainer)Subject).SketchCurves); });
            }
        }

        ICollection<IDesignCurveGroup> IDesignCurveParent.CurveGroups
        {
            get
            {
                return RemoteObject.Result<ICollection<IDesignCurveGroup>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGroupGeneral.Wrap(EmptyCollection<ISketchCurveGroup>.Default); });
            }
        }
        #endregion

        #region IHasSurfaceShape<Plane> Members

        public ISurfaceShape<Plane> Shape
        {
            get
            {
                // The plane is wrapped as a surface shape with the flag set to false on every
                // call, so each read builds a new shape object.
                return RemoteObject.Result<Geometry.SurfaceShape<Plane>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new Geometry.SurfaceShape<Plane>(Plane.Wrap(((IPlanarEvaluation)Subject).Plane), false); } );
            }
        }

        #endregion

        #region IHasSurfaceShape Members

        ISurfaceShape IHasSurfaceShape.Shape { get { return this.Shape; } }

        #endregion

        #region IHasShape Members

        IShape IHasShape.Shape { get { return this.Shape; } }

        #endregion

        public string Name
        {
            get
            {
                return RemoteObject.Result<string>( RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return NameHelper.GetName(Subject); } );
            }
            set
            {
                RemoteObject.Execute( RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { NameHelper.SetName(Subject, value); } );
            }
        }

        #region Facade-Side Creator Route

        /// <summary>
        /// Registered for IBlock so the generic wrap route builds a Symbol for any block subject.
        /// </summary>
        [Extension(typeof(IBlock))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new OblaLio.Api.V23.Symbol((IBlock)subject);
            }
        }
        #endregion

    }

    #region Static class
    #endregion

}
