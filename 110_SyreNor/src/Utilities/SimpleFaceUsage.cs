/*
 * Presents a body's faces, or a chosen subset of them, as a read-only dictionary in which every
 * contained face maps to a FaceUsageInfo built with both flags false. Membership comes from a
 * fixed face set given at construction or, when none was given, from whether a face belongs to the
 * body. Lookups, Keys and Count all go through that choice of source; mutators throw
 * Error.ReadOnly, and enumeration, Values, Contains and CopyTo throw a not-implemented error.
 */
using System;
using System.Collections.Generic;
using SyreNor.TransferComponents;
using OblaLio;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;

namespace SyreNor.Utilities
{
	internal class SimpleFaceUsage : IDictionary<Face, FaceUsageInfo>
	{
		readonly Body body;

		readonly Set<Face> faces;

		public SimpleFaceUsage(Body body)
		{
			this.body = body;
			// A null face set selects body mode: ContainsKey then compares each face's Body, and
			// Keys and Count come from body.Faces.
			faces = null;
		}

		public SimpleFaceUsage(Body body, ICollection<Face> faces)
		{
			this.body = body;
			this.faces = new Set<Face>(faces);
		}

		void IDictionary<Face, FaceUsageInfo>.Add(Face key, FaceUsageInfo faceUsageInfo) { throw Error.ReadOnly; }

		public bool ContainsKey(Face key)
		{
			if (faces != null)
			{
				return faces.Contains(key);
			}
			else
			{
				return key.Body == body;
			}
		}

		public ICollection<Face> Keys
		{
			get
			{
				// The local is typed as ICollection<Face> so that the ?? fallback to body.Faces
				// has one common type.
				ICollection<Face> localfaces = faces;
				return localfaces ?? body.Faces;
			}
		}

		bool IDictionary<Face, FaceUsageInfo>.Remove(Face key) { throw Error.ReadOnly; }

		public bool TryGetValue(Face key, out FaceUsageInfo value)
		{
			if (ContainsKey(key))
			{
				// A fresh value with both flags false is built on each successful lookup; nothing
				// is stored per face.
				value = new FaceUsageInfo(false, false);
				return true;
			}
			else
				return TryGetHelper.Failed<FaceUsageInfo>(out value);
		}

		ICollection<FaceUsageInfo> IDictionary<Face, FaceUsageInfo>.Values { get { throw Error.NotImplementedException(this); } }

		public FaceUsageInfo this[Face key]
		{
			get
			{
				FaceUsageInfo value;
				if (TryGetValue(key, out value))
					return value;
				throw new KeyNotFoundException();
			}
			set { throw Error.ReadOnly; }
		}

		void ICollection<KeyValuePair<Face, FaceUsageInfo>>.Add(KeyValuePair<Face, FaceUsageInfo> item) { throw Error.ReadOnly; }

		void ICollection<KeyValuePair<Face, FaceUsageInfo>>.Clear() { throw Error.ReadOnly; }

		bool ICollection<KeyValuePair<Face, FaceUsageInfo>>.Contains(KeyValuePair<Face, FaceUsageInfo> item) { throw Error.NotImplementedException(this); }

		void ICollection<KeyValuePair<Face, FaceUsageInfo>>.CopyTo(KeyValuePair<Face, FaceUsageInfo>[] array, int arrayIndex) { throw Error.NotImplementedException(this); }

		public int Count
		{
			get { return Keys.Count; }
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		bool ICollection<KeyValuePair<Face, FaceUsageInfo>>.Remove(KeyValuePair<Face, FaceUsageInfo> item) { throw Error.ReadOnly; }

		IEnumerator<KeyValuePair<Face, FaceUsageInfo>> IEnumerable<KeyValuePair<Face, FaceUsageInfo>>.GetEnumerator() { throw Error.NotImplementedException(this); }

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { throw Error.NotImplementedException(this); }
	}
}
