namespace LANRITEC.Core.VersionControl.Diff {
   /// <summary>
    /// Our representation of an array structure for storing DiffState objects.
    /// </summary>
    /// <remarks>
    /// Special array class needed as VB/C# both do not let you set an array element, if it is null, just
    /// directly; you must allocate the memory for the new DiffState object. This is responsibility of this class.
    /// </remarks>
    internal class DiffStateList {
      /// <summary>
      /// Our private array for data.
      /// </summary>
      private DiffState[] array;

      /// <summary>
      /// Constructs an array that is initialized to null (for each element).
      /// </summary>
      /// <param name="destCount">Number of elements.</param>
      public DiffStateList(int destCount) {
        // Every slot starts null and is filled only when GetByIndex first reads it.
        array = new DiffState[destCount];
      }

      /// <summary>
      /// Get item at the index. If the object is null, an object is created
      /// and stored in the array and a reference to this new object is returned.
      /// </summary>
      /// <param name="index"></param>
      /// <returns></returns>
      public DiffState GetByIndex(int index) {
        // An index outside 0 to destCount-1 throws IndexOutOfRangeException.
        DiffState state = array[index];
        // The object is created once and stored, so later calls for the same index return that
        // same instance.
        if (state == null) {
          state = new DiffState();
          array[index] = state;
        }
        return state;
      }
	}

}
