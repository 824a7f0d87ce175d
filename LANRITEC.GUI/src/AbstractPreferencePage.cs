using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANRITEC.GUI
{
	/// <summary>
	/// Base for preference pages: loads stored settings when given a container, saves them on OK,
	/// and otherwise reports itself valid and ready to leave.
	/// </summary>
	public abstract class AbstractPreferencePage : IWorkbenchPreferencePage
	{
		/// <summary>
		/// Stays 0 by 0 unless a subclass sets it, since RequiredSize has no setter.
		/// </summary>
		protected Size requiredSize = new Size(0,0);
		protected IPreferencePageContainer preferenceContainer = null; 
		protected string title = string.Empty;
		protected string description = string.Empty;
		protected string errorMessage = string.Empty;

		public virtual void Init(IWorkbench workbench)
		{
		}

		protected abstract void LoadFromPreferences();

		protected abstract void SaveToPreferences();

		protected virtual void ClearErrorMessage()
		{
			errorMessage = string.Empty;
		}

		/// <summary>
		/// true if the page has some contents and error free  contents.The OK button is enabled when this method returns true.
		/// The default is to return true (always valid)
		/// </summary>
		public virtual bool CheckIsValid()
		{
			return true;
		}

		/// <summary>
		/// Set the preference page container.
		/// </summary>
		public virtual IPreferencePageContainer Container
		{
			get
			{
				return this.preferenceContainer;
			}
			set
			{
				// Assigned before loading so that a LoadFromPreferences override sees the new
				// container. Every assignment reloads, even of the same or a null container.
				this.preferenceContainer = value;
				this.LoadFromPreferences();
			}
		}

		/// <summary>
		/// Verify that it is OK to go off this page and also perform any other verification checks 
		/// after OK is pressed . Return false if the page is not valid or the information is not
		/// committed to the peristance store yet. Return true otherwise. The default is to return true
		/// <para>
		/// This method should be called when a page is about to be exited (ex. the Next button or the
		/// back button is pressed)
		/// </para>
		/// </summary>
		public virtual bool CheckIsOkToLeave()
		{
			return true;
		}

		public virtual bool PerformOK()
		{
			// Always returns true once SaveToPreferences returns.
			SaveToPreferences();
			return true;
		}

		public virtual bool PerformCancel()
		{
			// Cancel never saves.
			return true;
		}

		/// <summary>
		/// The size property used by the container to set the initioal size.
		/// </summary>
		public virtual Size RequiredSize
		{
			get
			{
				return this.requiredSize;
			}
		}

		public virtual string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}
		public virtual string Description	
		{
			get
			{
				return this.description;
			}	
			set
			{
				this.description = value;
			}
		}

		public abstract Control Control{ get; }
		
		/// <summary>
		/// Not virtual, so subclasses cannot change it: always reads false and ignores assignments.
		/// </summary>
		public bool IsVisible 
		{
			get
			{
				return false;
			}
			set
			{
				//Noop
			}
		}

		/// <summary>
		/// Always null by default; assignments are discarded.
		/// </summary>
		public virtual Image Image
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public virtual string ErrorMessage
		{
			get
			{
				return this.errorMessage;
			}
			set
			{
				this.errorMessage = value;
			}
		}
		
		/// <summary>
		/// Performs special processing when this page's Help button has been pressed.
		/// <para>
		/// This is a framework hook method for sublcasse to do special things when the Help
		/// button is pressed. The default behavior is to do nothing
		/// </para>
		/// </summary>
		public virtual void PerformHelp()
		{
			//Noop
		}

		public virtual void Dispose()
		{
			//NoOp
		}
	}
}
