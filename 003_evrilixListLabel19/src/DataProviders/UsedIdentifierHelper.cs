using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Answers questions about the identifiers a project uses, as "Table.Column" names.
    /// </summary>
    internal class UsedIdentifierHelper
    {
        private ReadOnlyCollection<string> _identifiers;

        public UsedIdentifierHelper(ReadOnlyCollection<string> identifiers)
        {
            _identifiers = identifiers;
        }

        /// <summary>
        /// Returns the identifiers qualified by the table, without the table prefix, each once.
        /// "Orders.Customer.Name" gives "Customer.Name" for table Orders; "OrdersArchive.Id" is
        /// not part of Orders. The table name is compared exactly.
        /// </summary>
        public ReadOnlyCollection<string> GetIdentifiersForTable(string tableName)
        {
            List<string> result = new List<string>();
            string prefix = tableName + ".";
            foreach (string identifier in _identifiers)
            {
                if (identifier.StartsWith(prefix, StringComparison.Ordinal))
                {
                    string column = identifier.Substring(prefix.Length);
                    if (column.Length > 0 && !result.Contains(column))
                        result.Add(column);
                }
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// True when any identifier starts with the prefix. An empty prefix matches as soon as
        /// there is one identifier.
        /// </summary>
        public bool HasIdentifiersStartingWith(string prefix, bool caseSensitive)
        {
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (string identifier in _identifiers)
            {
                if (identifier.StartsWith(prefix, comparison))
                    return true;
            }
            return false;
        }
    }
}
