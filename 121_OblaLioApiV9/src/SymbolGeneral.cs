using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A symbol seen through an occurrence: its curves, notes and inserts are the occurrences of
    /// the master's, its plane and height placed by the occurrence.
    /// </summary>
    internal class SymbolGeneral : DocObjectGeneral, ISymbol
    {
        internal SymbolGeneral(IBlockOcc subject) : base(subject) { }

        internal new IBlockOcc RawSubject { get { return (IBlockOcc)base.RawSubject; } }

        IBlockOcc Subject { get { return (IBlockOcc)Unwrap("this", this); } }

        #region Static Members

        internal static ISymbol Wrap(IBlock subject)
        {
            return (ISymbol)DocObjectGeneral.Wrap((IEvaluation)subject);
        }

        internal static IBlock Unwrap(string argName, ISymbol wrapper)
        {
            return (IBlock)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        protected override List<IDocObject> Children
        {
            get { return DesignCurveHelper.GetChildren(this, base.Children); }
        }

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

        public new Moniker<ISymbol> Moniker { get { return Moniker<ISymbol>.GetMoniker(Subject); } }

        public new ISymbol Original { get { return (ISymbol)base.Original; } }

        public new Symbol Master { get { return (Symbol)base.Master; } }

        public new ISymbol GetOccurrence(IList<Instance> instancePath) { return (ISymbol)base.GetOccurrence(instancePath); }

        public new ISymbol GetOccurrence(Instance instance) { return (ISymbol)base.GetOccurrence(instance); }

        public new ISymbol GetOccurrence(IDocObject companionOcc) { return (ISymbol)base.GetOccurrence(companionOcc); }

        public new ISymbolInsert Parent { get { return (ISymbolInsert)base.Parent; } }

        public AnnotationSpace AnnotationSpace
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return AnnotationSpaceHelper.ToExternal(((IBlock)Subject).CosmeticSpace); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((IBlock)Subject).CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); }); }
        }

        /// <summary>
        /// The ruler text height is the master's, scaled by the occurrence's placement.
        /// </summary>
        public double Height
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    IBlockOcc symbol = Subject;
                    return ((ITransformOcc)symbol).TransformFromMaster * ((IBlock)symbol).RulerTextHeight;
                });
            }
        }

        #endregion

        #region IAnnotationParent Members

        IAnnotationParentMaster IAnnotationParent.Master { get { return Master; } }

        public ICollection<INote> Notes
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return NoteGeneral.Wrap(((IEvaluation)Subject).GetChildren<OblaLio.Annotations.INote>()); }); }
        }

        public ICollection<ISymbolInsert> SymbolInserts
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SymbolInsertGeneral.Wrap(((IEvaluation)Subject).GetChildren<IBlockInstance>()); }); }
        }

        public Plane AnnotationPlane
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Plane.Wrap(((IPlanarEvaluation)Subject).Plane); }); }
        }

        #endregion

        #region IDesignCurveParent Members

        IDesignCurveParentMaster IDesignCurveParent.Master { get { return Master; } }

        public ICollection<IDesignCurve> Curves
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject)); }); }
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

        [Extension(typeof(IBlockOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SymbolGeneral((IBlockOcc)subject);
            }
        }
    }
}
