using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Actions
{
	/// <summary>
	/// A boolean expression read from a manifest element (enablement, visibility). The element's
	/// single child is the expression: <c>and</c>, <c>or</c>, <c>not</c>,
	/// <c>objectClass name="type"</c> (the object is of that type or implements it),
	/// <c>objectState name value</c> (tested through <see cref="IPropertyState"/>),
	/// <c>pluginState id value="installed|activated"</c>.
	/// </summary>
	public class ActionExpression
	{
		private Node root;

		/// <summary>
		/// Reads the expression held by the element; without an element the expression always
		/// holds.
		/// </summary>
		public ActionExpression(IConfigurationElement element)
		{
			if (element == null)
				return;
			IConfigurationElement[] children = element.Children;
			if (children != null && children.Length > 0)
				root = Read(children[0]);
		}

		/// <summary>
		/// Whether the expression holds for the object; an empty expression holds.
		/// </summary>
		public virtual bool IsEnabledFor(object obj)
		{
			if (root == null)
				return true;
			if (obj is IStructuredSelection)
				return IsEnabledFor((IStructuredSelection)obj);
			return root.Test(obj);
		}

		/// <summary>
		/// Whether the expression holds for every element of a non-empty selection.
		/// </summary>
		public virtual bool IsEnabledFor(IStructuredSelection selection)
		{
			if (root == null)
				return true;
			if (selection == null || selection.IsEmpty)
				return false;
			foreach (object obj in selection.ToArrayList())
			{
				if (!root.Test(obj))
					return false;
			}
			return true;
		}

		/// <summary>
		/// True when the expression's top node is of the given kind (e.g. "objectClass") and fails
		/// for the object, so the whole expression cannot hold.
		/// </summary>
		public virtual bool IsDisabledForExpression(object obj, string expressionType)
		{
			if (root == null || root.Kind != expressionType)
				return false;
			return !root.Test(obj);
		}

		#region Nodes

		private static Node Read(IConfigurationElement element)
		{
			Node node = new Node();
			node.Kind = element.Name;
			node.Name = element.GetAttribute("name");
			node.Value = element.GetAttribute("value");
			node.Id = element.GetAttribute("id");
			IConfigurationElement[] children = element.Children;
			if (children != null)
			{
				foreach (IConfigurationElement child in children)
					node.Children.Add(Read(child));
			}
			return node;
		}

		private class Node
		{
			public string Kind;
			public string Name;
			public string Value;
			public string Id;
			public ArrayList Children = new ArrayList();

			public bool Test(object obj)
			{
				switch (Kind)
				{
					case "and":
						foreach (Node child in Children)
							if (!child.Test(obj))
								return false;
						return true;
					case "or":
						foreach (Node child in Children)
							if (child.Test(obj))
								return true;
						return false;
					case "not":
						return Children.Count == 0 || !((Node)Children[0]).Test(obj);
					case "objectClass":
						return IsInstanceOf(obj, Name);
					case "objectState":
						IPropertyState state = obj as IPropertyState;
						if (state == null && obj is IAdaptable)
							state = ((IAdaptable)obj).GetAdapter(typeof(IPropertyState)) as IPropertyState;
						return state != null && state.TestAttribute(obj, Name, Value);
					case "pluginState":
						IPluginDescriptor desc = Platform.PluginRegistry.GetPluginDescriptor(Id);
						if (desc == null)
							return false;
						return Value != "activated" || desc.IsActivated;
					default:
						return false;
				}
			}

			private static bool IsInstanceOf(object obj, string typeName)
			{
				if (obj == null || typeName == null)
					return false;
				for (Type type = obj.GetType(); type != null; type = type.BaseType)
				{
					if (type.FullName == typeName || type.Name == typeName)
						return true;
				}
				foreach (Type type in obj.GetType().GetInterfaces())
				{
					if (type.FullName == typeName || type.Name == typeName)
						return true;
				}
				return false;
			}
		}

		#endregion
	}
}
