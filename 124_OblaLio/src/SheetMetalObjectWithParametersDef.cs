using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	namespace SheetMetal
	{
		/// <summary>
		/// Serializable sheet metal object definition with user parameters
		/// </summary>
		/// <typeparam name="TEnum">Enum type</typeparam>
		[Serializable]
		public abstract class SheetMetalObjectWithParametersDef<TEnum> : SheetMetalObjectDef, ISerializable, IDefinitionWithCopyContents, ISheetMetalObjectWithParametersDef<TEnum>  where TEnum :struct
		{
			Dictionary<ExtensibleEnum<TEnum>, ISheetMetalObjectParameterValue> objectParameterMap;

			#region ISerializable Support

			/// <summary>
			/// Initializes a serialization proxy for this instance during deserialization.
			/// </summary>
			/// <param name="proxy">Deserialization proxy.</param>
			protected internal SheetMetalObjectWithParametersDef(IDeserializationProxy proxy)
				: base(proxy) { }

			/// <summary>
			/// Populates a SerializationInfo with the data needed to serialize the target object.
			/// </summary>
			/// <param name="info">Serialization info.</param>
			/// <param name="context">Streaming context (unused).</param>
			public virtual void GetObjectData(
				SerializationInfo info,
				StreamingContext context)
			{
				// Base fields are written first so the saved record holds the whole definition,
				// not just the parameter map.
				base.GetObjectData(info, context);
				// The map is saved as an array, not as a live dictionary, so loading rebuilds it
				// through the proxy type set below.
				info.AddValue("objectParameterMap", ArrayHelper.Create(objectParameterMap));

				// Loading goes through the versioned proxy type, so a change to the saved layout
				// needs a new proxy type rather than an edit to this one.
				DeserializationProxy.SetType(
					info, typeof(SheetMetalObjectWithParametersDef_v1<TEnum>));
			}

			internal void SetObjectData(SheetMetalObjectWithParametersDef_v1<TEnum> data)
			{
				// Loading copies the proxy's map onto this instance instead of keeping the proxy's
				// dictionary.
				DictionaryHelper.CopyDictionaryOnto(data.objectParameterMap, ref this.objectParameterMap);
			}
			#endregion
			/// <summary>
			/// Sheetmetal object definition
			/// </summary>
			/// <param name="parent">Parent part</param>
			/// <param name="parameterMap">Parameter dictionary</param>
			public SheetMetalObjectWithParametersDef(IPartDef parent, IDictionary<TEnum, ISheetMetalObjectParameterValue> parameterMap)
				: base(parent)
			{
				// The caller's plain enum keys are copied into an extensible-key dictionary, so
				// later changes to the caller's dictionary do not reach this definition.
				ExtensibleEnum<TEnum>.CopyDictionaryToExtensibleDictionary(parameterMap, ref this.objectParameterMap);
			}

			/// <summary>
			/// Copy constructor
			/// </summary>
			/// <param name="other">Other sheetmetalObject to copy from.</param>
			protected SheetMetalObjectWithParametersDef(SheetMetalObjectWithParametersDef<TEnum> other)
				: base(other)
			{
				DictionaryHelper.CopyDictionaryOnto(other.objectParameterMap, ref this.objectParameterMap);
			}

			/// <summary>
			/// Copies the contents from the other definition into this one.
			/// </summary>
			/// <param name="other">Other object to copy from.</param>
			public virtual void CopyContents(IDefinitionWithCopyContents other)
			{
				SheetMetalObjectWithParametersDef<TEnum> otherObject = other as SheetMetalObjectWithParametersDef<TEnum>;

				if (otherObject == null)
				{
					// Any other definition type is ignored without error and without a backup.
					return;
				}
				// Backup runs before the map is swapped so undo can restore the earlier
				// parameters.
				this.Backup();
				// This copies the other definition's dictionary rather than sharing it, so later
				// edits through either definition stay separate.
				DictionaryHelper.CopyDictionaryOnto(otherObject.objectParameterMap, ref this.objectParameterMap);
			}

			/// <summary>
			/// An evaluation of the object associated with the evaluation context.
			/// </summary>
			/// <param name="context">Evaluation context.</param>
			/// <returns>Sheetmetal object evaluation</returns>
			public new ISheetMetalObjectWithParameters<TEnum> GetEvaluation(IEvalContext context)
			{
				return (SheetMetalObjectWithParameters<TEnum>)base.GetEvaluation(context);
			}

			// for upgrading from form parameters
			/// <summary>
			/// Convert the form parameters to corresponding object parameters.
			/// </summary>
			/// <param name="oldParameterMap">Old Parameter map to convert from.</param>
			protected void UpgradeFormParameterMapToObjectParameterMap(Dictionary<ExtensibleEnum<TEnum>, ISheetMetalFormParameterValue> oldParameterMap )
			{
				// Only angle and length form values are carried over; any other value type is
				// dropped without notice.
				foreach (var keyValue in oldParameterMap)
				{
					SheetMetalFormAngleParameterValue angleParameter = keyValue.Value as SheetMetalFormAngleParameterValue;
					if (angleParameter != null)
					{
						// Add throws on a key already present, so this is meant to run on a map
						// that does not yet hold these keys.
						objectParameterMap.Add(keyValue.Key, new SheetMetalObjectAngleParameterValue(angleParameter.Value));
					}
					else
					{
						SheetMetalFormLengthParameterValue lengthParameter = keyValue.Value as SheetMetalFormLengthParameterValue;
						if(lengthParameter!=null)
						{
							objectParameterMap.Add(keyValue.Key, new SheetMetalObjectLengthParameterValue(lengthParameter.Value));
						}
					}
				}
			}

			/// <summary>
			/// Object parameter map associated with this definition
			/// </summary>
			public IDictionary<ExtensibleEnum<TEnum>, ISheetMetalObjectParameterValue> ParameterMap
			{
				get
				{
					// The live dictionary is returned, so edits made through it skip Backup and
					// cannot be undone.
					return this.objectParameterMap;
				}
			}

			/// <summary>
			/// Try to get object parameter value for a given parameter type
			/// </summary>
			/// <param name="paramType">Enum type.</param>
			/// <param name="value">Return value.</param>
			/// <returns>Returns if value was found</returns>
			public bool TryGetParameterValue(TEnum paramType, out ISheetMetalObjectParameterValue value)
			{
				// The plain enum key is passed where an extensible key is stored, which relies on
				// a conversion from TEnum.
				return objectParameterMap.TryGetValue(paramType, out value);
			}

			/// <summary>
			/// Set object parameter value for a given parameter type
			/// </summary>
			/// <param name="paramType">Enum type.</param>
			/// <param name="value">Value to set.</param>
			public void SetParameterValue(TEnum paramType, ISheetMetalObjectParameterValue value)
			{
				// Backup comes before the write so the change can be undone; the indexer adds a
				// missing key or overwrites an existing one.
				this.Backup();
				objectParameterMap[paramType] = value;
			}

			/// <summary>
			/// Replace all parameters with the new ones
			/// </summary>
			/// <param name="parameters">New parameters list</param>
			public void ReplaceParameters(SheetMetalObjectParameterList<TEnum> parameters)
			{
				// Backup must come before Clear, or undo would only see the emptied map.
				this.Backup();
				objectParameterMap.Clear();

				foreach (var item in parameters.AsReadOnlyDictionary)
				{
					// Each value is cloned so the definition owns its own copies; this cast throws
					// if a value does not implement the clone interface.
					objectParameterMap.Add(item.Key, ((ICloneable<ISheetMetalObjectParameterValue>)item.Value).Clone());
				}
			}

		}
	}
}
