using System;

namespace LANRITEC.GUI.Viewers
{
	/// <summary>
	/// Base of light-weight decorators that work out a text for an element:
	/// <see cref="DecorateText"/>, given an empty text, returns what is appended to the element's
	/// label (empty for nothing). <see cref="BaseLabelProvider.OnChanged"/> tells the viewers that
	/// labels changed.
	/// </summary>
	public abstract class LabelDecorator : BaseLabelProvider, ILightLabelDecorator
	{
		protected LabelDecorator()
		{
		}

		/// <summary>
		/// The text with the element's decoration; the text itself when there is none.
		/// </summary>
		public abstract string DecorateText(string text, object element);

		public virtual void Decorate(object element, IDecoration decoration)
		{
			string suffix = DecorateText(string.Empty, element);
			if (!String.IsNullOrEmpty(suffix))
				decoration.AddSuffix(suffix);
		}
	}
}
