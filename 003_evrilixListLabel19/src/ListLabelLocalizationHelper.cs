using System.Collections.Generic;
using System.Xml.Serialization;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// ListLabel Dictionary with emphasis on storing and retrieving culture-dependent field and table names
	/// </summary>
	/// <example>
	/// <code>
	/// list.Core.Localization.Tables.Add("customers", "Client");
	/// list.Core.Localization.Fields.Add("city", "Ville");
	/// </code>
	/// <code language="vb">
	/// list.Core.Localization.Tables.Add("customers", "Client")
	/// list.Core.Localization.Fields.Add("city", "Ville")
	/// </code>
	/// <code lang="C#" source="../CommonDemoCode/Localization Assistant/LocalizationAssistantImplementation.cs" region="Localization_23" />
	/// <code lang="VB.NET" source="../CommonDemoCode/Localization Assistant/LocalizationAssistantImplementation.vb" region="Localization_23" />
	/// </example>
	public sealed class ListLabelLocalizationHelper : ListLabelLocalizationHelperBase
	{
		/// <summary>
		/// glossaryType becomes DictionaryType, which decides whether this instance feeds table
		/// names or field names to the engine.
		/// </summary>
		internal ListLabelLocalizationHelper(ListLabel myParent, LlDictionaryType glossaryType) :
			base(myParent, glossaryType)
		{ }

		/// <summary>
		/// Registers a localized name into the <see cref="ListLabelLocalizationHelper"/> instance's current LCID. The method corrects synonym names and changes all corresponding field names.
		/// </summary>
		/// <remarks>
		/// There is no need to define localized names when calling ListLabel's LlDefineField() or LlDbGetFieldInfo() methods!
		/// Calling the LlDefineField function will add all necessary names using the default LCID.
		/// </remarks>
		/// <param name="itemName">The _FIELD* or _TABLE* name to be displayed in the Design surface like de_CUSTOMERS, en_Customer, $Employees.d_Title.</param>
		/// <param name="itemDisplayName">The name used to replace the <i>itemName</i> with.</param>
		public override void Add(string itemName, string itemDisplayName)
		{
			// Uses LCID 0 for both stores.
			Add(itemName, itemDisplayName, 0);
		}

		/// <summary>
		/// Registers a localized name into the <see cref="ListLabelLocalizationHelper"/> instance's LCID, or creates the <see cref="ListLabelLocalizationHelper"/> instance for
		/// the LCID specified if it doesn't already exist. The method corrects synonym names and changes all corresponding field names.
		/// </summary>
		/// <remarks>
		/// There is no need to define localized names when calling ListLabels's LlDefineField() or LlDbGetFieldInfo() methods!
		/// Calling the LlDefineField function will add all necessary names using the default LCID.
		/// </remarks>
		/// <param name="itemName">The _FIELD* or _TABLE* name to be displayed in the Design surface like de_CUSTOMERS, en_Customer, $Employees.d_Title.</param>
		/// <param name="itemDisplayName">The name used to replace the <i>itemName</i> with.</param>
		/// <param name="LCID">The LCID for which the name translations should be stored in.</param>
		public override void Add(string itemName, string itemDisplayName, int LCID)
		{
			// The managed store is written first. If it throws (for example on a duplicate key),
			// the native entry is not written and the exception reaches the caller, unlike in the
			// identifier helper.
			this[LCID].Add(itemName, itemDisplayName);
			// Passes the instance's own DictionaryType, so table and field helpers share this
			// method.
			Parent.Core.LlLocAddDictionaryEntry(LCID, itemName, itemDisplayName, DictionaryType); //equivalent to Add()! 			
		}
	}
}
