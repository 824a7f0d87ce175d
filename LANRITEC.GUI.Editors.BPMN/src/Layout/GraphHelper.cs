using System;
using System.Collections;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
    /// <summary>
    /// Implements graph utility functionality.
    /// </summary>
    public sealed class GraphHelper
    {
        /// <summary>
        /// Encapsulates a bit matrix to represent a graph.
        /// </summary>
        public class Graph
        {
            /// <summary>
            /// 
            /// </summary>
            public bool[,] Edges;
            /// <summary>
            /// 
            /// </summary>
            public int VerticesCount;

            /// <summary>
            /// 
            /// </summary>
            /// <param name="edges"></param>
            public Graph(bool[,] edges)
                : this(edges, edges.GetLength(0))
            {
            }

            /// <summary>
            /// Initializes a new instance of Graph with the given number of vertices.
            /// </summary>
            /// <param name="edges"></param>
            public Graph(int verticesCount)
                : this((bool[,])Array.CreateInstance(typeof(bool), verticesCount, verticesCount), verticesCount)
            {
            }

            /// <summary>
            /// Initializes a new instance of Graph with the given set
            /// of edges and number of vertices.
            /// </summary>
            /// <param name="edges"></param>
            /// <param name="verticesCount"></param>
            public Graph(bool[,] edges, int verticesCount)
            {
                this.Edges = edges;
                this.VerticesCount = verticesCount;
            }
        }

        #region Public methods
        /// <summary>
        /// Returns a sorted array with the vertices in tree order.
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        public static ArrayList GetTreeOrder(Graph graph)
        {
            // Vertices are first placed in linear order and then grouped into components that
            // follow that order.
            ArrayList verticesOrder = GetConnexComponents(graph, GetLinearOrder(graph));
            ArrayList sorted = new ArrayList();
            for (int i = 0, count = verticesOrder.Count; i < count; ++i)
            {
                ArrayList list = (ArrayList)verticesOrder[i];
                int j = 0, l = list.Count;
                while (j < l)
                {
                    sorted.Add(list[j]);
                    j++;
                }
            }
            return sorted;
        }

        /// <summary>
        /// Returns the initial connex components of a given graph.
        /// The graph is assumed to not have any cycles.
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        public static ArrayList GetConnexComponents(Graph graph, int[] verticesOrder)
        {
            ArrayList connexes = new ArrayList();
            int verticesCount = graph.VerticesCount;
            Graph tGraph = new Graph(verticesCount);
            GetTransitiveClosure(graph, tGraph);

            ArrayList added = new ArrayList(graph.VerticesCount);
            int count = verticesCount;
            // Each pass collects one group: it starts at the first vertex not yet added, in linear
            // order, then takes every later unadded vertex that the closure links either way to
            // that first vertex. This repeats until every vertex is in some group.
            while (count > 0)
            {
                ArrayList list = new ArrayList(count);
                for (int i = 0; i < verticesCount; ++i)
                {
                    // Added is kept sorted by inserting at the complement of the BinarySearch
                    // result, so later searches stay valid.
                    int idx = added.BinarySearch(verticesOrder[i]);
                    if (idx < 0)
                    {
                        if (list.Count == 0 || (tGraph.Edges[verticesOrder[i], (int)list[0]] ||
                            tGraph.Edges[(int)list[0], verticesOrder[i]]))
                        {
                            list.Add(verticesOrder[i]);
                            added.Insert(~idx, verticesOrder[i]);
                            count--;
                        }
                    }
                }
                connexes.Add(list);
            }
            return connexes;
        }

        /// <summary>
        /// Gets the linear order of the graph.
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        public static int[] GetLinearOrder(bool[,] graph)
        {
            return GetLinearOrder(new Graph(graph));
        }

        /// <summary>
        /// Gets the linear order of the graph.
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        public static int[] GetLinearOrder(Graph graph)
        {
            int count = graph.VerticesCount;
            int[] ordered = new int[count];
            int[] sides = new int[count];

            ArrayList sinks = new ArrayList(count);
            Graph subGraph = new Graph(count);
            Graph tGraph = new Graph(count);
            for (int i = 0; i < count; ++i)
            {
                // Each round works on the graph without the vertices already ordered. Sinks must
                // stay sorted for the BinarySearch calls.
                GetSubGraph(graph, sinks, true, subGraph);
                GetTransitiveClosure(subGraph, tGraph);

                // select a vertex and put it on top
                int max = -1;
                int minEdges = int.MaxValue;
                int j, k;
                // j walks the original vertex indices, and k and n are the same vertices' indices
                // in the compacted subgraph.
                for (j = 0, k = 0; j < count; ++j)
                {
                    if (sinks.BinarySearch(j) < 0)
                    {
                        int edges = 0;
                        for (int m = 0, n = 0; m < count; ++m)
                        {
                            if (sinks.BinarySearch(m) < 0)
                            {
                                // This counts closure edges into the candidate. The candidate with
                                // the fewest is picked, and ties go to the lowest index.
                                if (tGraph.Edges[n, k])
                                    edges++;
                                n++;
                            }
                        }
                        if (edges < minEdges)
                        {
                            minEdges = edges;
                            max = j;
                        }
                        k++;
                    }
                }
                ordered[i] = max;
                sinks.Add(max);
                sinks.Sort();
            }
            return ordered;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="subGraph"></param>
        /// <param name="excluding"></param>
        /// <param name="vertices"></param>
        /// <returns></returns>
        public static void GetSubGraph(Graph graph, ArrayList vertices, bool excluding, Graph subGraph)
        {
            int count = graph.Edges.GetLength(0);
            int newCount = excluding ? count - vertices.Count : vertices.Count;

            // The whole matrix is cleared, because subGraph is reused across calls and may hold
            // entries from a larger earlier graph.
            Array.Clear(subGraph.Edges, 0, subGraph.Edges.Length);
            subGraph.VerticesCount = newCount;
            int j = 0, k = 0;
            for (int i = 0; i < count; ++i)
            {
                // A vertex is kept when it is absent from the list while excluding, or present
                // while including. The list must be sorted for BinarySearch.
                if (excluding == (vertices.BinarySearch(i) < 0))
                {
                    k = j + 1;
                    for (int l = i + 1; l < count; ++l)
                    {
                        if (excluding == (vertices.BinarySearch(l) < 0))
                        {
                            subGraph.Edges[j, k] = graph.Edges[i, l];
                            subGraph.Edges[k, j] = graph.Edges[l, i];
                            k++;
                        }
                    }
                    j++;
                }
            }
        }

        /// <summary>
        /// Anstance of Graph in which the edges represent the transtive closure of the
        /// given graph.
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        public static void GetTransitiveClosure(Graph graph, Graph closure)
        {
            // Copies the whole matrix, so closure.Edges must be at least as large as graph.Edges.
            Array.Copy(graph.Edges, closure.Edges, graph.Edges.Length);
            closure.VerticesCount = graph.VerticesCount;
            int count = closure.VerticesCount; ;
            bool[,] edges = closure.Edges;
            // Warshall's algorithm: once k has been processed, i reaches j through any path whose
            // intermediate vertices are all below k+1.
            for (int k = 0; k < count; ++k)
            {
                for (int i = 0; i < count; ++i)
                {
                    for (int j = 0; j < count; ++j)
                        edges[i, j] = edges[i, j] || (edges[i, k] && edges[k, j]);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        public static bool HasCycles(GraphHelper.Graph graph)
        {
            GraphHelper.Graph tGraph = new GraphHelper.Graph(graph.Edges.GetLength(0));
            GetTransitiveClosure(graph, tGraph);
            // A vertex reaching itself in the transitive closure lies on a cycle.
            for (int i = 0, count = tGraph.VerticesCount; i < count; ++i)
                if (tGraph.Edges[i, i])
                    return true;
            return false;
        }
        #endregion Public methods
    }
}
