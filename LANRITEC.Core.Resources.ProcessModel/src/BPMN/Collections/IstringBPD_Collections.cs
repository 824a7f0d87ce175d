/*
 * Declares, for each kind of BPMN object, a trio of contracts of the same shape as the members
 * BP_RoleCollection implements. The first is a read-only collection contract: count,
 * synchronization, copying out typed entries and a typed enumerator. The second is a string-keyed
 * dictionary contract that extends it. The third is an enumerator contract exposing typed Current,
 * Entry, Key and Value. Only the grouping kind adds a fourth, list-style contract addressed by
 * position. The kinds differ only in their entry, enumerator and value types, and in the namespace
 * each value type comes from.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only part of the artifact contract: enough to count entries, lock on SyncRoot and copy
	/// them out, with no member that changes them.
	/// </summary>
	public interface IstringBPD_ArtifactCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		/// <summary>
		/// Starts writing at arrayIndex; in BP_RoleCollection the matching member fills one slot
		/// per entry from there on.
		/// </summary>
		void CopyTo(stringBPD_ArtifactEntry[] array, int arrayIndex);
		IstringBPD_ArtifactEnumerator GetEnumerator();
	}

	/// <summary>
	/// Adds the string-keyed read and write members; because it extends the collection contract, a
	/// dictionary can be passed wherever only counting, copying or enumerating is needed.
	/// </summary>
	public interface IstringBPD_ArtifactDictionary: IstringBPD_ArtifactCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Declares both an indexer setter and Add; in BP_RoleCollection these differ on an
		/// existing key, where the setter replaces the value and Add throws.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact this[string key] { get; set; }
		/// <summary>
		/// Keys uses the shared IstringCollection type, while Values has a collection type of its
		/// own for each kind.
		/// </summary>
		IstringCollection Keys { get; }
		IBPD_ArtifactCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Has no IEnumerator base, yet foreach still works over the collection contract, because C#
	/// binds foreach to a GetEnumerator whose result has Current and MoveNext.
	/// </summary>
	public interface IstringBPD_ArtifactEnumerator
	{
		/// <summary>
		/// Current and Entry both give the whole entry; Key and Value give its two parts
		/// separately.
		/// </summary>
		stringBPD_ArtifactEntry Current { get; }
		stringBPD_ArtifactEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Assignment counterpart of the artifact collection contract, with stringBPD_AssignmentEntry
	/// as the copied entry type.
	/// </summary>
	public interface IstringBPD_AssignmentCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_AssignmentEntry[] array, int arrayIndex);
		IstringBPD_AssignmentEnumerator GetEnumerator();
	}

	public interface IstringBPD_AssignmentDictionary: IstringBPD_AssignmentCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// The value type is BPD_Assignment from the SupportingTypes namespace, which also supplies
		/// the entity, expression, message, participant and role values.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_AssignmentCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Enumerates assignments by entry or by key and value.
	/// </summary>
	public interface IstringBPD_AssignmentEnumerator
	{
		stringBPD_AssignmentEntry Current { get; }
		stringBPD_AssignmentEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Assignment Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Connection counterpart; every member matches the artifact contract apart from the entry and
	/// enumerator types.
	/// </summary>
	public interface IstringBPD_ConnectionCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_ConnectionEntry[] array, int arrayIndex);
		IstringBPD_ConnectionEnumerator GetEnumerator();
	}

	public interface IstringBPD_ConnectionDictionary: IstringBPD_ConnectionCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Values are BPD_Connection objects from the Connection namespace, keyed by string.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_ConnectionCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Walks connections; Reset is declared so an enumeration can start over.
	/// </summary>
	public interface IstringBPD_ConnectionEnumerator
	{
		stringBPD_ConnectionEntry Current { get; }
		stringBPD_ConnectionEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for diagrams.
	/// </summary>
	public interface IstringBPD_DiagramCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_DiagramEntry[] array, int arrayIndex);
		IstringBPD_DiagramEnumerator GetEnumerator();
	}

	public interface IstringBPD_DiagramDictionary: IstringBPD_DiagramCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// BPD_Diagram comes from the Document namespace, the same one as BPD_Artifact.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_DiagramCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Diagram enumerator, typed like the others so no casts are needed when reading diagrams.
	/// </summary>
	public interface IstringBPD_DiagramEnumerator
	{
		stringBPD_DiagramEntry Current { get; }
		stringBPD_DiagramEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for entities.
	/// </summary>
	public interface IstringBPD_EntityCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_EntityEntry[] array, int arrayIndex);
		IstringBPD_EntityEnumerator GetEnumerator();
	}

	public interface IstringBPD_EntityDictionary: IstringBPD_EntityCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Entity dictionaries take BPD_Entity values from SupportingTypes.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_EntityCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Gives typed access to each entity entry while enumerating.
	/// </summary>
	public interface IstringBPD_EntityEnumerator
	{
		stringBPD_EntityEntry Current { get; }
		stringBPD_EntityEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Entity Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for events.
	/// </summary>
	public interface IstringBPD_EventCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_EventEntry[] array, int arrayIndex);
		IstringBPD_EventEnumerator GetEnumerator();
	}

	public interface IstringBPD_EventDictionary: IstringBPD_EventCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// BPD_Event comes from the Event namespace, which also holds the trigger type used by the
		/// next group.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_EventCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Event enumerator with the usual typed Current, Entry, Key and Value.
	/// </summary>
	public interface IstringBPD_EventEnumerator
	{
		stringBPD_EventEntry Current { get; }
		stringBPD_EventEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for event triggers, kept apart from the event contract.
	/// </summary>
	public interface IstringBPD_EventTriggerCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_EventTriggerEntry[] array, int arrayIndex);
		IstringBPD_EventTriggerEnumerator GetEnumerator();
	}

	public interface IstringBPD_EventTriggerDictionary: IstringBPD_EventTriggerCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Triggers are BPD_EventTrigger values from the Event namespace, kept in their own
		/// dictionary.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_EventTriggerCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Enumerates triggers as typed entries.
	/// </summary>
	public interface IstringBPD_EventTriggerEnumerator
	{
		stringBPD_EventTriggerEntry Current { get; }
		stringBPD_EventTriggerEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_EventTrigger Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for expressions.
	/// </summary>
	public interface IstringBPD_ExpressionCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_ExpressionEntry[] array, int arrayIndex);
		IstringBPD_ExpressionEnumerator GetEnumerator();
	}

	public interface IstringBPD_ExpressionDictionary: IstringBPD_ExpressionCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Expression values are BPD_Expression objects from SupportingTypes.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_ExpressionCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Expression enumerator.
	/// </summary>
	public interface IstringBPD_ExpressionEnumerator
	{
		stringBPD_ExpressionEntry Current { get; }
		stringBPD_ExpressionEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Expression Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for gates.
	/// </summary>
	public interface IstringBPD_GateCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_GateEntry[] array, int arrayIndex);
		IstringBPD_GateEnumerator GetEnumerator();
	}

	public interface IstringBPD_GateDictionary: IstringBPD_GateCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// BPD_Gate and BPD_Gateway both come from the Gateway namespace but are separate types
		/// with separate dictionary contracts.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_GateCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Gate enumerator, typed to BPD_Gate.
	/// </summary>
	public interface IstringBPD_GateEnumerator
	{
		stringBPD_GateEntry Current { get; }
		stringBPD_GateEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gate Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for gateways.
	/// </summary>
	public interface IstringBPD_GatewayCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_GatewayEntry[] array, int arrayIndex);
		IstringBPD_GatewayEnumerator GetEnumerator();
	}

	public interface IstringBPD_GatewayDictionary: IstringBPD_GatewayCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Gateway dictionaries hold BPD_Gateway values keyed by string.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_GatewayCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Gateway enumerator, typed to BPD_Gateway.
	/// </summary>
	public interface IstringBPD_GatewayEnumerator
	{
		stringBPD_GatewayEntry Current { get; }
		stringBPD_GatewayEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for groupings, shared by both the dictionary and the list contract below.
	/// </summary>
	public interface IstringBPD_GroupingCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_GroupingEntry[] array, int arrayIndex);
		IstringBPD_GroupingEnumerator GetEnumerator();
	}

	public interface IstringBPD_GroupingDictionary: IstringBPD_GroupingCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// BPD_Grouping comes from the Grouping namespace.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_GroupingCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Grouping enumerator, which serves both the dictionary and the list, since both inherit
	/// GetEnumerator from the collection contract.
	/// </summary>
	public interface IstringBPD_GroupingEnumerator
	{
		stringBPD_GroupingEntry Current { get; }
		stringBPD_GroupingEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Grouping Value { get; }
		bool MoveNext();
		void Reset();
	}

	/// <summary>
	/// List-style grouping contract addressed by position. It repeats IsFixedSize, IsReadOnly and
	/// Clear from the dictionary contract, so a class implementing both can satisfy each with a
	/// single member.
	/// </summary>
	public interface IstringBPD_GroupingList: IstringBPD_GroupingCollection 
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Returns whole entries by position, and can coexist with the dictionary's string indexer
		/// because the parameter types differ.
		/// </summary>
		stringBPD_GroupingEntry this[int index] { get; set; }
		/// <summary>
		/// Returns an int as IList.Add does, where the result is the new entry's position.
		/// </summary>
		int Add(stringBPD_GroupingEntry entry);
		void Clear();
		/// <summary>
		/// Contains and Remove take an entry here rather than a key, so they do not clash with the
		/// dictionary's string overloads.
		/// </summary>
		bool Contains(stringBPD_GroupingEntry entry);
		int IndexOf(stringBPD_GroupingEntry entry);
		/// <summary>
		/// Insert and RemoveAt address entries by position, unlike any member of the dictionary
		/// contracts.
		/// </summary>
		void Insert(int index, stringBPD_GroupingEntry entry);
		void Remove(stringBPD_GroupingEntry entry);
		void RemoveAt(int index);
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for measure points.
	/// </summary>
	public interface IstringBPD_MeasurePointCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_MeasurePointEntry[] array, int arrayIndex);
		IstringBPD_MeasurePointEnumerator GetEnumerator();
	}

	public interface IstringBPD_MeasurePointDictionary: IstringBPD_MeasurePointCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// BPD_MeasurePoint comes from the Process namespace.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_MeasurePointCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Measure point enumerator.
	/// </summary>
	public interface IstringBPD_MeasurePointEnumerator
	{
		stringBPD_MeasurePointEntry Current { get; }
		stringBPD_MeasurePointEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_MeasurePoint Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for messages.
	/// </summary>
	public interface IstringBPD_MessageCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_MessageEntry[] array, int arrayIndex);
		IstringBPD_MessageEnumerator GetEnumerator();
	}

	public interface IstringBPD_MessageDictionary: IstringBPD_MessageCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Messages are BPD_Message values from SupportingTypes.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_MessageCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Message enumerator.
	/// </summary>
	public interface IstringBPD_MessageEnumerator
	{
		stringBPD_MessageEntry Current { get; }
		stringBPD_MessageEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Message Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for participants.
	/// </summary>
	public interface IstringBPD_ParticipantCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_ParticipantEntry[] array, int arrayIndex);
		IstringBPD_ParticipantEnumerator GetEnumerator();
	}

	public interface IstringBPD_ParticipantDictionary: IstringBPD_ParticipantCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// Participant values are BPD_Participant objects from SupportingTypes.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_ParticipantCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Participant enumerator.
	/// </summary>
	public interface IstringBPD_ParticipantEnumerator
	{
		stringBPD_ParticipantEntry Current { get; }
		stringBPD_ParticipantEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for properties.
	/// </summary>
	public interface IstringBPD_PropertyCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_PropertyEntry[] array, int arrayIndex);
		IstringBPD_PropertyEnumerator GetEnumerator();
	}

	public interface IstringBPD_PropertyDictionary: IstringBPD_PropertyCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// BPD_Property comes from the Property namespace.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_PropertyCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Property enumerator.
	/// </summary>
	public interface IstringBPD_PropertyEnumerator
	{
		stringBPD_PropertyEntry Current { get; }
		stringBPD_PropertyEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property Value { get; }
		bool MoveNext();
		void Reset();
	}
}
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections 
{
	/// <summary>
	/// Read-only contract for BPMN roles; its entry type is stringBPD_RoleEntry, not the
	/// stringBP_RoleEntry used by BP_RoleCollection.
	/// </summary>
	public interface IstringBPD_RoleCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(stringBPD_RoleEntry[] array, int arrayIndex);
		IstringBPD_RoleEnumerator GetEnumerator();
	}

	public interface IstringBPD_RoleDictionary: IstringBPD_RoleCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		/// <summary>
		/// BPD_Role from SupportingTypes is a different type from the BP_Role stored by
		/// BP_RoleCollection, so the two role dictionaries cannot stand in for each other.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role this[string key] { get; set; }
		IstringCollection Keys { get; }
		IBPD_RoleCollection Values { get; }
		void Add(string key, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);
	}

	/// <summary>
	/// Role enumerator, typed to BPD_Role.
	/// </summary>
	public interface IstringBPD_RoleEnumerator
	{
		stringBPD_RoleEntry Current { get; }
		stringBPD_RoleEntry Entry { get; }
		string Key { get; }
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Role Value { get; }
		bool MoveNext();
		void Reset();
	}
}
