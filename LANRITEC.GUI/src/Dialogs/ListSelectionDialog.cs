/*
 * Builds a modal checklist from the elements a content provider returns for an input, labelling
 * each through the label provider or, without one, ToString. The elements list keeps the objects
 * in the same order as the list box items, so one index names the same element in both. Elements
 * found in InitialSelection are checked when the form loads, and closing with OK maps the checked
 * indices back to elements as Result.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Dialogs
{
	/// <summary>
	/// Lets the user check some of the elements of an input (e.g. the editors to save); the
	/// checked ones are the result.
	/// </summary>
	public class ListSelectionDialog : Form
	{
		private CheckedListBox list = new CheckedListBox();
		/// <summary>
		/// Parallel to list.Items: item i of the list box shows elements[i].
		/// </summary>
		private ArrayList elements = new ArrayList();
		private object[] initialSelection = new object[0];
		private object[] result = new object[0];

		public ListSelectionDialog(object input, IStructuredContentProvider contentProvider, ILabelProvider labelProvider, string title, string message)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(400, 320);

			Label label = new Label();
			label.Text = message;
			label.SetBounds(12, 10, 376, 32);
			list.SetBounds(12, 46, 376, 226);
			list.CheckOnClick = true;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(232, 284, 75, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(313, 284, 75, 26);
			Controls.AddRange(new Control[] { label, list, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;

			foreach (object element in contentProvider.GetElements(input))
			{
				elements.Add(element);
				list.Items.Add(labelProvider != null ? labelProvider.GetText(element) : element.ToString());
			}
		}

		/// <summary>
		/// The elements checked when the dialog opens.
		/// </summary>
		public object[] InitialSelection
		{
			get { return initialSelection; }
			// Null becomes an empty array, so OnLoad can search it without a null check.
			set { initialSelection = value == null ? new object[0] : value; }
		}

		/// <summary>
		/// The elements checked when the dialog was closed with OK.
		/// </summary>
		public object[] Result
		{
			get { return result; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Checks are set here rather than in the setter, so InitialSelection only takes effect
			// if set before the form loads; Array.IndexOf matches with Equals.
			for (int i = 0; i < elements.Count; i++)
				list.SetItemChecked(i, Array.IndexOf(initialSelection, elements[i]) >= 0);
		}

		protected override void OnClosed(EventArgs e)
		{
			// Closing any other way leaves Result as it was: empty unless an earlier OK filled it.
			if (DialogResult == DialogResult.OK)
			{
				ArrayList chosen = new ArrayList();
				// CheckedIndices are positions in list.Items, mapped through elements back to the
				// objects.
				foreach (int index in list.CheckedIndices)
					chosen.Add(elements[index]);
				result = chosen.ToArray();
			}
			base.OnClosed(e);
		}
	}
}
