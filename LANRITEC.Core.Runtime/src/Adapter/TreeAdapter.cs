namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Shows an object as a tree node: label, parent and children.
	/// </summary>
	public interface ITreeAdapter
	{
		string GetLabel(object adapted);
		object GetParent(object adapted);
		object[] GetChildren(object adapted);
	}

	/// <summary>
	/// A tree adapter that tells whether a node has children without building them.
	/// </summary>
	public interface IDelayedTreeAdapter : ITreeAdapter
	{
		bool HasChildren(object adapted);
	}

	/// <summary>
	/// The base tree adapter: no parent, no children, the object's text as label.
	/// </summary>
	public class TreeAdapter : IDelayedTreeAdapter
	{
		protected static readonly object[] EmptyChildren = new object[0];

		public virtual bool HasChildren(object adapted)
		{
			return GetChildren(adapted).Length > 0;
		}

		public virtual object GetParent(object adapted)
		{
			return null;
		}

		public virtual object[] GetChildren(object adapted)
		{
			return EmptyChildren;
		}

		public virtual string GetLabel(object adapted)
		{
			return adapted != null ? adapted.ToString() : string.Empty;
		}
	}
}
