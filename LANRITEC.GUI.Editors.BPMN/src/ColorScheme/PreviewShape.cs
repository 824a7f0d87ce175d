namespace LANRITEC.GUI.Editors.BPMN.ColorScheme
{
    using System;

    /// <summary>
    /// Represents a shape constructed in-code and used in the Color Scheme
    /// Editor when previewing colors.
    /// </summary>
    internal class PreviewShape
    {
        #region fields

        /// <summary>
        /// The type of the shape to instantiate.
        /// </summary>
        private BPMNAdapterKind aShapeType;

        /// <summary>
        /// The persistence string to use for the shape.
        /// </summary>
        private string aPersistence;

        /// <summary>
        /// The ID to use when adding the shape to the diagram.
        /// </summary>
        private string aId;

        /// <summary>
        /// The ID to use for the source of a connector. May be <c>null</c>.
        /// </summary>
        private string aSourceId;

        /// <summary>
        /// The ID to use for the target of a connector. May be <c>null</c>.
        /// </summary>
        private string aTargetId;

        #endregion fields

        #region constructors

        /// <summary>
        /// Constructs a new <c>PreviewShape</c> instance using the given
        /// parameters.
        /// </summary>
        /// <param name="shapeType">The type of shape.</param>
        /// <param name="id">The ID of the shape.</param>
        /// <param name="persistence">The persistence string to use when
        /// constructing the shape.</param>
        public PreviewShape(BPMNAdapterKind shapeType, string id,
            string persistence)
            : this(shapeType, id, null, null, persistence)
        {
        }

        /// <summary>
        /// Constructs a new <c>PreviewShape</c> instance using the given
        /// parameters.
        /// </summary>
        /// <param name="shapeType">The type of shape.</param>
        /// <param name="id">The ID of the shape.</param>
        /// <param name="sid">The source ID of the shape.</param>
        /// <param name="tid">The target ID of the shape.</param>
        /// <param name="persistence">The persistence string to use when
        /// constructing the shape.</param>
        public PreviewShape(BPMNAdapterKind shapeType, string id, string sid,
            string tid, string persistence)
        {
            this.ShapeType = shapeType;
            this.Persistence = persistence;
            this.Id = id;
            this.SourceId = sid;
            this.TargetId = tid;
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// The kind of shape to create.
        /// </summary>
        public BPMNAdapterKind ShapeType
        {
            get
            {
                return this.aShapeType;
            }
            private set
            {
                this.aShapeType = value;
            }
        }

        /// <summary>
        /// The persistence string used when constructing elements.
        /// </summary>
        public string Persistence
        {
            get
            {
                return this.aPersistence;
            }
            private set
            {
                this.aPersistence = value;
            }
        }

        /// <summary>
        /// The ID to use when adding the shape to the diagram.
        /// </summary>
        public string Id
        {
            get
            {
                return this.aId;
            }
            private set
            {
                this.aId = value;
            }
        }

        /// <summary>
        /// The ID to use for the source of a connector. May be <c>null</c>.
        /// </summary>
        public string SourceId
        {
            get
            {
                return this.aSourceId;
            }
            private set
            {
                this.aSourceId = value;
            }
        }

        /// <summary>
        /// The ID to use for the target of a connector. May be <c>null</c>.
        /// </summary>
        public string TargetId
        {
            get
            {
                return this.aTargetId;
            }
            private set
            {
                this.aTargetId = value;
            }
        }

        #endregion

        #region persistence

        /// <summary>
        /// Gets a string representation of the object that may be saved and
        /// used when instantiating a <c>PreviewShape</c> instance.
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        public string SaveToString()
        {
            // Writes five '|'-separated fields in the order kind, Id, SourceId, TargetId,
            // Persistence, with the kind as its integer value. A null source or target is written
            // as an empty field, so a shape of kind 3 with ID "t1" and no connector ends gave
            // "3|t1|||" followed by its persistence text. No field may contain '|', or
            // CreateFromString sees more than five parts and returns null.
            return string.Format("{0}|{1}|{2}|{3}|{4}",
                                 (int)this.ShapeType,
                                 this.Id,
                                 this.SourceId == null ? string.Empty : this.SourceId,
                                 this.TargetId == null ? string.Empty : this.TargetId,
                                 this.Persistence);
        }

        /// <summary>
        /// Constructs a <c>PreviewShape</c> instance from its string
        /// representation.
        /// </summary>
        /// <param name="str">The string representation to use.</param>
        /// <returns>The constructed <c>PreviewShape</c> instance, or
        /// <c>null</c> when the string could not be parsed for any reason.
        /// </returns>
        public static PreviewShape CreateFromString(string str)
        {
            // Stays null unless every check below succeeds, so callers must test for null rather
            // than catch an exception.
            PreviewShape shape = null;

            if (!string.IsNullOrEmpty(str))
            {
                // Trim applies to the whole line, so leading whitespace in the kind field and
                // trailing whitespace in the persistence field are dropped.
                string[] comps = str.Trim().Split('|');

                // Exactly five parts are required, so both separators for source and target must
                // be present even when those fields are empty.
                if (comps.Length == 5)
                {
                    int kind;

                    // A blank ID is rejected, so a shape saved with a null Id cannot be rebuilt.
                    if (int.TryParse(comps[0], out kind) &&
                        !string.IsNullOrEmpty(comps[1]))
                    {
                        // Empty source and target fields come back as empty strings, not null, so
                        // after a round trip callers see "" where the original held null.
                        shape = new PreviewShape((BPMNAdapterKind)kind,
                                                 comps[1], comps[2],
                                                 comps[3], comps[4]);
                    }
                }
            }

            return shape;
        }

        #endregion persistence
    }
}
