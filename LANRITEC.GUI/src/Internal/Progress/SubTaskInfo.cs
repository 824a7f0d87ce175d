using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LANRITEC.Util;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Internal.Progress
{    
   /// <summary>
   /// Class to represent subtask information
   /// </summary>
    public class SubTaskInfo : IJobTreeElement, IComparable
    {
        /// <summary>
        /// Task name
        /// </summary>
        protected string taskName;
        /// <summary>
        /// Job Information
        /// </summary>
        protected JobInfo jobInfo;

        /// <summary>
        /// Constructor for Subtask Information
        /// </summary>
        /// <param name="parentJob">parent job</param>
        /// <param name="name">sub task name</param>
        public SubTaskInfo(JobInfo parentJob, string name)
        {
            // The name may be null; DisplayString then falls back to a localized placeholder.
            taskName = name;
            jobInfo = parentJob;
        }

        #region IJobTreeElement Members

        /// <summary>
        /// Gets or sets the task name.
        /// </summary>
        /// <value>The task name.</value>
        public virtual string TaskName
        {
            get
            {
                return taskName;
            }
            set
            {
                taskName = value;
            }
        }

        /// <summary>
        /// Get parent job information
        /// </summary>
        public virtual object Parent
        {
            get
            {
                return jobInfo;
            }
        }

        /// <summary>
        /// Subtasks does not have children
        /// </summary>
        public virtual object[] Children
        {
            get
            {
                // A new empty array is returned on each call, so callers cannot modify shared
                // state through it.
                return new object[0];
            }
        }

        /// <summary>
        /// Gets the string to be displayed in the view
        /// </summary>
        public virtual string DisplayString
        {
            get
            {
                // A null name is shown with the localized undefined text and not as an empty
                // label.
                if (taskName == null)
                    return GUIPlugin.Instance.MessageManager.GetString(
                                                                "Progress.SubTaskInfo.UndefinedTaskName");
                else
                    return taskName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has children or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has children; otherwise, <c>false</c>.
        /// </value>
        public virtual bool HasChildren
        {
            get { return false; }
        }


        /// <summary>
        /// Gets a value indicating whether this instance is job info.
        /// </summary>
        /// <value><c>true</c> if this instance is job info; otherwise, <c>false</c>.</value>
        public virtual bool IsJobInfo
        {
            get { return false; }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Comparer interface to sort SubTaskInfo objects
        /// </summary>
        /// <param name="obj">SubTaskInfo object to compare with</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            SubTaskInfo jInfo = obj as SubTaskInfo;
            // Comparing with anything other than a SubTaskInfo fails the assertion, and null fails
            // it too.
            Assert.IsNotNull(jInfo);
            // Ordering uses the displayed text, so unnamed subtasks sort by the placeholder
            // string. This compare is culture-sensitive.
            return this.DisplayString.CompareTo(jInfo.DisplayString);
        }

        #endregion
    }
}
