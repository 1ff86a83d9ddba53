using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A symbol of a document: a planar block of curves and notes that symbol inserts place on
    /// sheets and datum planes.
    /// </summary>
    public class Symbol : DocObject, ISymbol, IAnnotationParentMaster, IDesignCurveParentMaster, IHasName
    {
        internal Symbol(IBlock subject) : base(subject) { }

        IBlock Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Symbol Wrap(IBlock subject)
        {
            return (Symbol)DocObject.Wrap((IEvaluation)subject);
        }

        internal static ICollection<Symbol> Wrap(ICollection<IBlock> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Symbol> Wrap(IList<IBlock> subjects)
        {
            return CollectionHelper.ToArray((ICollection<IBlock>)subjects, Wrap);
        }

        internal static IBlock Unwrap(string argName, Symbol wrapper)
        {
            return (IBlock)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        /// <summary>
        /// The symbol's sketch curves are merged into the base children.
        /// </summary>
        protected override List<IDocObject> Children
        {
            get { return DesignCurveHelper.GetChildren(this, base.Children); }
        }

        /// <summary>
        /// Curves, notes and symbol inserts come from the typed properties; other types use the
        /// base lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter(Curves, childType);
            if (TypeHelper.IsType<INote>(childType))
                return DocObjectHelper.Filter(Notes, childType);
            if (TypeHelper.IsType<ISymbolInsert>(childType))
                return DocObjectHelper.Filter(SymbolInserts, childType);
            return base.GetChildren(childType);
        }

        #region ISymbol Members

        public new Moniker<Symbol> Moniker { get { return Moniker<Symbol>.GetMoniker(Subject); } }

        Moniker<ISymbol> ISymbol.Moniker { get { return Moniker<ISymbol>.GetMoniker(Subject); } }

        /// <summary>
        /// A symbol is its own master.
        /// </summary>
        Symbol ISymbol.Master { get { return this; } }

        /// <summary>
        /// A symbol is no occurrence, so it has no original.
        /// </summary>
        ISymbol ISymbol.Original { get { return null; } }

        public new ISymbol GetOccurrence(IList<Instance> instancePath) { return (ISymbol)base.GetOccurrence(instancePath); }

        public new ISymbol GetOccurrence(Instance instance) { return (ISymbol)base.GetOccurrence(instance); }

        public new ISymbol GetOccurrence(IDocObject companionOcc) { return (ISymbol)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The symbol insert that holds the symbol, if any.
        /// </summary>
        public new ISymbolInsert Parent { get { return (ISymbolInsert)base.Parent; } }

        public AnnotationSpace AnnotationSpace
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); }); }
        }

        /// <summary>
        /// The ruler text height of the symbol.
        /// </summary>
        public double Height
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.RulerTextHeight; }); }
        }

        #endregion

        #region IAnnotationParent Members

        public ICollection<Note> Notes
        {
            get { return RemoteObject.Result<ICollection<Note>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Note.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.INote>()); }); }
        }

        /// <summary>
        /// Symbol inserts are stored as block instances, so they are collected by that type.
        /// </summary>
        public ICollection<SymbolInsert> SymbolInserts
        {
            get { return RemoteObject.Result<ICollection<SymbolInsert>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SymbolInsert.Wrap(((IEvaluation)Subject).GetChildren<IBlockInstance>()); }); }
        }

        IAnnotationParentMaster IAnnotationParent.Master { get { return this; } }

        ICollection<INote> IAnnotationParent.Notes
        {
            get { return RemoteObject.Result<ICollection<INote>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return NoteGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.INote>()); }); }
        }

        ICollection<ISymbolInsert> IAnnotationParent.SymbolInserts
        {
            get { return RemoteObject.Result<ICollection<ISymbolInsert>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SymbolInsertGeneral.Wrap(((IEvaluation)Subject).GetChildren<IBlockInstance>()); }); }
        }

        /// <summary>
        /// The plane of the block; Shape is built from the same plane.
        /// </summary>
        public Plane AnnotationPlane
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Plane.Wrap(((IPlanarEvaluation)Subject).Plane); }); }
        }

        #endregion

        #region IDesignCurveParent Members

        public ICollection<DesignCurve> Curves
        {
            get { return RemoteObject.Result<ICollection<DesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurve.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); }); }
        }

        IDesignCurveParentMaster IDesignCurveParent.Master { get { return this; } }

        ICollection<IDesignCurve> IDesignCurveParent.Curves
        {
            get { return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); }); }
        }

        #endregion

        #region IHasShape Members

        public ISurfaceShape<Plane> Shape
        {
            get { return RemoteObject.Result<SurfaceShape<Plane>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new SurfaceShape<Plane>(Plane.Wrap(((IPlanarEvaluation)Subject).Plane), false); }); }
        }

        ISurfaceShape IHasSurfaceShape.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        #endregion

        #region IHasName Members

        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return NameHelper.GetName(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { NameHelper.SetName(Subject, value); }); }
        }

        #endregion

        [Extension(typeof(IBlock))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Symbol((IBlock)subject);
            }
        }
    }
}
