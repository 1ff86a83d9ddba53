using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using OblaLio;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
	#region Definition_v1_RC17

	/// <summary>
	/// <para>This class provides the serialization proxy for the <see cref="OblaLio.Definition"/> class.</para>
	/// <para>Version 1 is based on the OblaLio.Serialization.Definition_v1_RC17.</para>
	/// </summary>
	class Definition_v1 : DeserializationProxy, IDeserializationProxy
	{
		/// <summary>
		/// Default constructor for serialization.
		/// </summary>		
		public Definition_v1()
		{
		}
		
		/// <see cref="OblaLio.Serialization.IDeserializationProxy.Deserialize"/>
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			// Parent and child ids are read only when hierarchical saving is turned off, because
			// otherwise they were never written and stay empty.
			GetValue<ObjectId>(info, "id", out id);
			GetValue<ObjectId>(info, "updateState", out updateState);
			
			if (!Definition.SaveChildrenHierarchically)
			{
				GetValue<ObjectId>(info, "parentId", out parentId);
				GetValue<ObjectId[]>(info, "childIds", out childIds);
			}
			
			// This call is removed in non-DEBUG builds, so it must have no effects that release
			// builds rely on.
			DebugLogSuspectData(info);
		}

		[Conditional("DEBUG")]
		void DebugLogSuspectData(SerializationInfo info)
		{
			// Diagnostics must never make deserialization fail, so every exception is swallowed.
			try
			{
				System.Text.StringBuilder sb = null;
				
				// The message text is built only when something is wrong, and each new problem
				// goes on its own line.
				if (id.IsEmpty)
				{
					if ( sb == null ) sb = new System.Text.StringBuilder();
					if ( sb.Length > 0 ) sb.AppendLine();
					sb.AppendFormat("Failed to deserialize id in doc {0}", XmlSerializationDebugHelper.CurrentDebugSerializationFileName);
				}
				
				if (updateState.IsEmpty)
				{
					if ( sb == null ) sb = new System.Text.StringBuilder();
					if ( sb.Length > 0 ) sb.AppendLine();
					sb.AppendFormat("Failed to deserialize updateState for id {0}, doc {1}", id, XmlSerializationDebugHelper.CurrentDebugSerializationFileName);
				}
				
				if (sb != null)
				{
					sb.AppendLine();
					XmlSerializationDebugHelper.AppendSerializationInfoDump(sb, info, "   ", "Dump of serialization info: ");
					Debug.WriteLine(sb.ToString());
				}
			}
			catch (Exception)
			{
			}
		}

		/// <see cref="OblaLio.Serialization.IDeserializationProxy.SetObjectData"/>
		public void SetObjectData(object obj)
		{
			((Definition)obj).SetObjectData(this);
		}
		
		/// <see cref="OblaLio.Serialization.IDeserializationProxy.GetRealObject"/>
		public object GetRealObject()
		{
			// Definitions are completed in place through SetObjectData, so this proxy never
			// supplies a replacement object.
			throw new InvalidOperationException();
		}

		// ================================================================================================
		// Data members
		// ================================================================================================

		internal ObjectId id;
		internal ObjectId updateState;
		
		// SSD - 30506 - Only write these fields if hierarchical saving is disabled.  Otherwise
		// the expense of writing these fields is too great and the fields will never be cleared again.
		internal ObjectId parentId;
		internal ObjectId[] childIds;
	}
	
	#endregion
}
