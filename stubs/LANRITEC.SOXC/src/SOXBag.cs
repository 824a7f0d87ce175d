// Stand-in for the SOX compliance plug-in LANRITEC.SOXC, which no part of the program holds: only the types the
// AutoShapes import names. The import asks the plug-in registry for "LANRITEC.SOXC" first and finds nothing, since
// this assembly is no plug-in, so none of it is reached; a bag keeps its risks in memory, by host object.
using System.Collections;

namespace LANRITEC.SOXC
{
	/// <summary>
	/// The risks of one process object.
	/// </summary>
	public class SOXBag
	{
		private readonly ArrayList risks = new ArrayList();

		public SOXBag(object host)
		{
			Host = host;
		}

		public object Host { get; }

		public ArrayList Risks => risks;

		/// <summary>
		/// Adds a risk: its name, number and description.
		/// </summary>
		public static void AddRisk(SOXBag bag, string name, int number, string description)
		{
			bag.risks.Add(new object[] { name, number, description });
		}
	}

	/// <summary>
	/// Keeps each host object's bag.
	/// </summary>
	public class SOXManager
	{
		private static readonly Hashtable bags = new Hashtable();

		public static SOXBag SOXBagOf(object host)
		{
			return bags[host] as SOXBag;
		}

		public static void BagToHostObject(SOXBag bag)
		{
			bags[bag.Host] = bag;
		}

		public static SOXBag BagFromHostObject(object host)
		{
			return SOXBagOf(host);
		}
	}
}
