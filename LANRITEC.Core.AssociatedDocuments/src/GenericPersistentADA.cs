/*
 * Keeps the document list of a persistent-properties holder: Load parses the holder's stored XML
 * property into a list, and Save writes that list back as XML.
 */
namespace LANRITEC.Core.AssociatedDocuments
{
	using System;
	using System.Collections;
	using LANRITEC.Core.Runtime.Properties;
	using LANRITEC.Util;

	/// <summary>
	/// The documents of any holder of persistent properties, kept like those of a workspace node
	/// in its property "Associated Documents".
	/// </summary>
	internal class GenericPersistentADA : BaseADA
	{
		private IPersistentPropertiesHolder holder;
		private ArrayList documents;

		public GenericPersistentADA(IPersistentPropertiesHolder holder)
		{
			Assert.IsNotNull(holder);
			this.holder = holder;
		}

		internal override ArrayList Documents
		{
			get { return documents; }
		}

		public override void Load()
		{
			IsDirty = false;
			IsInitialized = true;
			// A missing property reads as an empty string, and a null parse result becomes an
			// empty list, so Documents is null only before the first Load.
			documents = LoadFromXml(holder.GetPersistentProperty(BaseADA.AssociatedDocumentsName, string.Empty)) ?? new ArrayList();
		}

		public override void Save()
		{
			// Writes nothing unless Load has run and the list has changed since.
			if (!IsInitialized || !IsDirty)
				return;
			IsDirty = false;
			holder.SetPersistentProperty(AssociatedDocumentsName, SaveToXml(documents));
		}

		public override void Dispose()
		{
			holder = null;
			documents = null;
			IsDirty = false;
			IsInitialized = true;
		}

		public override object Target
		{
			get { return holder; }
		}
	}
}
