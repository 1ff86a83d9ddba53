using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	#region Collection
	/// <summary>
	/// A strongly-typed collection of <see cref="Limit"/> objects.
	/// </summary>
	[Serializable]
	internal sealed class LimitCollection : WithEventsCollection
	{
		SecureLicense _license;
		[NonSerialized]
		int _refCount;
		readonly object _owner;

		public LimitCollection()
		{
		}

		/// <summary>The child limits of <paramref name="owner"/> (a <see cref="Limit"/>).</summary>
		internal LimitCollection(object owner)
		{
			_owner = owner;
		}

		public SecureLicense License
		{
			get { return _license; }
			set
			{
				Limit limit = _owner as Limit;
				if (limit != null && value != limit.License) throw new SecureLicenseException("E_CannotChangeAssociatedLicense");				
				_license = value;
			}
		}

		public object Owner
		{
			get { return _owner; }
		}

		public Limit this[int index]
		{
			get { return List[index] as Limit; }
			set { List[index] = value; }
		}

		public Limit this[Type type]
		{
			get { return FindLimitByType(type, true); }
		}

		public Limit this[string limitId]
		{
			get { return FindLimitById(limitId); }
		}

		/// <summary>
		/// Adds a <see cref="Limit"/> with the specified value to the 
		/// <see cref="LimitCollection"/>.
		/// </summary>
		/// <param name="limit">The <see cref="Limit"/> to add.</param>
		public void Add(Limit limit)
		{
			List.Add(limit);
		}

		/// <summary>
		/// Inserts a <see cref="Limit"/> into the <see cref="LimitCollection"/>.
		/// </summary>
		/// <param name="index">The zero-based index at which limit should be inserted.</param>
		/// <param name="limit">The <see cref="Limit"/> to insert.</param>
		public void Insert(int index, Limit limit)
		{
			List.Insert(index, limit);
		}

		public void Remove(Limit limit)
		{
			List.Remove(limit);
		}

		public void CopyTo(Limit[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(Limit limit)
		{
			return List.IndexOf(limit);
		}

		public bool Contains(Limit limit)
		{
			return List.Contains(limit);
		}

		public void DisposeLimits(bool disposing)
		{
			foreach (Limit limit in this)
			{
				limit.DisposeInternal(disposing);
			}
		}

		protected override void OnChanged(CollectionEventArgs e)
		{
			Limit limit = e.Element as Limit;

			if (e.Action == System.ComponentModel.CollectionChangeAction.Add)
			{
				if (limit._parentCollection == null) limit._parentCollection = this;
				if ((_license != null) && (limit.License != _license)) limit.License = _license;
			}
			else if (e.Action == System.ComponentModel.CollectionChangeAction.Remove)
			{
				if (limit._parentCollection == this) limit._parentCollection = null;
			}

			base.OnChanged(e);
		}

		internal ValidationResult Validate(SecureLicenseContext context)
		{
			foreach (Limit limit in this)
			{
				ValidationResult result = limit.Validate(context);
				limit._wasValidated = true;
				if (result != ValidationResult.Valid) return result;
			}

			return ValidationResult.Valid;
		}

		internal ValidationResult Granted(SecureLicenseContext context)
		{
			foreach (Limit limit in this)
			{
				ValidationResult result = limit.Granted(context);
				if (result != ValidationResult.Valid) return result;
				limit._wasValidated = true;
			}

			return ValidationResult.Valid;
		}

		internal void ResetValidation()
		{
			foreach (Limit limit in this)
			{
				limit._wasValidated = false;
				if (limit.HasChildLimits) limit.Limits.ResetValidation();
			}
		}

		internal PeekResult Peek(SecureLicenseContext context)
		{
			PeekResult peek = PeekResult.Valid;
			foreach (Limit limit in this)
			{
				PeekResult limitPeek = limit.Peek(context);
				if (limitPeek < peek)
				{
					peek = limitPeek;
					if (limitPeek == PeekResult.Invalid) return limitPeek;
				}
			}

			return peek;
		}

		internal void AddRef()
		{
			Interlocked.Increment(ref _refCount);
		}

		internal bool ReleaseRef()
		{
			int count = Interlocked.Decrement(ref _refCount);
			return count <= 0;
		}

		public Limit[] FindLimitsByType(Type limitType, bool includeDerived)
		{
			return FindLimitsByType(limitType, includeDerived, false);
		}

		public Limit[] FindLimitsByType(Type limitType, bool includeDerived, bool filterByState)
		{
			ArrayList list = new ArrayList();
			AddLimitsByType(list, this, limitType, includeDerived, filterByState);
			return (Limit[])list.ToArray(typeof(Limit));
		}

		private static void AddLimitsByType(ArrayList list, LimitCollection limits, Type limitType, bool includeDerived, bool filterbyState)
		{
			foreach (Limit limit in limits)
			{
				if (includeDerived)
				{
					if (limitType.IsAssignableFrom(limit.GetType())) list.Add(limit);
				}
				else
				{
					if (limit.GetType() == limitType) list.Add(limit);
				}
			}

			foreach (Limit limit in limits)
			{
				if (limit.HasChildLimits)
				{
					if (filterbyState && (limit.State != null))
					{
						AddLimitsByType(list, limit.Limits.GetStateLimits(limit.State), limitType, includeDerived, filterbyState);
					}
					else
					{
						AddLimitsByType(list, limit.Limits, limitType, includeDerived, filterbyState);
					}
				}
			}
		}

		public Limit FindLimitByType(Type limitType, bool includeDerived)
		{
			return FindLimitByType(limitType, includeDerived, false);
		}

		public Limit FindLimitByType(Type limitType, bool includeDerived, bool filterByState)
		{
			return FindLimitByType(limitType, includeDerived, filterByState, this);
		}

		private Limit FindLimitByType(Type limitType, bool includeDerived, bool filterByState, LimitCollection limits)
		{
			foreach (Limit limit in limits)
			{
				if (includeDerived)
				{
					if (limitType.IsAssignableFrom(limit.GetType())) return limit;
				}
				else
				{
					if (limitType == limit.GetType()) return limit;
				}
			}

			foreach (Limit limit in limits)
			{
				if (limit.HasChildLimits)
				{
					if (filterByState && (limit.State != null))
					{
						Limit stateLimit = FindLimitByType(limitType, includeDerived, filterByState, limit.Limits.GetStateLimits(limit.State));
						if (stateLimit != null) return stateLimit;
					}
					else
					{
						Limit childLimit = FindLimitByType(limitType, includeDerived, filterByState, limit.Limits);
						if (childLimit != null) return childLimit;
					}
				}
			}

			return null;
		}

		public Limit FindLimitById(string limitId)
		{
			if ((limitId != null) && (limitId.Length > 0) && (limitId[0] == '#'))
			{
				Limit limit = Limit.CreateLimitFromName(limitId.Substring(1));
				if (limit == null) return null;
				return FindLimitByType(limit.GetType(), true);
			}
			return FindLimitById(limitId, this);
		}

		private static Limit FindLimitById(string limitId, LimitCollection limits)
		{
			foreach (Limit limit in limits)
			{
				if (string.Compare(limitId, limit.LimitId, true) == 0) return limit;
			}

			foreach (Limit limit in limits)
			{
				if (limit.HasChildLimits)
				{
					Limit childLimit = FindLimitById(limitId, limit.Limits);
					if (childLimit != null) return childLimit;
				}
			}

			return null;
		}

		public Limit FindLimitByOrdinal(int ordinal)
		{
			int currentOrdinal = 0;
			return FindLimitByOrdinal(ordinal, this, ref currentOrdinal);
		}

		private static Limit FindLimitByOrdinal(int ordinal, LimitCollection limits, ref int currentOrdinal)
		{
			foreach (Limit limit in limits)
			{
				if (currentOrdinal == ordinal) return limit;

				currentOrdinal++;
				if (limit.HasChildLimits)
				{
					Limit childLimit = FindLimitByOrdinal(ordinal, limit.Limits, ref currentOrdinal);
					if (childLimit != null) return childLimit;
				}
			}

			return null;
		}

		public int CalculateOrdinal(Limit limit)
		{
			Check.NotNull(limit, "limit");

			int currentOrdinal = 0;
			return CalculateOrdinal((Limit)limit, this, ref currentOrdinal);
		}

		private static int CalculateOrdinal(Limit searchLimit, LimitCollection limits, ref int currentOrdinal)
		{
			foreach (Limit limit in limits)
			{
				if (limit == (Limit)searchLimit) return currentOrdinal;

				currentOrdinal++;
				if (limit.HasChildLimits)
				{
					int ordinal = CalculateOrdinal(searchLimit, limit.Limits, ref currentOrdinal);
					if (ordinal > -1) return ordinal;
				}
			}
			return -1;
		}

		public IList<Limit> FindStateLimits(string state)
		{
			List<Limit> list = new List<Limit>();

			foreach (Limit limit in this)
			{
				StateLimit stateLimit = limit as StateLimit;
				if (stateLimit == null)
				{
					if (state == null) list.Add(limit);
				}
				else if (stateLimit.States.Contains(state))
				{
					list.Add(stateLimit);
				}
			}

			return list;
		}

		public bool HasStateLimits(string state)
		{
			if (state == null || state.Length == 0) throw new ArgumentNullException("state");

			Limit limit = this.Owner as Limit;
			if (limit != null)
			{
				if (limit.ValidationStates == null || limit.ValidationStates.Count == 0) return false;
				if (!limit.ValidationStates.Contains(state)) throw new SecureLicenseException("E_UnknownValidationState", state, limit.Name);
			}

			foreach (Limit subLimit in this)
			{
				StateLimit stateLimit = subLimit as StateLimit;
				if (stateLimit != null && stateLimit.States.Contains(state)) return true;
			}

			return false;
		}

		private void AddLimits(LimitCollection limits, System.Collections.IEnumerable collection)
		{
			foreach (Limit limit in collection) 
			{
				limits.Add(limit);
			}
		}

		public LimitCollection GetStateLimits(string state)
		{
			if (state == null || state.Length == 0) throw new ArgumentNullException("state");

			Limit limit = this.Owner as Limit;
			if (limit != null)
			{
				if (limit.ValidationStates == null || limit.ValidationStates.Count == 0) return this;
				if (!limit.ValidationStates.Contains(state)) throw new SecureLicenseException("E_UnknownValidationState", state, limit.Name);
			}

			LimitCollection list = new LimitCollection();
			AddLimits(list, FindStateLimits(null));
			AddLimits(list, FindStateLimits(state));
			return list;

		}

		public Limit[] FindExtendableLimits(bool canExtendOnly)
		{
			if (Count == 0) return new Limit[0];

			ArrayList list = new ArrayList();
			AddLimitsByType(list, this, typeof(IExtendableLimit), true, false);

			if (list.Count == 0) return new Limit[0];

			if (canExtendOnly)
			{
				int i = 0;
				while (i < list.Count)
				{
					if (!((IExtendableLimit)list[i]).CanExtend)
					{
						list.RemoveAt(i);
					}
					else i++;
				}
			}
			return list.ToArray(typeof(Limit)) as Limit[];
		}

		public Limit[] FindExtendableLimits()
		{
			return FindExtendableLimits(false);
		}

		public IEnumerable<Limit> Find(Predicate<Limit> predicate)
		{
			if (predicate == null) yield break;

			foreach (Limit limit in this)
			{
				if (predicate(limit)) yield return limit;
				if (limit.HasChildLimits)
				{
					foreach (Limit childLimit in limit.Limits.Find(predicate)) yield return childLimit;
				}
			}
		}
	}

	/// <summary>
	/// A strongly-typed collection of <see cref="string"/> objects.
	/// </summary>
	[Serializable]
	internal class StringCollection : WithEventsCollection
	{
		bool _caseSensitive = false;

		public StringCollection()
		{
		}

		public string this[int index]
		{
			get { return List[index] as string; }
			set { List[index] = value; }
		}

		public bool CaseSensitive
		{
			get { return _caseSensitive; }
			set { _caseSensitive = value; }
		}

		/// <summary>
		/// Adds a <see cref="string"/> with the specified value to the 
		/// <see cref="StringCollection"/>.
		/// </summary>
		/// <param name="item">The <see cref="string"/> to add.</param>
		public int Add(string item)
		{
			return List.Add(item);
		}

		public void AddRange(string[] items)
		{
			if (items == null) return;

			foreach (string item in items)
			{
				Add(item);
			}
		}

		public void AddRange(StringCollection items)
		{
			if (items == null) return;

			foreach (string item in items)
			{
				Add(item);
			}
		}

		/// <summary>
		/// Inserts a <see cref="string"/> into the <see cref="StringCollection"/>.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The <see cref="string"/> to insert.</param>
		public void Insert(int index, string item)
		{
			List.Insert(index, item);
		}

		public void Remove(string item)
		{
			List.Remove(item);
		}

		public void CopyTo(string[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(string item)
		{
			int index = List.IndexOf(item);
			if (_caseSensitive || index >= 0) return index;

			for (index = 0; index < this.Count; index++)
			{
				if (string.Compare(List[index] as string, item, true) == 0) return index;
			}

			return -1;
		}

		public bool Contains(string item)
		{
			return IndexOf(item) >= 0;
		}

		public void WriteToXml(XmlWriter writer, string collectionName, string itemName, string attributeName)
		{
			WriteToXml(writer, collectionName, itemName, attributeName, 0, Count);
		}

		public virtual void WriteToXml(XmlWriter writer, string collectionName, string itemName, string attributeName, int index, int count)
		{
			if (count == 0 || this.Count == 0) return;

			Check.NotNull(writer, "writer");

			if (itemName == null) itemName = "Item";
			if (attributeName == null) attributeName = "value";

			if (collectionName != null) writer.WriteStartElement(collectionName);
			for (int i = index; i < index + count; i++)
			{
				writer.WriteStartElement(itemName);
				writer.WriteAttributeString(attributeName, this[i]);
				writer.WriteEndElement();
			}
			if (collectionName != null) writer.WriteEndElement();
		}

		public virtual bool ReadFromXml(XmlReader reader, string collectionName, string itemName, string attributeName, bool clear)
		{
			Check.NotNull(reader, "reader");

			if (itemName == null) itemName = "Item";
			if (attributeName == null) attributeName = "value";

			if (collectionName != null)
			{
				if (reader.Name != collectionName) return false;
				reader.Read();
			}
			if (clear) this.Clear();

			while (!reader.EOF)
			{
				reader.MoveToContent();
				if (reader.IsStartElement())
				{
					if (reader.Name == itemName)
					{
						string val = reader.GetAttribute(attributeName);
						if (val != null) this.Add(val);

						reader.Read();

						if (collectionName == null) break;
					}
					else reader.Read();
				}
				else
				{
					reader.Read();
					break;
				}
			}

			if ((collectionName != null) && (reader.Name == collectionName)) reader.Read();

			return true;
		}
	}
	#endregion


	#region Limit
	/// <summary>
	/// One condition of a licence. A limit validates (<see cref="Validate"/>), grants (<see cref="Granted"/>) and
	/// peeks (<see cref="Peek"/>) its own condition and then those of its child limits; it reports a failure to the
	/// context, which answers Invalid. Limits are read from and written to the licence's XML, one Limit element each
	/// (its Name in the type attribute, its LimitId in the id attribute, its own values, its child limits).
	/// </summary>
	[Serializable]
	internal abstract class Limit : IDisposable
	{
		SecureLicense _license;
		string _limitId;
		LimitCollection _limits;
		bool _isReadOnly;
		internal LimitCollection _parentCollection;
		[NonSerialized]
		internal bool _wasValidated;

		/// <summary>The limit's kind as the licence's XML names it.</summary>
		public abstract string Name { get; }

		public abstract string Description { get; }

		/// <summary>A short text of the limit's own values (for lists of limits); none here.</summary>
		public virtual string SummaryText
		{
			get { return String.Empty; }
		}

		public SecureLicense License
		{
			get { return _license; }
			set
			{
				_license = value;
				if (_limits != null) _limits.License = value;
			}
		}

		public string LimitId
		{
			get { return _limitId; }
			set
			{
				AssertNotReadOnly();
				if (_limitId == value) return;
				_limitId = value;
				OnChanged("LimitId");
			}
		}

		/// <summary>The collection the limit is in, or null.</summary>
		public LimitCollection ParentCollection
		{
			get { return _parentCollection; }
		}

		/// <summary>
		/// The limit's id among all licences: the licence id and the limit id (or, without one, the limit's
		/// ordinal in the licence, as #n). Values the limit keeps (context items, persistent data) go under it.
		/// </summary>
		public string UniqueId
		{
			get
			{
				string id = _limitId;
				if (string.IsNullOrEmpty(id))
					id = "#" + (_license == null ? -1 : _license.Limits.CalculateOrdinal(this)).ToString();
				return _license == null || _license.LicenseId == null ? id : _license.LicenseId + "." + id;
			}
		}

		/// <summary>The registry key, under the current user's or the machine's root, that holds the limits' persistent data.</summary>
		const string PersistentDataKey = @"Software\ZaltaVex\Licensing\v4";

		private string PersistentDataKeyName
		{
			get { return PersistentDataKey + "\\" + UniqueId.Replace('\\', '_'); }
		}

		/// <summary>The value <paramref name="name"/> the limit stored for the current user, or null.</summary>
		protected object GetPersistentData(string name)
		{
			return GetPersistentData(name, null, PersistentDataLocationType.User);
		}

		/// <summary>
		/// The value <paramref name="name"/> the limit stored, read from the machine's data (Shared), the
		/// user's (User, NotSet) or the machine's and then the user's (SharedOrUser); <paramref name="defaultValue"/>
		/// when none is stored or it cannot be read.
		/// </summary>
		protected object GetPersistentData(string name, object defaultValue, PersistentDataLocationType location)
		{
			RegistryKey[] roots;
			if (location == PersistentDataLocationType.Shared) roots = new RegistryKey[] { Registry.LocalMachine };
			else if (location == PersistentDataLocationType.SharedOrUser) roots = new RegistryKey[] { Registry.LocalMachine, Registry.CurrentUser };
			else roots = new RegistryKey[] { Registry.CurrentUser };

			foreach (RegistryKey root in roots)
			{
				try
				{
					using (RegistryKey key = root.OpenSubKey(PersistentDataKeyName, false))
					{
						object value = key == null ? null : key.GetValue(name);
						if (value != null) return value;
					}
				}
				catch (System.Security.SecurityException) { }
				catch (UnauthorizedAccessException) { }
				catch (System.IO.IOException) { }
			}
			return defaultValue;
		}

		/// <summary>Stores <paramref name="value"/> (an int, a long or a text) as <paramref name="name"/> for the current user; null removes it.</summary>
		protected void SetPersistentData(string name, object value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PersistentDataKeyName))
			{
				if (value == null)
					key.DeleteValue(name, false);
				else if (value is int)
					key.SetValue(name, value, RegistryValueKind.DWord);
				else if (value is long)
					key.SetValue(name, value, RegistryValueKind.QWord);
				else
					key.SetValue(name, value.ToString(), RegistryValueKind.String);
			}
		}

		/// <summary>The child limits, validated after this limit's own condition.</summary>
		public LimitCollection Limits
		{
			get
			{
				if (_limits == null)
				{
					_limits = new LimitCollection(this);
					_limits.License = _license;
					if (_isReadOnly) _limits.MakeReadOnly();
				}
				return _limits;
			}
		}

		public bool HasChildLimits
		{
			get { return _limits != null && _limits.Count > 0; }
		}

		/// <summary>Whether validating the limit may need the user (show a form): here, whether a child limit may.</summary>
		public virtual bool IsGui
		{
			get
			{
				if (!HasChildLimits) return false;
				foreach (Limit limit in _limits)
				{
					if (limit.IsGui) return true;
				}
				return false;
			}
		}

		/// <summary>The validation states the limit can be in; none unless a limit has states.</summary>
		public virtual IList<string> ValidationStates
		{
			get { return null; }
		}

		/// <summary>The validation state the limit is in; none unless a limit has states.</summary>
		public virtual string State
		{
			get { return null; }
		}

		public bool IsReadOnly
		{
			get { return _isReadOnly; }
		}

		/// <summary>Throws when the licence is of a format older than <paramref name="version"/>, which the limit needs.</summary>
		protected void AssertVersion(Version version)
		{
			if (_license != null && _license.Version < version)
				throw new SecureLicenseException("E_LimitRequiresVersion", Name, version);
		}

		protected void AssertNotReadOnly()
		{
			if (_isReadOnly) throw new SecureLicenseException("E_ReadOnlyObject", Name);
		}

		/// <summary>Tells that a value changed: the licence it belongs to no longer holds what was read.</summary>
		protected void OnChanged(string property)
		{
			_wasValidated = false;
		}

		/// <summary>Tells that a collection the limit holds (named <paramref name="property"/>) changed.</summary>
		protected void OnCollectionChanged(object sender, string property, CollectionEventArgs e)
		{
			OnChanged(property);
		}

		protected internal virtual void MakeReadOnly()
		{
			_isReadOnly = true;
			if (_limits != null)
			{
				_limits.MakeReadOnly();
				foreach (Limit limit in _limits) limit.MakeReadOnly();
			}
		}

		/// <summary>Validates the child limits; a limit validates its own condition before it calls this.</summary>
		public virtual ValidationResult Validate(SecureLicenseContext context)
		{
			return HasChildLimits ? _limits.Validate(context) : ValidationResult.Valid;
		}

		/// <summary>Grants the child limits; a limit grants its own condition before it calls this.</summary>
		public virtual ValidationResult Granted(SecureLicenseContext context)
		{
			return HasChildLimits ? _limits.Granted(context) : ValidationResult.Valid;
		}

		/// <summary>What validating would give, without reporting: here, what the child limits give.</summary>
		public virtual PeekResult Peek(SecureLicenseContext context)
		{
			return HasChildLimits ? _limits.Peek(context) : PeekResult.Valid;
		}

		/// <summary>Writes the limit's own values as attributes of its Limit element; false when it cannot.</summary>
		protected virtual bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			return true;
		}

		/// <summary>Reads the Limit element the reader stands on: the limit's own values and its child limits.</summary>
		protected virtual bool ReadFromXml(XmlReader reader)
		{
			return ReadChildLimits(reader);
		}

		/// <summary>
		/// Reads the child Limit elements of the element the reader stands on and moves the reader past its end;
		/// other children are skipped. False when a child limit cannot be read.
		/// </summary>
		protected bool ReadChildLimits(XmlReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Read();
				return true;
			}
			reader.Read();
			while (!reader.EOF)
			{
				if (reader.IsStartElement())
				{
					if (reader.Name == "Limit")
					{
						if (!ReadChildLimit(reader)) return false;
					}
					else reader.Skip();
				}
				else
				{
					reader.Read();
					break;
				}
			}
			return true;
		}

		/// <summary>Reads the Limit element the reader stands on as a new child limit. False for an unknown kind.</summary>
		protected bool ReadChildLimit(XmlReader reader)
		{
			Limit limit = CreateLimitFromName(reader.GetAttribute("type"));
			if (limit == null) return false;
			limit._limitId = reader.GetAttribute("id");
			Limits.Add(limit);
			return limit.ReadFromXml(reader);
		}

		/// <summary>A new limit of the kind whose <see cref="Name"/> is <paramref name="name"/>, or null.</summary>
		public static Limit CreateLimitFromName(string name)
		{
			if (name == null || name.Length == 0) return null;
			foreach (Type type in typeof(Limit).Assembly.GetTypes())
			{
				if (type.IsAbstract || !typeof(Limit).IsAssignableFrom(type)) continue;
				ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (constructor == null) continue;
				Limit limit = (Limit)constructor.Invoke(null);
				if (string.Compare(limit.Name, name, true) == 0) return limit;
				limit.Dispose();
			}
			return null;
		}

		internal void DisposeInternal(bool disposing)
		{
			if (_limits != null) _limits.DisposeLimits(disposing);
			Dispose(disposing);
		}

		public void Dispose()
		{
			DisposeInternal(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
	#endregion

}
