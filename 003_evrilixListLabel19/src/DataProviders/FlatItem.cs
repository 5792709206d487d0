/*
 * Holds a table name, its parent XPath node and a navigation id together.
 */
using System.Xml.XPath;

namespace evrilix.ListLabel19.DataProviders {
    sealed class FlatItem {
        public string TableName { get; set; }
        public XPathNavigator ParentItem { get; set; }
        public string NavigationId { get; set; }
    }
}
