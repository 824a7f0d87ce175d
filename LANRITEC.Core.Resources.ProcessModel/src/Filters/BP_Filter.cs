/*
 * Base filter holding an input path, an output path, a parameter string, a source object and a
 * BPMNTree; Run is virtual so a subclass supplies the processing.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Filters
{
	public class BP_Filter
	{
		private BPMNTree fBPMNTree;

		private string fOutputPath = "";

		private string fInputPath = "";

		private string fParameters;

		private BPObject fSource = null;

		public BP_Filter()
		{
			fBPMNTree = null;
		}

		public string OutputPath
		{
			get { return fOutputPath; }
			set { fOutputPath = value; }
		}

		public string InputPath
		{
			get { return fInputPath; }
			set { fInputPath = value; }
		}

		public string Parameters
		{
			get { return fParameters; }
			set { fParameters = value; }
		}

		public BPObject Source
		{
			get { return fSource; }
			set { fSource = value; }
		}

		public BPMNTree Tree
		{
			get { return fBPMNTree; }
			set { fBPMNTree = value; }
		}

		/// <summary>
		/// The base implementation does nothing and returns 0.
		/// </summary>
		public virtual int Run()
		{
			return 0;
		}
	}
}
