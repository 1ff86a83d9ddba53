/*
 * Maps internal geometry and sketch types to their scripting API counterparts for the feature
 * track. Property lookups return metadata-only PropertyInfo objects declared on IScriptBlock,
 * typed either by ResolveToApi or by a selection interface. Collections of internal objects are
 * wrapped and turned into typed selections. In each if-chain the first matching interface wins, so
 * the order of the checks decides the result for a type that implements several of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    internal class ReplayTypeManager : IFeatureTrackTypeManager
    {
        public PropertyInfo GetProperty<TEval>(string name)
        {
            // The property type is the resolved API type, so GetProperty<INominalFace> yields a
            // property typed IDesignFace, and an unmatched type yields object.
            return new CustomPropertyInfo(name, ResolveToApi(typeof(TEval)), typeof(IScriptBlock));
        }

        /// <summary>
        /// Describes a property only by name and type: it reports no attributes, no accessors and
        /// no index parameters, reading returns null and writing does nothing.
        /// </summary>
        internal class CustomPropertyInfo : PropertyInfo
        {
            private readonly string _name;
            private readonly Type _returnType;
            private readonly Type _reflectedType;

            public CustomPropertyInfo(string name, Type returnType, Type reflectedType)
            {
                _name = name;
                _returnType = returnType;
                _reflectedType = reflectedType;
            }

            public override object[] GetCustomAttributes(bool inherit)
            {
                return new object[0];
            }

            public override bool IsDefined(Type attributeType, bool inherit)
            {
                return false;
            }

            public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
            {
                return null;
            }

            public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, System.Globalization.CultureInfo culture)
            {
            }

            public override string Name => _name;

            /// <summary>
            /// Declaring and reflected type are both the type passed in, which is IScriptBlock for
            /// every property created in this class.
            /// </summary>
            public override Type DeclaringType => _reflectedType;

            public override Type ReflectedType => _reflectedType;

            public override Type PropertyType => _returnType;

            public override MethodInfo[] GetAccessors(bool nonPublic)
            {
                return new MethodInfo[0];
            }

            public override MethodInfo GetGetMethod(bool nonPublic)
            {
                return null;
            }

            public override MethodInfo GetSetMethod(bool nonPublic)
            {
                return null;
            }

            public override ParameterInfo[] GetIndexParameters()
            {
                return new ParameterInfo[0];
            }

            public override PropertyAttributes Attributes => PropertyAttributes.None;

            public override bool CanRead => true;

            public override bool CanWrite => false;

            public override object[] GetCustomAttributes(Type attributeType, bool inherit)
            {
                return new object[0];
            }
        }

        public PropertyInfo GetSelectionProperty<TEval>(string name)
        {
            // Falls back to the untyped ISelection when TEval matches none of the six checks; a
            // type implementing INominalBody becomes IBodySelection even if it also matches a
            // later check.
            var returnType = typeof(ISelection);
            if (typeof(INominalBody).IsAssignableFrom(typeof(TEval)))
                returnType = typeof(IBodySelection);
            else if (typeof(INominalFace).IsAssignableFrom(typeof(TEval)))
                returnType = typeof(IFaceSelection);
            else if (typeof(INominalEdge).IsAssignableFrom(typeof(TEval)))
                returnType = typeof(IEdgeSelection);
            else if (typeof(ISketchCurve).IsAssignableFrom(typeof(TEval)))
                returnType = typeof(ICurveSelection);
            else if (typeof(IComponent).IsAssignableFrom(typeof(TEval)))
                returnType = typeof(IComponentSelection);
            else if (typeof(IPart).IsAssignableFrom(typeof(TEval)))
                returnType = typeof(IPartSelection);
            return new CustomPropertyInfo(name, returnType, typeof(IScriptBlock));
        }

        public object ConvertToApiType(object internalType)
        {
            return APIHelper.ConvertToScript(internalType);
        }

        public IScriptSelectionBase ConvertToApiSelection<TEval>(ICollection<TEval> internalObject)
        {
            // Only elements that are IEvaluation are wrapped; each typed branch then keeps only
            // wrapped objects of its target interface, so mismatching items are dropped rather
            // than failing.
            var selectionInput = DocObjectGeneral.Wrap(internalObject.OfType<IEvaluation>().ToList());
            // These first three branches test the IDesign interfaces, while the selection property
            // types above are chosen from the INominal ones.
            if (typeof(IDesignBody).IsAssignableFrom(typeof(TEval)))
                return new BodySelection(selectionInput.OfType<IDesignBody>().ToList());
            if (typeof(IDesignFace).IsAssignableFrom(typeof(TEval)))
                return new FaceSelection(selectionInput.OfType<IDesignFace>().ToList());
            if (typeof(IDesignEdge).IsAssignableFrom(typeof(TEval)))
                return new EdgeSelection(selectionInput.OfType<IDesignEdge>().ToList());
            // This branch tests ISketchCurve, as GetSelectionProperty does, so a collection of
            // sketch curves becomes a curve selection.
            if (typeof(ISketchCurve).IsAssignableFrom(typeof(TEval)))
                return new SketchCurveSelection(selectionInput.OfType<IDesignCurve>().ToList());
            if (typeof(IComponent).IsAssignableFrom(typeof(TEval)))
                return new ComponentSelection(selectionInput.OfType<IComponent>().ToList());
            if (typeof(IPart).IsAssignableFrom(typeof(TEval)))
                return new PartSelection(selectionInput.OfType<IPart>().ToList());
            // Any other element type produces a general selection over all wrapped objects.
            return new OblaLio.Api.V23.Scripting.Selection.Selection(selectionInput);
        }

        /// <summary>
        /// Ordered mapping: bodies, edges and faces go to their design interfaces, IDatum to
        /// IDatumPlane, IDatumAxis to IDatumLine and sketch curves to IDesignCurve, while IPart,
        /// IComponent and IDatumPoint map to themselves and anything else maps to object.
        /// </summary>
        private Type ResolveToApi(Type internalType)
        {
            if (typeof(INominalBody).IsAssignableFrom(internalType))
                return typeof(IDesignBody);
            if (typeof(INominalEdge).IsAssignableFrom(internalType))
                return typeof(IDesignEdge);
            if (typeof(INominalFace).IsAssignableFrom(internalType))
                return typeof(IDesignFace);
            if (typeof(IPart).IsAssignableFrom(internalType))
                return typeof(IPart);
            if (typeof(IComponent).IsAssignableFrom(internalType))
                return typeof(IComponent);
            if (typeof(IDatum).IsAssignableFrom(internalType))
                return typeof(IDatumPlane);
            if (typeof(IDatumAxis).IsAssignableFrom(internalType))
                return typeof(IDatumLine);
            if (typeof(IDatumPoint).IsAssignableFrom(internalType))
                return typeof(IDatumPoint);
            if (typeof(ISketchCurve).IsAssignableFrom(internalType))
                return typeof(IDesignCurve);
            return typeof(object);
        }
    }
}
