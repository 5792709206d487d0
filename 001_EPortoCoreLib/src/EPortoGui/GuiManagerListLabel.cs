using System;
using EPortoCoreLib.Interfaces;
using EPortoGui.Classes;
using EPortoGui.Enums;

namespace EPortoGui
{
	/// <summary>
	/// Creates the dialog manager with the dialogs of the chosen GUI type for the report engine.
	/// </summary>
	public class GuiManagerListLabel
	{
		private GuiType guiType;

		public GuiManagerListLabel(GuiType guiType)
		{
			this.guiType = guiType;
		}

		/// <summary>
		/// Only the XAML dialogs exist.
		/// </summary>
		public DialogManager DialogManager(IAddInManager addinManager)
		{
			switch (this.guiType)
			{
				case GuiType.Xaml:
					return new DialogManager(new WpfFactory(), addinManager);
				default:
					throw new NotImplementedException(string.Format("No dialogs for GUI type {0}", this.guiType));
			}
		}
	}
}
