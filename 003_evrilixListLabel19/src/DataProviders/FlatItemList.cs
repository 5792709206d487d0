/*
 * Keeps FlatItem entries in a list where each new entry goes to the front, so enumeration runs
 * from newest to oldest. Lookup and removal match TableName with case-sensitive string equality.
 */
using System.Collections.Generic;
using System.Xml.XPath;

namespace evrilix.ListLabel19.DataProviders {
    sealed class FlatItemList : List<FlatItem> {
        public FlatItemList() { }
        public void AddItem(string itemName, XPathNavigator parentItem, string navigationId) {
            base.Insert(0, new FlatItem { TableName = itemName, ParentItem = parentItem, NavigationId = navigationId });
        }
        public void RemoveItem(string itemName) {
            // Duplicate names are allowed. Only the first match, which is the newest entry, is
            // removed, and a missing name is ignored.
            FlatItem removeItem = null;
            foreach (FlatItem item in this) {
                if (item.TableName == itemName) {
                    removeItem = item;
                    break;
                }
            }
            if (removeItem != null) {
                base.Remove(removeItem);
            }
        }
        public bool ContainsItem(string itemName) {
            foreach (FlatItem item in this) {
                if (item.TableName == itemName) {
                    return true;
                }
            }
            return false;
        }
    }
}
