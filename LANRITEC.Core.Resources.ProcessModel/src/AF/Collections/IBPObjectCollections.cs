using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
	/// <summary>
	/// An interface for a collection of BP_ActivityCollection objects.
	/// </summary>
    public interface IBP_ActivityCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Activity[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Activity directly.
        /// </summary>
        IBP_ActivityEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating an BP_ActivityList.
	/// </summary>
	public interface IBP_ActivityEnumerator
    {
        // Properties
        BP_Activity Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of BP_Activity objects.
	/// </summary>
    public interface IBP_ActivityList
        : IBP_ActivityCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Activity this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Activity value);
        void Clear();
        Boolean Contains(BP_Activity value);
        Int32 IndexOf(BP_Activity value);
        void Insert(Int32 index, BP_Activity value);
        void Remove(BP_Activity value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of BP_AttachedDocuments objects.
	/// </summary>
    public interface IBP_AttachedDocumentCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_AttachedDocument[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_AttachedDocument directly.
        /// </summary>
        IBP_AttachedDocumentEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_AttachedDocumentList.
	/// </summary>
    public interface IBP_AttachedDocumentEnumerator
    {
        // Properties
        BP_AttachedDocument Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for BP_AttachedDocument.
	/// </summary>
    public interface IBP_AttachedDocumentList
        : IBP_AttachedDocumentCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_AttachedDocument this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_AttachedDocument value);
        void Clear();
        Boolean Contains(BP_AttachedDocument value);
        Int32 IndexOf(BP_AttachedDocument value);
        void Insert(Int32 index, BP_AttachedDocument value);
        void Remove(BP_AttachedDocument value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of BP_Candidate objects.
	/// </summary>
    public interface IBP_CandidateCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Candidate[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Candidate directly.
        /// </summary>
        IBP_CandidateEnumerator GetEnumerator();
    }

    /// <summary>
    /// An interface for enumerating a BP_CandidateList.
    /// </summary>
    public interface IBP_CandidateEnumerator
    {

        // Properties
        BP_Candidate Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }


    /// <summary>
    /// An interface which defines a collection of objects for BP_Candidate.
    /// </summary>
    public interface IBP_CandidateList
        : IBP_CandidateCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Candidate this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Candidate value);
        void Clear();
        Boolean Contains(BP_Candidate value);
        Int32 IndexOf(BP_Candidate value);
        void Insert(Int32 index, BP_Candidate value);
        void Remove(BP_Candidate value);
        void RemoveAt(Int32 index);
    }

    /// <summary>
    /// An interface for a collection of BP_Category objects.
    /// </summary>
    public interface IBP_CategoryCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Category[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Category directly.
        /// </summary>
        IBP_CategoryEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_CategoryList.
	/// </summary>
    public interface IBP_CategoryEnumerator
    {
        // Properties
        BP_Category Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for BP_Category.
	/// </summary>
    public interface IBP_CategoryList
        : IBP_CategoryCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Category this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Category value);
        void Clear();
        Boolean Contains(BP_Category value);
        Int32 IndexOf(BP_Category value);
        void Insert(Int32 index, BP_Category value);
        void Remove(BP_Category value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of BP_Department objects.
	/// </summary>
    public interface IBP_DepartmentCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Department[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Department directly.
        /// </summary>
        IBP_DepartmentEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_DepartmentList.
	/// </summary>
    public interface IBP_DepartmentEnumerator
    {
        // Properties
        BP_Department Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for BP_Department.
	/// </summary>
    public interface IBP_DepartmentList
        : IBP_DepartmentCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Department this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Department value);
        void Clear();
        Boolean Contains(BP_Department value);
        Int32 IndexOf(BP_Department value);
        void Insert(Int32 index, BP_Department value);
        void Remove(BP_Department value);
        void RemoveAt(Int32 index);
    }

    /// <summary>
    /// An interface for a collection of BP_Map objects.
    /// </summary>
    public interface IBP_MapCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Map[] array, Int32 arrayIndex);
        /// <summary>
        /// ValueList returns a ValueEnumerator here, which reads through to the dictionary's table.
        /// </summary>
        IBP_MapEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_MapList.
	/// </summary>
    public interface IBP_MapEnumerator
    {

        // Properties
        BP_Map Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }


	/// <summary>
	/// An interface which defines a collection of objects for BP_Map.
	/// </summary>
    public interface IBP_MapList
        : IBP_MapCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Map this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Map value);
        void Clear();
        Boolean Contains(BP_Map value);
        Int32 IndexOf(BP_Map value);
        void Insert(Int32 index, BP_Map value);
        void Remove(BP_Map value);
        void RemoveAt(Int32 index);
    }

    /// <summary>
    /// An interface for a collection of BP_Metric objects.
    /// </summary>
    public interface IBP_MetricCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Metric[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Metric directly.
        /// </summary>
        IBP_MetricEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_MetricList.
	/// </summary>
    public interface IBP_MetricEnumerator
    {
        BP_Metric Current { get; }

        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for BP_Metric.
	/// </summary>
    public interface IBP_MetricList
        : IBP_MetricCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Metric this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Metric value);
        void Clear();
        Boolean Contains(BP_Metric value);
        Int32 IndexOf(BP_Metric value);
        void Insert(Int32 index, BP_Metric value);
        void Remove(BP_Metric value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of BP_Process objects.
	/// </summary>
    public interface IBP_ProcessCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Process[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Process directly.
        /// </summary>
        IBP_ProcessEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_ProcessList.
	/// </summary>
    public interface IBP_ProcessEnumerator
    {
        // Properties
        BP_Process Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for BP_Process.
	/// </summary>
    public interface IBP_ProcessList
        : IBP_ProcessCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Process this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Process value);
        void Clear();
        Boolean Contains(BP_Process value);
        Int32 IndexOf(BP_Process value);
        void Insert(Int32 index, BP_Process value);
        void Remove(BP_Process value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of BP_Product objects.
	/// </summary>
    public interface IBP_ProductCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Product[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Product directly.
        /// </summary>
        IBP_ProductEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_ProductList.
	/// </summary>
    public interface IBP_ProductEnumerator
    {
        // Properties
        BP_Product Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for BP_Product.
	/// </summary>
    public interface IBP_ProductList
        : IBP_ProductCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Product this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Product value);
        void Clear();
        Boolean Contains(BP_Product value);
        Int32 IndexOf(BP_Product value);
        void Insert(Int32 index, BP_Product value);
        void Remove(BP_Product value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of BP_Role objects.
	/// </summary>
    public interface IBP_RoleCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Role[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Role directly.
        /// </summary>
        IBP_RoleEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating a BP_RoleList.
	/// </summary>
    public interface IBP_RoleEnumerator
    {
        // Properties
        BP_Role Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for BP_Role.
	/// </summary>
    public interface IBP_RoleList
        : IBP_RoleCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Role this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Role value);
        void Clear();
        Boolean Contains(BP_Role value);
        Int32 IndexOf(BP_Role value);
        void Insert(Int32 index, BP_Role value);
        void Remove(BP_Role value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of Workflow objects.
	/// </summary>
    public interface IBP_WorkflowCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_Workflow[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_Workflow directly.
        /// </summary>
        IBP_WorkflowEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for an object which enumerates a WorkflowList.
	/// </summary>
    public interface IBP_WorkflowEnumerator
    {
        // Properties
        BP_Workflow Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for Workflow.
	/// </summary>
    public interface IBP_WorkflowList
        : IBP_WorkflowCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_Workflow this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_Workflow value);
        void Clear();
        Boolean Contains(BP_Workflow value);
        Int32 IndexOf(BP_Workflow value);
        void Insert(Int32 index, BP_Workflow value);
        void Remove(BP_Workflow value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of WorkflowProcess objects.
	/// </summary>
    public interface IBP_WorkflowProcessCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(BP_WorkflowProcess[] array, Int32 arrayIndex);
        /// <summary>
        /// The typed enumerator lets foreach yield BP_WorkflowProcess directly.
        /// </summary>
        IBP_WorkflowProcessEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for enumerating an WorkflowProcessList.
	/// </summary>
    public interface IBP_WorkflowProcessEnumerator
    {
        // Properties
        BP_WorkflowProcess Current { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of objects for WorkflowProcess.
	/// </summary>
    public interface IBP_WorkflowProcessList
        : IBP_WorkflowProcessCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_WorkflowProcess this[Int32 index] { get; set; }

        // Methods
        Int32 Add(BP_WorkflowProcess value);
        void Clear();
        Boolean Contains(BP_WorkflowProcess value);
        Int32 IndexOf(BP_WorkflowProcess value);
        void Insert(Int32 index, BP_WorkflowProcess value);
        void Remove(BP_WorkflowProcess value);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface for a collection of BP_Activity objects with a string identifier.
	/// </summary>
	public interface IstringBP_ActivityCollection
    {
        // Properties

        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        Int32 Count { get; }

        /// <summary>
        /// Gets a value indicating whether access to the collection is synchronized.
        /// </summary>
        Boolean IsSynchronized { get; }

        /// <summary>
        /// Gets the object that can be used to synchronize access to the collection.
        /// </summary>
        Object SyncRoot { get; }

        // Methods
        void CopyTo(stringBP_ActivityEntry[] array, Int32 arrayIndex);
        IstringBP_ActivityEnumerator GetEnumerator();
    }

	/// <summary>
	/// An interface for a collection of BP_Activity objects with a string identifier.
	/// </summary>
    public interface IstringBP_ActivityDictionary
        : IstringBP_ActivityCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        /// <summary>
        /// Looks up by key, whereas IstringBP_ActivityList indexes entries by position.
        /// </summary>
        new BP_Activity this[String key] { get; set; }

        new IstringCollection Keys { get; }
        new IBP_ActivityCollection Values { get; }

        // Methods
        void Add(String key, BP_Activity value);
        void Clear();
        Boolean Contains(String key);
        void Remove(String key);
    }

	/// <summary>
	/// An interface for enumerating IstringBP_ActivityList.
	/// </summary>
    public interface IstringBP_ActivityEnumerator
    {
        // Properties
        stringBP_ActivityEntry Current { get; }
        stringBP_ActivityEntry Entry { get; }
        String Key { get; }
        BP_Activity Value { get; }

        // Methods
        Boolean MoveNext();
        void Reset();
    }

	/// <summary>
	/// An interface which defines a collection of BP_Activity objects with a string identifier.
	/// </summary>
    public interface IstringBP_ActivityList
        : IstringBP_ActivityCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new stringBP_ActivityEntry this[Int32 index] { get; set; }

        // Methods
        Int32 Add(stringBP_ActivityEntry entry);
        void Clear();
        Boolean Contains(stringBP_ActivityEntry entry);
        Int32 IndexOf(stringBP_ActivityEntry entry);
        void Insert(Int32 index, stringBP_ActivityEntry entry);
        void Remove(stringBP_ActivityEntry entry);
        void RemoveAt(Int32 index);
    }

	/// <summary>
	/// An interface which defines a collection of BP_AttachedDocuments objects with a string identifier.
	/// </summary>
    public interface IstringBP_AttachedDocumentCollection
    {
        // Properties
        Int32 Count { get; }
        Boolean IsSynchronized { get; }
        Object SyncRoot { get; }

        // Methods
        void CopyTo(stringBP_AttachedDocumentEntry[] array, Int32 arrayIndex);
        IstringBP_AttachedDocumentEnumerator GetEnumerator();
    }

    /// <summary>
    /// An interface which defines a collection of BP_AttachedDocuments objects with a string identifier.
    /// </summary>
    public interface IstringBP_AttachedDocumentDictionary
        : IstringBP_AttachedDocumentCollection
    {
        // Properties
        Boolean IsFixedSize { get; }
        Boolean IsReadOnly { get; }

        new BP_AttachedDocument this[String key] { get; set; }

        new IstringCollection Keys { get; }
        new IBP_AttachedDocumentCollection Values { get; }

        // Methods
        void Add(String key, BP_AttachedDocument value);
        void Clear();
        Boolean Contains(String key);
        void Remove(String key);
    }
}
