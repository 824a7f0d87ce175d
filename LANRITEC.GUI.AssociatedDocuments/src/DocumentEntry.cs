/*
 * Pairs an associated document with its tag and owning adapter in a record that cannot be changed
 * after construction, and whose equality depends on the document and adapter alone.
 */
using System;
using LANRITEC.Core.AssociatedDocuments;

namespace LANRITEC.GUI.AssociatedDocuments {
    class DocumentEntry {
        private IAssociatedDocument document;
        private DocumentTag tag;
        private IAssociatedDocumentsAdapter parent;

        /// <summary>
        /// Stores the three references as given; no setter exists, so they stay fixed for the
        /// entry's lifetime.
        /// </summary>
        public DocumentEntry(IAssociatedDocument document, DocumentTag tag, IAssociatedDocumentsAdapter parent) {
            this.document = document;
            this.tag = tag;
            this.parent = parent;
        }

        public IAssociatedDocument Document {
            get {
                return document;
            }
        }

        public DocumentTag Tag {
            get {
                return tag;
            }
        }

        public IAssociatedDocumentsAdapter Parent {
            get {
                return parent;
            }
        }

        /// <summary>
        /// Tag plays no part here: two entries holding equal documents from equal parents count as
        /// equal even when their tags differ.
        /// </summary>
        public override bool Equals(object obj) {
            return obj != null && obj is DocumentEntry && Document.Equals((obj as DocumentEntry).Document) 
                && Parent.Equals((obj as DocumentEntry).Parent);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
