// Stand-in for the Microsoft Project object model (Microsoft.Office.Interop.MSProject): tasks, their outline and their
// dependencies, kept as Microsoft Project keeps them: one list a project in ID order, the outline given by each task's
// level (a task's children are the tasks after it one level deeper, up to the next task at its level or above).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.MSProject
{
	public enum PjTaskLinkType
	{
		pjFinishFinish = 0,
		pjFinishStart = 1,
		pjStartFinish = 2,
		pjStartStart = 3
	}

	/// <summary>
	/// Tasks of a project: all of them, or the outline children of the project or of a task.
	/// </summary>
	public class Tasks : IEnumerable
	{
		private readonly Project project;
		private readonly Task parent;
		private readonly bool outline;

		internal Tasks(Project project, Task parent, bool outline)
		{
			this.project = project;
			this.parent = parent;
			this.outline = outline;
		}

		private IEnumerable<Task> Items
		{
			get
			{
				if (!outline)
					return project.tasks;
				int level = parent == null ? 1 : parent.OutlineLevel + 1;
				return Subtree().Where(t => t.OutlineLevel == level);
			}
		}

		/// <summary>
		/// The tasks below the parent (all tasks for the project).
		/// </summary>
		private IEnumerable<Task> Subtree()
		{
			if (parent == null)
				return project.tasks;
			return project.tasks.Skip(parent.ID).TakeWhile(t => t.OutlineLevel > parent.OutlineLevel);
		}

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		/// <summary>
		/// A new task at the end of these tasks (before: Type.Missing), one outline level below their parent.
		/// </summary>
		public Task Add(string Name, object Before)
		{
			Task task = new Task(project, Name, parent == null ? 1 : parent.OutlineLevel + 1);
			int index = parent == null ? project.tasks.Count : parent.ID + Subtree().Count();
			project.tasks.Insert(index, task);
			return task;
		}
	}

	/// <summary>
	/// A task: name, WBS code, outline level, duration (minutes), milestone flag and predecessors.
	/// </summary>
	public class Task
	{
		private readonly Project project;
		private double duration;
		internal readonly List<TaskDependency> predecessors = new List<TaskDependency>();

		internal Task(Project project, string name, int outlineLevel)
		{
			this.project = project;
			Name = name;
			OutlineLevel = outlineLevel;
		}

		/// <summary>
		/// The task's place in the project, from 1.
		/// </summary>
		public int ID
		{
			get { return project.tasks.IndexOf(this) + 1; }
		}

		public string Name { get; set; }

		public string WBS { get; set; }

		public int OutlineLevel { get; private set; }

		/// <summary>
		/// The duration in minutes; a negative one is refused.
		/// </summary>
		public object Duration
		{
			get { return duration; }
			set
			{
				double minutes = Convert.ToDouble(value);
				if (minutes < 0)
					throw new ArgumentException("The argument value is not valid.");
				duration = minutes;
			}
		}

		public bool Milestone { get; set; }

		public bool Estimated { get; set; }

		public Tasks OutlineChildren
		{
			get { return new Tasks(project, this, true); }
		}

		public TaskDependencies TaskDependencies
		{
			get { return new TaskDependencies(this); }
		}

		/// <summary>
		/// The IDs of the predecessors, as Microsoft Project writes them (finish-start without a suffix).
		/// </summary>
		public string Predecessors
		{
			get
			{
				return string.Join(",", predecessors.Select(d => d.From.ID + (d.Type == PjTaskLinkType.pjFinishStart ? "" : Suffix(d.Type))));
			}
		}

		private static string Suffix(PjTaskLinkType type)
		{
			switch (type)
			{
				case PjTaskLinkType.pjFinishFinish: return "FF";
				case PjTaskLinkType.pjStartFinish: return "SF";
				default: return "SS";
			}
		}

		/// <summary>
		/// One level deeper; the first task, or one already below the task before it, can't be.
		/// </summary>
		public void OutlineIndent()
		{
			int index = ID - 1;
			if (index == 0 || project.tasks[index - 1].OutlineLevel < OutlineLevel)
				throw new InvalidOperationException("The task cannot be indented.");
			OutlineLevel++;
		}

		public void OutlineOutdent()
		{
			if (OutlineLevel == 1)
				throw new InvalidOperationException("The task cannot be outdented.");
			OutlineLevel--;
		}
	}

	/// <summary>
	/// The dependencies of a task on the tasks it follows.
	/// </summary>
	public class TaskDependencies
	{
		private readonly Task task;

		internal TaskDependencies(Task task)
		{
			this.task = task;
		}

		/// <summary>
		/// Makes the task follow From (lag: Type.Missing for none); a task can't follow itself.
		/// </summary>
		public TaskDependency Add(Task From, PjTaskLinkType Type, object Lag)
		{
			if (From == null || From == task)
				throw new ArgumentException("The argument value is not valid.");
			TaskDependency dependency = new TaskDependency(From, Type);
			task.predecessors.Add(dependency);
			return dependency;
		}
	}

	public class TaskDependency
	{
		internal TaskDependency(Task from, PjTaskLinkType type)
		{
			From = from;
			Type = type;
		}

		public Task From { get; private set; }

		public PjTaskLinkType Type { get; private set; }
	}
}
