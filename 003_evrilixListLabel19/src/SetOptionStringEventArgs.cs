using System;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Event arguments for the SetOptionString event of a designer object.
	/// </summary>
	public class SetOptionStringEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SetOptionStringEventArgs"/> class.
		/// </summary>
		/// <param name="option">The name of the option the engine sets.</param>
		/// <param name="text">The option's value.</param>
		public SetOptionStringEventArgs(string option, string text)
		{
			Option = option;
			Text = text;
		}

		/// <summary>
		/// Gets the name of the option.
		/// </summary>
		public string Option { get; private set; }

		/// <summary>
		/// Gets the value of the option.
		/// </summary>
		public string Text { get; private set; }
	}
}
