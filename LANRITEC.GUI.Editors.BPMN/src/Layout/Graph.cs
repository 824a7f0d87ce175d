using System;
using System.Collections;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	/// <summary>
	/// A directed graph as a bit matrix (Edges[from, to]) used by the pool layouts: sub-graphs,
	/// transitive closure and a topological order that tolerates cycles.
	/// </summary>
	public class Graph : ICloneable
	{
		public bool[,] Edges;
		public int VerticesCount;

		public Graph(bool[,] edges)
		{
			Edges = edges;
			VerticesCount = edges.GetLength(0);
		}

		public Graph(int verticesCount) : this(new bool[verticesCount, verticesCount])
		{
		}

		public object Clone()
		{
			return new Graph((bool[,])Edges.Clone());
		}

		/// <summary>
		/// The graph of the given vertices of source, in their order: vertex i of the result is
		/// vertices[i].
		/// </summary>
		public Graph ComputeSubGraph(Graph source, ArrayList vertices)
		{
			Graph sub = new Graph(vertices.Count);
			for (int i = 0; i < vertices.Count; i++)
				for (int j = 0; j < vertices.Count; j++)
					sub.Edges[i, j] = source.Edges[(int)vertices[i], (int)vertices[j]];
			return sub;
		}

		/// <summary>
		/// A new graph with an edge wherever this graph has a path (Warshall).
		/// </summary>
		public Graph MakeTransitiveClosure()
		{
			Graph closure = (Graph)Clone();
			bool[,] e = closure.Edges;
			int n = VerticesCount;
			for (int k = 0; k < n; k++)
				for (int i = 0; i < n; i++)
					if (e[i, k])
						for (int j = 0; j < n; j++)
							if (e[k, j])
								e[i, j] = true;
			return closure;
		}

		/// <summary>
		/// The vertices so that every edge not closing a cycle runs forward: depth-first search
		/// from the vertices nothing points to (then from any left), by falling finish time.
		/// </summary>
		public int[] GetTopologicalOrder()
		{
			int n = VerticesCount;
			bool[] visited = new bool[n];
			int[] order = new int[n];
			int next = n;
			for (int pass = 0; pass < 2; pass++)
			{
				for (int v = 0; v < n; v++)
				{
					if (visited[v] || (pass == 0 && HasIncoming(v)))
						continue;
					Visit(v, visited, order, ref next);
				}
			}
			return order;
		}

		private bool HasIncoming(int v)
		{
			for (int i = 0; i < VerticesCount; i++)
				if (i != v && Edges[i, v])
					return true;
			return false;
		}

		private void Visit(int v, bool[] visited, int[] order, ref int next)
		{
			visited[v] = true;
			for (int i = 0; i < VerticesCount; i++)
				if (Edges[v, i] && !visited[i])
					Visit(i, visited, order, ref next);
			order[--next] = v;
		}
	}
}
