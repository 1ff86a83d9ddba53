/*
 * Defines a surface from an expression bundle plus named numeric parameters and saves it through a
 * versioned path. GetObjectData writes the bundle and the parameters as ParameterNameValue pairs
 * and redirects the stored type to EquationSurfaceInfoDef_v1, whose data SetObjectData later
 * copies back in. The Bundle and Parameters setters call Backup before any real change, Clone goes
 * through the copy constructor, and CreateEvaluation supplies the EquationSurfaceInfo that
 * GetEvaluation casts to.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security;

namespace OblaLio
{
	[Serializable]
	public class EquationSurfaceInfoDef : WrapperDef, ISerializable, IEquationSurfaceInfoDef, IWrapperDef, IDefinition, ICloneable
	{
		private IExpressionBundle bundle;

		private IList<Tuple<string, double>> parameters;

		/// <summary>
		/// Scratch list reused by GetObjectData; it is cleared and refilled on each save, so it
		/// only reflects the last save.
		/// </summary>
		private IList<ParameterNameValue> proxy = new List<ParameterNameValue>();

		protected internal EquationSurfaceInfoDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("bundle", bundle);
			proxy.Clear();
			// Tuples become ParameterNameValue pairs for storage; parameters must be set here,
			// since it is enumerated.
			foreach (var p in parameters)
			{
				var p2 = new ParameterNameValue();
				p2._name = p.Item1;
				p2._value = p.Item2;
				proxy.Add(p2);
			}
			info.AddValue("parametersSaveProxy", proxy);
			DeserializationProxy.SetType(info, typeof(EquationSurfaceInfoDef_v1));
		}

		internal void SetObjectData(EquationSurfaceInfoDef_v1 data)
		{
			// Copies the bundle and list from the deserialized data rather than keeping them, so
			// the definition owns its own instances.
			bundle = ((data.bundle as ExpressionBundle).Copy());
			parameters = ListHelper.Copy<Tuple<string, double>>(data.parameters);
		}

        public IExpressionBundle Bundle 
        {
			get => bundle;
            set
            {
                // Assigning the reference already held returns early without Backup; otherwise
                // Backup runs while the old value is still in place. Parameters follows the same
                // rule.
                if (value == bundle)
                {
                    return;
                }
                Backup();
                bundle = value;
			}
        }
        public IList<Tuple<string, double>> Parameters
        {
            get => parameters;
			set
			{
				if (value == parameters)
				{
					return;
				}
				Backup();
				parameters = value;
			}
		}

		public EquationSurfaceInfoDef(IPartDef parent, INominalFaceDef subject, IExpressionBundle _bundle, IList<Tuple<string, double>> _parameters)
			: base(parent, subject)
		{
			// Keeps the given list and bundle references as they are, without copying.
			parameters = _parameters;
			bundle = _bundle;
		}

		/// <summary>
		/// The bundle is carried over and the parameters are copied into a new list.
		/// </summary>
		protected EquationSurfaceInfoDef(EquationSurfaceInfoDef other)
			: base(other)
		{
			// Goes through the Bundle setter, so Backup runs here unless other's bundle is null,
			// which is the field's starting value.
			Bundle = other.Bundle;
			parameters = other.parameters == null ? null : ListHelper.Copy<Tuple<string, double>>(other.parameters);
		}

		public IEquationSurfaceInfo GetEvaluation(IEvalContext context)
		{
			return (IEquationSurfaceInfo)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new EquationSurfaceInfo(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new EquationSurfaceInfoDef(this);
		}

		[Serializable]
		public class ParameterNameValue
		{
			public string _name;
			public double _value;

			public ParameterNameValue()
			{

			}

			public ParameterNameValue(string name, double value)
			{
				_name = name;
				_value = value;
			}
		}
	}
}
