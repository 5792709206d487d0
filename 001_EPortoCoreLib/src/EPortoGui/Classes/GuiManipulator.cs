/*
 * Serves the custom UI XML template and images from resources embedded in this assembly.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using EPortoCoreLib.Classes;
using EPortoGui.Interfaces;

namespace EPortoGui.Classes
{
	internal sealed class GuiManipulator : IHostGuiManipulator
	{
		/// <summary>
		/// Gets the XML-GUI-Template
		/// </summary>
		public string GetCustomUI()
		{
			Log.Info("GuiManipulator: Deliver custom UI");
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EPortoGui.Templates.WordCustomUI.xml"))
			{
				StreamReader sr = new StreamReader(stream);

				return sr.ReadToEnd();
			}
		}

		public Bitmap LoadImage(string imageName)
		{
			// The name is appended to the EPortoGui.Images. prefix, so "x.png" reads resource
			// EPortoGui.Images.x.png. A missing resource gives a null stream, and the Bitmap
			// constructor then throws.
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("EPortoGui.Images." + imageName));
		}
	}
}
