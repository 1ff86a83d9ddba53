using System;

using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	namespace SheetMetal
	{
		/// <summary>
		/// Sheetmetal object with additional parameters of particular type
		/// </summary>
		/// <typeparam name="TEnum">Type of enum to support range of parameters based of type</typeparam>
		public abstract class SheetMetalObjectWithParameters<TEnum> :
			SheetMetalObject,
			ISheetMetalObjectWithParameters<TEnum>  where TEnum : struct
		{
			/// <summary>
			/// Sheetmetal object with parameters
			/// </summary>
			/// <param name="context">Evaluation context.</param>
			/// <param name="def">Definition.</param>
			protected internal SheetMetalObjectWithParameters(IEvalContext context, ISheetMetalObjectWithParametersDef<TEnum> def)
				: base(context, def)
			{

			}

			/// <summary>
			/// Create an occurrence of this object.
			/// </summary>
			/// <returns>A new occurrence.</returns>
			public override IOccurrence CreateOccurrence(IInstance instance)
			{
				// The cast assumes the instance is a transform instance; any other kind throws.
				return new SheetMetalObjectWithParametersOcc<TEnum>((ITransformInstance)instance, this);
			}

			/// <summary>
			/// Moniker to the object at the other end, given the evaluation context.
			/// </summary>
			/// <param name="sourceContext">Evaluation context.</param>
			/// <returns>Moniker.</returns>
			public new IMoniker<ISheetMetalObjectWithParameters<TEnum>> GetTargetMoniker(IEvalContext sourceContext)
			{
				return base.GetMoniker<ISheetMetalObjectWithParameters<TEnum>>(sourceContext);
			}
            /// <summary>
            /// A moniker to this object.
            /// </summary>
			public new IMoniker<ISheetMetalObjectWithParameters<TEnum>> Moniker
			{
				get
				{
					// The moniker is built from this object's own evaluation context.
					return base.GetMoniker<ISheetMetalObjectWithParameters<TEnum>>(this.Context);
				}
			}
            /// <summary>
            /// Definition of the object.
            /// </summary>
			public new ISheetMetalObjectWithParametersDef<TEnum> Definition
			{
				get
				{
					// The cast holds because the constructor only accepts a definition with
					// parameters.
					return (ISheetMetalObjectWithParametersDef<TEnum>)base.Definition;
				}
			}
            /// <summary>
            /// Parent of the object
            /// </summary>
			public new IPart Parent
			{
				get
				{
					return base.Parent;
				}
				set
				{
					base.Parent = value;
				}
			}

			/// <summary>
			/// Gets the parameters list. The parameters' index accessor can be used to retrieve values specific to parameter.
			/// </summary>
			public SheetMetalObjectParameterList<TEnum> Parameters { get { return new SheetMetalObjectParameterList<TEnum>(this.Definition.ParameterMap, true); } }

			/// <summary>
			/// Try to get the value for a parameter.
			/// </summary>
			/// <param name="paramType">Parameter type to created query.</param>
			/// <param name="value">Output value.</param>
			/// <returns>True if value was found for the parameter, otherwise false.</returns>
			public bool TryGetParameter(TEnum paramType, out ISheetMetalObjectParameterValue value)
			{
				// Reads, writes and replacements all go to the definition, so they share its undo
				// backups.
				return this.Definition.TryGetParameterValue(paramType, out value);
			}

			/// <summary>
			/// Sets the parameter value for the given parameter type.
			/// </summary>
			/// <param name="paramType">Parameter type.</param>
			/// <param name="value">Parameter value.</param>
			public void SetParameter(TEnum paramType, ISheetMetalObjectParameterValue value)
			{
				this.Definition.SetParameterValue(paramType, value);
			}

			/// <summary>
			/// Replace the parameter list with the one passed in.
			/// </summary>
			public void ReplaceParameters(SheetMetalObjectParameterList<TEnum> parameters)
			{
				this.Definition.ReplaceParameters(parameters);
			}

		}

		/// <summary>
		/// Occurrence of a sheetmetal object with parameters.
		/// </summary>
		/// <typeparam name="TEnum">Parameter type for object parameters</typeparam>
		public class SheetMetalObjectWithParametersOcc<TEnum> :
			SheetMetalObjectOcc,
			ISheetMetalObjectWithParametersOcc<TEnum> where TEnum : struct
		{
			/// <summary>
			/// Create an occurrence of a sheetmetal object with parameters
			/// </summary>
			/// <param name="instance">Transform instance.</param>
			/// <param name="original">Original sheetmetal object.</param>
			public SheetMetalObjectWithParametersOcc(ITransformInstance instance, ISheetMetalObjectWithParameters<TEnum> original)
				: base(instance, original)
			{ }

			/// <summary>
			/// Original associated with the occurrence
			/// </summary>
			public new ISheetMetalObjectWithParameters<TEnum> Original
			{
				get { return (ISheetMetalObjectWithParameters<TEnum>)base.Original; }
			}

			/// <summary>
			/// Master associated with the occurrence
			/// </summary>
			public new ISheetMetalObjectWithParameters<TEnum> Master
			{
				get { return (ISheetMetalObjectWithParameters<TEnum>)base.Master; }
			}

			/// <summary>
			/// Moniker to the object at the other end, given the evaluation context.
			/// </summary>
			/// <param name="sourceContext">Evaluation context.</param>
			/// <returns>Moniker.</returns>
			public new IMoniker<ISheetMetalObjectWithParameters<TEnum>> GetTargetMoniker(IEvalContext sourceContext)
			{
				return this.GetMoniker<ISheetMetalObjectWithParameters<TEnum>>(sourceContext);
			}

			/// <summary>
			/// A moniker to this occurrence.
			/// </summary>
			public new IMoniker<ISheetMetalObjectWithParameters<TEnum>> Moniker
			{
				get
				{
					return this.GetMoniker<ISheetMetalObjectWithParameters<TEnum>>(this.Context);
				}
			}
            /// <summary>
			/// Sheetmetal object with parameters definition for this occurrence.
			/// </summary>
			public new ISheetMetalObjectWithParametersDef<TEnum> Definition
			{
				get { return (ISheetMetalObjectWithParametersDef<TEnum>)base.Definition; }
			}
            /// <summary>
            /// The parent part of this occurrence.
            /// </summary>
			public new IPart Parent
			{
				get
				{
					return base.Parent;
				}
				set
				{
					// An occurrence's parent comes from its master and cannot be reassigned; the
					// setter always throws.
					throw ErrorNotSupported;
				}
			}

            /// <summary>
            /// Create an occurrence of this object.
            /// </summary>
            /// <returns>A new occurrence.</returns>
			public override IOccurrence CreateOccurrence(IInstance instance)
			{
				// Occurrences can be nested, so the new occurrence is built over this one rather
				// than over the master.
				return new SheetMetalObjectWithParametersOcc<TEnum>((ITransformInstance)instance, this);
			}

			/// <summary>
			/// Gets the parameters list. The parameters' index accessor can be used to retrieve values specific to parameter.
			/// </summary>
			public SheetMetalObjectParameterList<TEnum> Parameters { get { return this.Master.Parameters; } }

			/// <summary>
			/// Try to get the value for a parameter.
			/// </summary>
			/// <param name="paramType">Parameter type to created query.</param>
			/// <param name="value">Output value.</param>
			/// <returns>True if value was found for the parameter, otherwise false.</returns>
			public bool TryGetParameter(TEnum paramType, out ISheetMetalObjectParameterValue value)
			{
				return this.Master.TryGetParameter(paramType, out value);
			}
			/// <summary>
			/// Sets the parameter value for the given parameter type.
			/// </summary>
			/// <param name="paramType">Parameter type.</param>
			/// <param name="value">Parameter value.</param>
			public void SetParameter(TEnum paramType, ISheetMetalObjectParameterValue value)
			{
				// Setting through an occurrence changes the master's definition, so every other
				// occurrence of the same master changes too.
				this.Master.SetParameter(paramType, value);
			}

			/// <summary>
			/// Replace the parameter list with the one passed in.
			/// </summary>
			public void ReplaceParameters(SheetMetalObjectParameterList<TEnum> parameters)
			{
				// Replacing through an occurrence also goes to the master, with the same undo
				// backup as a direct call.
				this.Master.ReplaceParameters(parameters);
			}
		}
	}
}
