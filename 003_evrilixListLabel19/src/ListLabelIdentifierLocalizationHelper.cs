using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// ListLabel Dictionary with emphasis on storing and retrieving culture-dependent synonyms, identifiers and field names.
	/// </summary>
	/// <example>
	/// <code>
	/// list.Core.Localization.Messages.Add("expression_error", "An error occurred when calculating the expression '{0}':");
	/// </code>
	/// <code language="vb">
	/// list.Core.Localization.Messages.Add("expression_error", "An error occurred when calculating the expression '{0}':")
	/// </code>
	/// <code lang="CS" source="../CommonDemoCode/Localization Assistant/LocalizationAssistantImplementation.cs" region="Localization_25" />
	/// <code lang="VB" source="../CommonDemoCode/Localization Assistant/LocalizationAssistantImplementation.vb" region="Localization_25" />
	/// </example>
	public sealed class ListLabelIdentifierLocalizationHelper : ListLabelLocalizationHelperBase
	{
		/// <summary>
		/// Translates the table part of paired and complex identifiers. The field parts are
		/// translated by this instance.
		/// </summary>
		ListLabelLocalizationHelper tableLocalizationHelper;
		/// <summary>
		/// Union of this instance's LCIDs and the table helper's LCIDs. It is null until the first
		/// AddComplex call builds it. LCIDs added after that are ignored until Clear resets it.
		/// </summary>
		List<System.Int32> _LCIDSuperset;

		internal ListLabelIdentifierLocalizationHelper(ListLabel myParent, ListLabelLocalizationHelper myTableLocalizationHelper) :
			base(myParent, LlDictionaryType.Identifier)
		{
			tableLocalizationHelper = myTableLocalizationHelper;
		}

		/// <summary>
		/// Clears all entries and resets the LCID superset.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			// Forces the next AddComplex call to rebuild the superset from the LCIDs present at
			// that time.
			_LCIDSuperset = null;
		}

		/// <summary>
		/// Registers a localized name into the <see cref="ListLabelIdentifierLocalizationHelper"/> instance's current LCID.
		/// </summary>
		/// <remarks>
		/// There is no need to define localized names when calling ListLabelCore's LlDefineField method!
		/// Calling the LlDefineField function will add all necessary identifiers using the default LCID.
		/// </remarks>
		/// <param name="itemName">The identifier used to be replaced in column/field dimension properties or static cell contents.</param>
		/// <param name="itemDisplayName">The expression to replace the <i>itemName</i> identifier with.</param>
		public override void Add(string itemName, string itemDisplayName)
		{
			// Uses LCID 0 for both the managed and the native dictionary.
			Add(itemName, itemDisplayName, 0);
		}

		/// <summary>
		/// Registers a localized name into the <see cref="ListLabelIdentifierLocalizationHelper"/> instance's LCID, 
		/// or creates the <see cref="ListLabelIdentifierLocalizationHelper"/> instance for the LCID specified if it doesn't already exist.
		/// </summary>
		/// <remarks>
		/// There is no need to define localized names when calling ListLabelCore's LlDefineField method!
		/// Calling the LlDefineField function will add all necessary identifiers using the default LCID.
		/// </remarks>
		/// <param name="itemName">The identifier used to be replaced in column/field dimension properties or static cell contents.</param>
		/// <param name="itemDisplayName">The expression to replace the <i>itemName</i> identifier with.</param>
		/// <param name="LCID">The LCID for which the name translations should be stored in.</param> 
		public override void Add(string itemName, string itemDisplayName, int LCID)
		{
			try
			{
				// The managed entry is added first. If it throws ArgumentException (for example on
				// a duplicate), the native entry is not written and the exception is swallowed.
				this[LCID].Add(itemName, itemDisplayName);
				// set dynamic identifier id string in the c library... so that interactive preview can work in native mode
				Parent.Core.LlLocAddDictionaryEntry(LCID, itemName, itemDisplayName, LlDictionaryType.Identifier); //equivalent to Add()! 			
			}
			catch (ArgumentException)
			{ 
				// Entry may already exist. So ignore it silently.
			}
		}

		/// <summary>
		/// Splits at the last period, so "A.B.C" gives table "A.B" and field "C". Without a period,
		/// Substring(0, -1) throws ArgumentOutOfRangeException.
		/// </summary>
		private string GetPairedItemDisplayString(string pairedItem, int LCID)
		{
			System.Int32 iLastPeriod = pairedItem.LastIndexOf('.');

			string tablePart = pairedItem.Substring(0, iLastPeriod);
			string fieldPart = pairedItem.Substring(iLastPeriod + 1, pairedItem.Length - (iLastPeriod + 1));

			return tableLocalizationHelper.GetItemDisplayName(tablePart, true, LCID) + "." + this.GetItemDisplayName(fieldPart, true, LCID);
		}

		private string GetComplexItemDisplayString(string complexItem, int LCID)
		{
			string itemDisplayName = "";

			System.Int32 iFirstPeriod = complexItem.IndexOf('.');

			// Legacy link
			if (iFirstPeriod == -1)
				return this.GetItemDisplayName(complexItem, true, LCID);

			int atFound = complexItem.IndexOf("@");
			int colonFound = complexItem.IndexOf(":");
			// Any '@' selects the first branch, even when a ':' comes before it.
			if (atFound != -1 || colonFound != -1)
			{
				if (atFound != -1)
				{
					// First @ is only parent
					// i.e. Customer.Name@Customer.ID:Country.Name
					// Divide into parent/value nodes
					string[] links2 = complexItem.Split(new char[] { '@' }, 2);
					itemDisplayName += this.GetPairedItemDisplayString(links2[0], LCID) + "@";

					// Divide value nodes from child nodes
					string[] links3 = links2[1].Split(new char[] { ':' }, 2);
					itemDisplayName += this.GetPairedItemDisplayString(links3[0], LCID) + ":";

					// Recurse
					itemDisplayName += this.GetComplexItemDisplayString(links3[1], LCID);
				}
				else if (colonFound != -1)
				{
					// Divide value nodes from child nodes
					string[] links3 = complexItem.Split(new char[] { ':' }, 2);
					// The part before ':' is translated only as a table name, not as a table.field
					// pair.
					itemDisplayName += this.tableLocalizationHelper.GetItemDisplayName(links3[0], true, LCID) + ":";

					// Recurse
					itemDisplayName += this.GetComplexItemDisplayString(links3[1], LCID);
				}
			}
			else
			{
				// A plain "Table.Field" pair.
				itemDisplayName = this.GetPairedItemDisplayString(complexItem, LCID);
			}


			return itemDisplayName;
		}

		/// <summary>
		/// Registers localized display names for a complex identifier (e.g. "Customer.Name@Customer.ID:Country.Name")
		/// for every LCID known to this instance or to the table localization helper.
		/// </summary>
		/// <remarks>
		/// Nothing is registered for simple identifiers, while a print is pending, or if no translations exist.
		/// The display name is composed from the translated table and field parts.
		/// </remarks>
		/// <param name="itemName">The complex identifier.</param>
		internal void AddComplex(string itemName)
		{
			// Names without a period are already covered by the plain field dictionary.
			if (!itemName.Contains(".")) return; // only complex identifiers are handled
			// Nothing is registered while FileNamePendingPrint is set.
			if (!String.IsNullOrEmpty(Parent.Core.FileNamePendingPrint)) return; // we only want to add them over LlPreview api

			// Built only once, on first use.
			if (_LCIDSuperset == null)
			{
				_LCIDSuperset = new List<System.Int32>();
				_LCIDSuperset.AddRange(this.LCIDs);

				foreach (System.Int32 i in this.tableLocalizationHelper.LCIDs)
				{
					if (_LCIDSuperset.Contains(i) == false) _LCIDSuperset.Add(i);
				}
			}

			// Checked after the superset is built, so the cached superset may be empty.
			if ((Empty && tableLocalizationHelper.Empty) == true) return;

			// An exception for one LCID ends the whole loop, so later LCIDs in the superset get no
			// entry.
			try
			{
				// lookup linked field by id and display name
				foreach (System.Int32 LCID in _LCIDSuperset)
				{
					System.String itemDisplayName = this.GetComplexItemDisplayString(itemName, LCID);
					// Only results that differ from the input are registered. An unchanged result
					// would map the name to itself.
					if (itemDisplayName != itemName)
					{
						Add(itemName, itemDisplayName, LCID);
					}
				}
			}
			catch
			{
				// identifiers that cannot be translated are ignored
			}
		}
	}
}
