using System;
using System.Collections.Generic;

using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    #region General Wrapper Route

    /// <summary>
    /// Interface-only wrapper for a placed symbol occurrence (IBlockInstanceOcc). Master casts the
    /// base master to the concrete SymbolInsert.
    /// </summary>
    class SymbolInsertGeneral : InstanceGeneral, ISymbolInsert
    {
        #region Internal

        internal SymbolInsertGeneral(IBlockInstanceOcc subject)
            : base(subject)
        {
        }

        private IBlockInstanceOcc Subject { get { return (IBlockInstanceOcc)Unwrap("this", (ISymbolInsert)this); } }

        internal static ISymbolInsert Wrap(IBlockInstance subject)
        {
            // Wraps through DocObjectGeneral, so the resulting type depends on the Creator
            // registered for the subject's runtime type. The cast assumes that Creator yields an
            // ISymbolInsert.
            return (ISymbolInsert)DocObjectGeneral.Wrap((IEvaluation)subject);
        }
        internal static IList<ISymbolInsert> Wrap(IList<IBlockInstance> subjects)
        {
            return CollectionHelper.ToArray(subjects, SymbolInsertGeneral.Wrap);
        }

        internal static new IBlockInstance Unwrap(string argName, ISymbolInsert wrapper)
        {
            return (IBlockInstance)DocObjectGeneral.Unwrap(argName, wrapper);
        }
        #endregion

        public Moniker<ISymbolInsert> Moniker { get { return Moniker<ISymbolInsert>.GetMoniker(Subject); } }

        #region ISymbolInsert Members

        public new ISymbolInsert Original { get { return (ISymbolInsert)base.Original; } }
        public new OblaLio.Api.V23.SymbolInsert Master { get { return (OblaLio.Api.V23.SymbolInsert)base.Master; } }

        public new ISymbolInsert GetOccurrence(IList<Instance> instancePath)
        {
            return (ISymbolInsert)base.GetOccurrence(instancePath);
        }
        public new ISymbolInsert GetOccurrence(Instance instance)
        {
            return (ISymbolInsert)base.GetOccurrence(instance);
        }

        public new ISymbolInsert GetOccurrence(IDocObject companionOcc)
        {
            return (ISymbolInsert)base.GetOccurrence(companionOcc);
        }

        protected override IDocObject[] GetChildren(Type childType)
        {
            // The only child of an insert is its Content symbol, wrapped as a single-item
            // collection before filtering.
            if (TypeHelper.IsType<ISymbol>(childType))
                return DocObjectHelper.Filter<ISymbol>( CollectionHelper.Collection<ISymbol>(Content), childType);
            return base.GetChildren(childType);
        }

        public new IAnnotationParent Parent { get { return (IAnnotationParent)base.Parent; } }
        public new ISymbol Content { get { return (ISymbol)base.Content; } }

        public AnnotationSpace AnnotationSpace
        {
            get
            {
                // Cosmetic space lives on the IAnnotation view of the occurrence, hence the cast.
                return RemoteObject.Result<AnnotationSpace>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return AnnotationSpaceHelper.ToExternal(((OblaLio.Annotations.IAnnotation)Subject).CosmeticSpace); });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.Annotations.IAnnotation)Subject).CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); });
            }
        }

        /// <summary>
        /// Maps directly onto UseOriginalColor on the occurrence.
        /// </summary>
        public bool UseSymbolStyle
        {
            get
            {
                return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.UseOriginalColor; });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.UseOriginalColor = value; });
            }
        }

        public OblaLio.Api.V23.Geometry.PointUV Location
        {
            get { return RemoteObject.Result<OblaLio.Api.V23.Geometry.PointUV>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SymbolInsertHelper.GetLocation(Subject); }); }
            // The point is unwrapped outside the helper call, so a bad value fails with the
            // argument name "value".
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { SymbolInsertHelper.SetLocation(Subject, PointUV.Unwrap("value", value)); }); }
        }

        public double Angle
        {
            get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Rotation; }); }
            // Rotation is stored as given, with no range check or normalisation here.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Rotation = value; }); }
        }

        /// <summary>
        /// Read-only here, with no setter to change it.
        /// </summary>
        public double Scale
        {
            get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Scale; }); }
        }

        public bool IsReversed
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Flipped; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Flipped = value; }); }
        }

        #endregion

        #region Facade-Side Creator Route

        /// <summary>
        /// Registered for occurrence subjects, so wrapping an IBlockInstanceOcc yields this general
        /// wrapper.
        /// </summary>
        [Extension(typeof(IBlockInstanceOcc))]
        internal new class Creator : WrapperCreator<IEvaluation,IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SymbolInsertGeneral((IBlockInstanceOcc)subject);
            }
        }
        #endregion

    }
    #endregion

}
