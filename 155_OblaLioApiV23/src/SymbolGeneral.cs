using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.AddInLibrary;
using OblaLio.Api.V23.Display;
using TableGeneral = OblaLio.Api.V23.TableGeneral;
using Plane = OblaLio.Api.V23.Geometry.Plane;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-side wrapper for a symbol block, exposing its notes, tables, curves, inserts and
    /// plane.
    /// </summary>
    internal class SymbolGeneral : DocObjectGeneral, ISymbol
    {
        internal SymbolGeneral(IBlockOcc subject)
            : base(subject)
        {
        }

        private IBlockOcc Subject => (IBlockOcc)Unwrap("this", this);

        internal new static IBlock Unwrap(string argName, ISymbol wrapper) => (IBlock) DocObjectGeneral.Unwrap(argName, wrapper);


        #region ISymbol Members

        public new Moniker<ISymbol> Moniker => Moniker<ISymbol>.GetMoniker(Subject);

        public new ISymbol Original => (ISymbol) base.Original;

        public new Symbol Master => (Symbol) base.Master;

        public new ISymbol GetOccurrence(IList<Instance> instancePath) =>
            (ISymbol) base.GetOccurrence(instancePath);

        public new ISymbol GetOccurrence(Instance instance) =>
            (ISymbol) base.GetOccurrence(instance);

        public new ISymbol GetOccurrence(IDocObject companionOcc) =>
            (ISymbol) base.GetOccurrence(companionOcc);

        /// <summary>
        /// Design curves are merged into the base children list by DesignCurveHelper.
        /// </summary>
        protected override List<IDocObject> Children => DesignCurveHelper.GetChildren(this, base.Children);

        /// <summary>
        /// Each child kind is served from its own typed property; order matters only if a type
        /// matches several checks, when the first wins.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter<IDesignCurve>(Curves, childType);
            if (TypeHelper.IsType<INote>(childType))
                return DocObjectHelper.Filter<INote>(Notes, childType);
            if (TypeHelper.IsType<IBarcode>(childType))
                return DocObjectHelper.Filter<IBarcode>(Barcodes, childType);
            if (TypeHelper.IsType<ITable>(childType))
                return DocObjectHelper.Filter<ITable>(Tables, childType);
            if (TypeHelper.IsType<IDatumFeatureSymbol>(childType))
                return DocObjectHelper.Filter<IDatumFeatureSymbol>(DatumFeatureSymbols, childType);
            if (TypeHelper.IsType<ISymbolInsert>(childType))
                return DocObjectHelper.Filter<ISymbolInsert>(SymbolInserts, childType);
            
            // Types not handled above fall through to the base lookup.
            return base.GetChildren(childType);
        }

        /// <summary>
        /// Null when the symbol is not placed under a symbol insert.
        /// </summary>
        public new ISymbolInsert? Parent => (ISymbolInsert?) base.Parent;

        public AnnotationSpace AnnotationSpace
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate { return Subject.CosmeticSpace.ToExternal(); });
            }
            // Setter runs with write access; the getter and setter convert between public and
            // internal space enums.
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                                     delegate { Subject.CosmeticSpace = value.ToInternal(); });
            }
        }

        public double Height
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate
                                           {
                                               var sym = Subject;
                                               // Ruler text height is defined on the master, so the
                                               // occurrence transform maps it into this occurrence.
                                               return (((ITransformOcc)sym!).TransformFromMaster * sym.RulerTextHeight);
                                           });
            }
        }

        IAnnotationParentMaster IAnnotationParent.Master => Master;

        /// <summary>
        /// Every collection property builds fresh wrappers on each read under read access.
        /// </summary>
        public ICollection<INote> Notes => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                               delegate { return NoteGeneral.Wrap(NoteHelper.GetNotes(Subject)); });

        public ICollection<IBarcode> Barcodes => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                                     delegate { return BarcodeGeneral.Wrap(Subject.GetChildren<IBarcodeLabel>()); });

        public ICollection<ITable> Tables => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                                 delegate { return TableGeneral.Wrap(Subject.GetChildren<OblaLio.Annotations.ITable>()); });

        public ICollection<IDatumFeatureSymbol> DatumFeatureSymbols => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                                                           delegate
                                                                                           {
                                                                                               return DatumFeatureSymbolGeneral.Wrap(Subject.GetChildren<
                                                                                                   OblaLio.Annotations.IDatumFeatureSymbol>());
                                                                                           });

        public ICollection<ISymbolInsert> SymbolInserts
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                           delegate { return SymbolInsertGeneral.Wrap(Subject.GetChildren<IBlockInstance>()); });
            }
        }

        public Plane AnnotationPlane => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                            delegate { return Plane.Wrap(Subject.Plane); });

        IDesignCurveParentMaster IDesignCurveParent.Master => Master;

        public ICollection<IDesignCurve> Curves => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                                       delegate { return DesignCurveGeneral.Wrap(Subject.SketchCurves); });

        public ICollection<IDesignCurveGroup> CurveGroups => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                                                 delegate
                                                                                 {
                                                                                     // Symbols expose no curve groups; this always
                                                                                     // returns an empty collection.
                                                                                     return DesignCurveGroupGeneral.Wrap(EmptyCollection<
                                                                                         ISketchCurveGroup>.Default);
                                                                                 });

        /// <summary>
        /// Shape wraps the block plane as a surface shape; the second argument is always false
        /// here.
        /// </summary>
        public ISurfaceShape<Plane> Shape => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                                 delegate { return new SurfaceShape<Plane>(Plane.Wrap(Subject.Plane), false); });

        ISurfaceShape IHasSurfaceShape.Shape => Shape;
        IShape IHasShape.Shape => Shape;

        #endregion

        /// <summary>
        /// Registers this wrapper for IBlockOcc subjects.
        /// </summary>
        [Extension(typeof(IBlockOcc))]
        internal sealed class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) => new SymbolGeneral((IBlockOcc) subject);
        }
    }
}
