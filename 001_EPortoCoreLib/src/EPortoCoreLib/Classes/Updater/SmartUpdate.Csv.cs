using EPortoCoreLib.Database;

namespace EPortoCoreLib.Classes.Updater
{
	/// <summary>
	/// The CSV path of the smart update: the file holds messages in the form of the message CSV
	/// (see MessageImport).
	/// </summary>
	public partial class SmartUpdate
	{
		private void ImportCSV()
		{
			if (Csv == null || Csv.Length == 0)
			{
				throw new System.ArgumentException("No Csv array available");
			}
			MessagesList = MessageImport.ParseCsv(Csv);
		}

		/// <summary>
		/// Empty the Messages table before the imported messages are written.
		/// </summary>
		private void ResetDB()
		{
			XmlDatabase.Clear("Messages");
		}
	}
}
