/*
 * Checks how the data providers present tables, first-row columns, relations and child rows for an
 * object list, a DataSet, a sorted DataTable, JSON text and an XML document. The nested Order and
 * Line classes give an object graph in which a list property turns into a child table and
 * relation. Values reads a row's column contents in column order for comparison as object arrays.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using evrilix.ListLabel19.DataProviders;
using Xunit;

namespace ListLabel19.Tests
{
    // The providers ListLabel.GetDataProvider hands out for a list of objects, a DataSet and a
    // DataTable, read the way the print loop reads them: tables, first-row columns, relations
    // and the child rows of a row.
    public class DataProviderTests
    {
        public class Order
        {
            public int Id { get; set; }
            public string Customer { get; set; }
            /// <summary>
            /// A List property becomes the child table "Lines" and a relation, not a column; Id and
            /// Customer become columns.
            /// </summary>
            public List<Line> Lines { get; set; }
        }

        public class Line
        {
            public string Article { get; set; }
            public int Quantity { get; set; }
        }

        static object[] Values(ITableRow row)
        {
            // Contents come in column order, so the result can be compared with an expected object
            // array.
            return row.Columns.Select(c => c.Content).ToArray();
        }

        [Fact]
        public void ObjectListWithChildList()
        {
            var orders = new List<Order>
            {
                new Order { Id = 1, Customer = "Ada", Lines = new List<Line> { new Line { Article = "Pen", Quantity = 2 }, new Line { Article = "Ink", Quantity = 1 } } },
                new Order { Id = 2, Customer = "Bob", Lines = new List<Line> { new Line { Article = "Pad", Quantity = 5 } } },
            };
            IDataProvider provider = new ObjectDataProvider(orders);

            // The parent table is named after the element type, and the child table after the list
            // property.
            Assert.Equal(new[] { "Order", "Lines" }, provider.Tables.Select(t => t.TableName));
            ITableRelation relation = Assert.Single(provider.Relations);
            // The relation name joins parent and child table names with "2".
            Assert.Equal(new[] { "Order2Lines", "Order", "Lines" }, new[] { relation.RelationName, relation.ParentTableName, relation.ChildTableName });

            List<ITableRow> rows = provider.GetTable("Order").Rows.ToList();
            // The columns of the first row hold only the plain properties; Lines does not appear.
            Assert.Equal(new[] { "Id", "Customer" }, rows[0].Columns.Select(c => c.ColumnName));
            Assert.Equal(new object[] { 2, "Bob" }, Values(rows[1]));
            // Going through the relation yields only that row's lines, "Pen" and "Ink" for order
            // 1.
            Assert.Equal(new[] { "Pen", "Ink" }, rows[0].GetChildTable(provider.GetRelation("Order2Lines")).Rows.Select(r => r.Columns[0].Content));
            // Asked for by name, the child table holds the lines of all orders.
            Assert.Equal(3, provider.GetTable("Lines").Rows.Count());
        }

        [Fact]
        public void DataSetWithTwoRelatedTables()
        {
            var set = new DataSet();
            DataTable customers = set.Tables.Add("Customers");
            customers.Columns.Add("Id", typeof(int));
            customers.Columns.Add("Name", typeof(string));
            customers.Rows.Add(1, "Ada");
            customers.Rows.Add(2, "Bob");
            DataTable orders = set.Tables.Add("Orders");
            orders.Columns.Add("No", typeof(int));
            orders.Columns.Add("CustomerId", typeof(int));
            orders.Rows.Add(10, 1);
            orders.Rows.Add(11, 2);
            orders.Rows.Add(12, 2);
            // Links Customers.Id to Orders.CustomerId, so Bob (Id 2) owns orders 11 and 12.
            set.Relations.Add("CustomerOrders", customers.Columns["Id"], orders.Columns["CustomerId"]);
            IDataProvider provider = new DataViewManagerDataProvider(new DataViewManager(set));

            Assert.Equal(new[] { "Customers", "Orders" }, provider.Tables.Select(t => t.TableName));
            ITableRelation relation = Assert.Single(provider.Relations);
            Assert.Equal(new[] { "CustomerOrders", "Customers", "Id", "Orders", "CustomerId" },
                new[] { relation.RelationName, relation.ParentTableName, relation.ParentColumnName, relation.ChildTableName, relation.ChildColumnName });

            // ElementAt(1) picks the second row, Bob.
            ITableRow bob = provider.GetTable("Customers").Rows.ElementAt(1);
            Assert.Equal(new object[] { 2, "Bob" }, Values(bob));
            Assert.Equal(new object[] { 11, 12 }, bob.GetChildTable(relation).Rows.Select(r => r.Columns[0].Content));
            ITableRow order = provider.GetTable("Orders").Rows.First();
            // Going the other way, order 10 leads back to its parent row, Ada.
            Assert.Equal(new object[] { 1, "Ada" }, Values(order.GetParentRow(relation)));
        }

        [Fact]
        public void DataTableSortedByTheEngine()
        {
            var table = new DataTable("Articles");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Price", typeof(decimal));
            table.Rows.Add("Pen", 1.5m);
            table.Rows.Add("Ink", 4m);
            IDataProvider provider = new SingleTableDataProvider(new DataViewWrapper(table.DefaultView));

            ITable articles = Assert.Single(provider.Tables);
            Assert.Equal(2, articles.Count);
            Assert.Equal(new object[] { "Pen", 1.5m }, Values(articles.Rows.First()));
            // The table offers a descending sort per column, so "Price DESC" is among its
            // descriptions.
            Assert.Contains("Price DESC", articles.SortDescriptions);

            articles.ApplySort("Price DESC");
            // After the sort, Ink at 4 comes before Pen at 1.5.
            Assert.Equal(new object[] { "Ink", "Pen" }, articles.Rows.Select(r => r.Columns[0].Content));
        }

        [Fact]
        public void JsonObjectsInsideObjectsBecomeDottedColumnsAtEveryDepth()
        {
            // Nested objects are flattened into dotted column names at every depth, while arrays
            // become child tables linked from the root table "Table".
            IDataProvider provider = new JsonDataProvider("{\"customers\":[{\"name\":\"Ada\",\"address\":{\"city\":\"Kiel\",\"geo\":{\"lat\":54.3}}}]}");
            ITableRow root = provider.Tables[0].Rows.Single();
            ITableRow ada = root.GetChildTable(provider.GetRelation("Table2customers")).Rows.Single();
            Assert.Equal(new[] { "name", "address.city", "address.geo.lat" }, ada.Columns.Select(c => c.ColumnName));
            // The number stays a double, 54.3.
            Assert.Equal(54.3, ada.Columns[2].Content);
        }

        [Fact]
        public void JsonKeyOfTwoTablesGivesTheSecondItsRowsUnderASuffixedName()
        {
            // "shop" and "stock" both contain "items"; the second one found becomes "items1" and
            // is reached through the relation "stock2items1".
            IDataProvider provider = new JsonDataProvider("{\"shop\":{\"items\":[{\"no\":1}]},\"stock\":{\"items\":[{\"no\":2}]}}");
            ITableRow root = provider.Tables[0].Rows.Single();
            ITableRow stock = root.GetChildTable(provider.GetRelation("Table2stock")).Rows.Single();
            ITable items = stock.GetChildTable(provider.GetRelation("stock2items1"));
            Assert.Equal("items1", items.TableName);
            Assert.Equal(new object[] { 2 }, Values(items.Rows.Single()));
        }

        [Fact]
        public void FlattenedXmlRowWithoutChildElementsHasAnEmptyChildTable()
        {
            var document = new System.Xml.XmlDocument();
            document.LoadXml("<Shop><Customer><Name>Ada</Name><Order><No>1</No></Order><Order><No>2</No></Order></Customer><Customer><Name>Bob</Name></Customer></Shop>");
            // FlattenStructure is set before the relations and tables are read.
            IDataProvider provider = new XmlDataProvider(document) { FlattenStructure = true };
            ITableRelation relation = provider.Relations.Single(r => r.ChildTableName == "Order");
            List<ITableRow> customers = provider.GetTable(relation.ParentTableName).Rows.ToList();
            // Ada has two Order elements and Bob none; Bob's child table is empty rather than
            // null.
            Assert.Equal(2, customers[0].GetChildTable(relation).Rows.Count());
            Assert.Empty(customers[1].GetChildTable(relation).Rows);
        }
    }
}
