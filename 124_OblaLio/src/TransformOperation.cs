/*
 * Provides a move operation that applies a matrix to its targets, plus the value info naming that
 * parameter. MatchOperation accepts only a configuration's last operation wrapper, and only when
 * it is a move sharing at least one target moniker. Apply groups the targets by their transform
 * from master and conjugates the new matrix by each group's transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Configurations;
using OblaLio.Geometry;

namespace OblaLio
{
	class TransformValueInfo : IValueInfo
	{
		public string LongName
		{
			get { return "Transformation"; }
		}

		public string ShortName
		{
			get { throw new NotImplementedException(); }
		}

		public string Format(object value, IEvalSpace valueContext)
		{
			throw new NotImplementedException();
		}

		public bool TryParse(string valueString, IEvalSpace valueContext, out object value)
		{
			throw new NotImplementedException();
		}

		public string ErrorText
		{
			get { throw new NotImplementedException(); }
		}

		public object ConvertTo(object systemValue, IEvalSpace valueContext)
		{
			throw new NotImplementedException();
		}

		public object ConvertFrom(object userValue, IEvalSpace valueContext)
		{
			throw new NotImplementedException();
		}

		public int Compare(object valueA, object valueB)
		{
			throw new NotImplementedException();
		}

		public bool IsValid(object value)
		{
			throw new NotImplementedException();
		}

		public Type TypeConverterType
		{
			get { throw new NotImplementedException(); }
		}

		public Type TypeEditorType
		{
			get { throw new NotImplementedException(); }
		}
	}

	[Serializable]
	public class TransformOperation : IOperation
	{
		public static IOperationWrapper MatchOperation(IConfiguration configuration, ICollection<IEvaluation> targets)
		{
			var wrapper = configuration.GetChildren<IOperationWrapper>().LastOrDefault();
			if (wrapper == null)
				return null;

			if (!(wrapper.Operation is TransformOperation))
				return null;

			if (!wrapper.Targets.Select(t => t.Moniker).Intersect(targets.Select(t => t.Moniker)).Any())
				return null;

			return wrapper;
		}

		public string Name
		{
			get { return "Move"; }
		}

		public System.Collections.Generic.IList<IValueInfo> ParameterInfos
		{
			get { return new TransformValueInfo[] { new TransformValueInfo() }; }
		}

		public void Apply(ICollection<IEvaluation> targets, object[] parameters)
		{
			if (parameters.Length != 1)
				throw new ArgumentException();

			Matrix newTransform = parameters[0] as Matrix;
			if (newTransform == null)
				throw new ArgumentException();

			// Duplicates are kept, so a master reached through occurrences with different
			// transforms is transformed once per group.
			ObjectsGroupedByComponentTransformDictionary objectsGrouped = new ObjectsGroupedByComponentTransformDictionary();
			objectsGrouped.AddRange(targets, false);

			foreach (KeyValuePair<Matrix, Dictionary<IEvaluation, IOccurrence>> kvp in objectsGrouped)
			{
				Matrix invOldTransform = kvp.Key;
				// The matrix is computed once per group as the key's inverse times the new matrix
				// times the key. For targets that are not occurrences the key is Matrix.Identity,
				// so they receive the new matrix unchanged.
				Matrix transform = (invOldTransform.Inverse * newTransform * invOldTransform);
				foreach (var objTOcc in kvp.Value)
				{
					// The dictionary key is the master, so an occurrence target moves its master
					// rather than itself. A master that is not ITransformable throws after earlier
					// groups were already transformed.
					ITransformable transformable = objTOcc.Key as ITransformable;
					if (transformable == null)
						throw new ArgumentException();

					transformable.Transform(transform);
				}
			}
		}
	}
}
