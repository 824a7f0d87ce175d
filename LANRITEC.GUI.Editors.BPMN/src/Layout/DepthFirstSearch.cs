using System.Collections;

namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	/// <summary>
	/// Depth first search over an adjacency matrix, recording parents and discovery and finish
	/// times; the search runs in full inside the constructor.
	/// </summary>
	public class DepthFirstSearch
	{
		/// <summary>
		/// Constructor for depth first search algorithm. The optimise flag can be set to true in order
		/// for the algorithm to start the search from the smallest traversal of the graph
		/// </summary>
		/// <param name="graph">the graph to search in</param>
		/// <param name="optimise">the flag indicating whether this algorithm should be optimised</param>
		private DepthFirstSearch (Graph graph, bool optimise)
		{
			this.graph = graph; 
			this.edges = graph.Edges;
			this.verticesCount = graph.VerticesCount;			
			this.predecessorSubGraph = null;
			Search (optimise);
		}
					
		/// <summary>
		/// Performs the initial search
		/// </summary>
		private void Search (bool optimise)
		{
			time = 0;
			color = new int [verticesCount];
			parent = new int [verticesCount];
			discovered = new int [verticesCount];
			finished = new int [verticesCount];
			
			for (int i = 0 ; i < verticesCount; i ++)
			{
				color [i] = WHITE;
				parent [i] = EMPTY;
			}
			
			// Each round restarts from an unvisited vertex until none is left, so every vertex is
			// visited exactly once across all trees.
			for (int k = GetNextRoot (optimise) ; 
				k != EMPTY; 
				k = GetNextRoot (optimise))
			{
				Visit (k);			
			}
		}

		/// <summary>
		/// Retrieves the index of the next unvisited vertex in the graph
		/// </summary>
		/// <returns>index of next unvisited vertex</returns>
		private int GetNextRoot (bool optimise)
		{	
			// Without optimising, the first white vertex is returned straight away; with it, all
			// white vertices are gathered to pick the best start.
			ArrayList rootVertices = optimise ? new ArrayList() : null;
			
			for (int i = 0 ; i < verticesCount ; i ++)
			{
				if (color [i] == WHITE)				
					if(optimise)						
						rootVertices.Add (i);
					else
						return i;	
			}
			
			if(rootVertices == null || rootVertices.Count == 0)
				return EMPTY;
			
			// The closure maps index i back to rootVertices[i], which relies on the subgraph
			// keeping the order of the supplied vertices.
			Graph subGraph = (Graph) graph.ComputeSubGraph ((Graph)graph.Clone (), rootVertices);
			
			Graph transitiveClosure = subGraph.MakeTransitiveClosure();
				
			bool [,] transitiveMatrix = transitiveClosure.Edges;
			
			int largestIndex = int.MaxValue; //any number bigger than maximum matrix size
			int vertexSmallestDegree = 0; //index of a vertex with the smallest number of incoming edges

			// Counts incoming edges in the closure, that is how many unvisited vertices can reach
			// i; for example a vertex reachable from 2 others has degree 2.
			for (int i = 0, n = transitiveClosure.VerticesCount; i < n; i ++)
			{
				int degree = 0;
				for (int j = 0; j < n; j ++)
				{
					if (transitiveMatrix [j, i] == true)
						degree ++;
				}
				// A vertex nothing else reaches is taken at once, since starting there avoids
				// splitting its reachable part into several trees.
				if (degree == 0)
				{
					return (int) rootVertices [i];
				}
				else if (largestIndex > degree)
				{
					// Strict comparison keeps the first vertex on ties.
					largestIndex = degree;
					vertexSmallestDegree = i;					
				}
			}
				
			return (int) rootVertices [vertexSmallestDegree];
		}			
			
		/// <summary>
		/// Visits a vertex and descends to any vertice that it's related to
		/// </summary>
		/// <param name="index">the index of the vertex to be visited</param>
		private void Visit (int index)
		{
			color [index] = GREY;		
			// Time increases on entry and on exit, so for 3 vertices the times run from 1 to 6 and
			// each vertex's interval nests inside its parent's.
			discovered [index] = ++ time;
			
			// Recursion depth equals the longest tree path, so very deep graphs can overflow the
			// stack.
			for (int i = 0; i < verticesCount ; i ++)
			{
				if (edges [index, i] && color [i] == WHITE)
				{
					parent [i] = index;
					Visit (i);
				}
			}
			
			color [index] = BLACK;					
			finished [index] = ++ time;
		}

        
		
		/// <summary>
		/// Retrieves a subgraph containing only edges between vertices linked through the depth first search
		/// </summary>
		/// <value>a subgraph containing only links between linked vertexes</value>
		public Graph PredecessorSubGraph 
		{
			get
			{
				// Built once from the parent array; each tree edge parent to child becomes one
				// edge.
				if (predecessorSubGraph == null)
				{
					predecessorSubGraph = new Graph (verticesCount);
					bool [,] predecessorEdges = predecessorSubGraph.Edges;
					for (int i = 0; i < verticesCount ; i ++)
					{
						if (parent [i] != EMPTY)
							predecessorEdges [parent [i], i] = true;
					}				
				}				
				return predecessorSubGraph;
			}
		}
				
		private const int WHITE = -1;
		private const int GREY = 0;
		private const int BLACK = 1;
		/// <summary>
		/// Shares the value of WHITE; the two are used in different arrays, so they never clash.
		/// </summary>
		private const int EMPTY = -1;
		
		private Graph graph;
		private bool [,] edges;	 
		private int verticesCount;
		
		private int time; //used for measunring time of discovery or completion of vertex during search
		private int [] color; //an array of colors to steer the search for each vertex
		private int [] parent; //an array of indexes of parnets (ancestors) for all vertices that are linked through search
		private int [] discovered; //an array of discovery time for each vertex
		private int [] finished; //an array of finish time for each vertex
		private Graph predecessorSubGraph; //a subgraph that is created after the search has completed 
				
	}
}
