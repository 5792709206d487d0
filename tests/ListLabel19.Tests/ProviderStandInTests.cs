using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DataProviders;
using Xunit;

namespace ListLabel19.Tests
{
    // The providers that read from servers (OData, REST, CouchDB, MongoDB's HTTP interface) and
    // from the native Excel module, run against the stand-ins in stubs/: the data server
    // (stubs/dataserver/server.py, started here on a free port with OData pages of two rows) and
    // the Excel module (stubs/xls, built beside the engine stand-in).
    public class ProviderStandInTests : IClassFixture<ProviderStandInTests.DataServer>
    {
        /// <summary>
        /// Because the test class implements IClassFixture, xUnit creates this once, passes the
        /// same instance to every test's constructor and disposes it after the last test.
        /// </summary>
        public class DataServer : IDisposable
        {
            public readonly string Stubs;
            public readonly int Port;
            readonly Process _process;

            public DataServer()
            {
                // Climbs from the output folder one parent at a time until it finds a folder that
                // contains stubs/dataserver. TrimEnd removes the trailing separator so that
                // GetDirectoryName returns the parent rather than the same folder.
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(folder, "stubs", "dataserver")))
                    folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
                Stubs = Path.Combine(folder, "stubs");
                // The port was free when FreePort checked it, and the server is told to bind that
                // port.
                Port = FreePort();
                // The arguments are the script, the port, the data folder and the page size of 2.
                // UseShellExecute false starts python3 directly as a child process that Dispose
                // can kill.
                _process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\" 2", Path.Combine(Stubs, "dataserver", "server.py"), Port, Path.Combine(Stubs, "dataserver", "data"))) { UseShellExecute = false });
                // Polls up to 100 times with a 100 ms pause, about ten seconds in all, and returns
                // on the first connection that succeeds. If every attempt is refused, the
                // constructor still finishes and the tests fail on their own requests.
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        using (new TcpClient("127.0.0.1", Port))
                            return;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }

            public static int FreePort()
            {
                // Port 0 makes the OS pick an unused port, LocalEndpoint shows which one it chose,
                // and Stop releases it again for the caller.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }

            public void Dispose()
            {
                // WaitForExit after Kill makes sure the server is gone before the test run ends.
                _process.Kill();
                _process.WaitForExit();
            }
        }

        readonly DataServer _server;

        public ProviderStandInTests(DataServer server)
        {
            _server = server;
        }

        string Url(string path)
        {
            return "http://127.0.0.1:" + _server.Port + "/" + path;
        }

        /// <summary>
        /// Single fails the test if the row has no column of that name, or more than one.
        /// </summary>
        static ITableColumn Column(ITableRow row, string name)
        {
            return row.Columns.Single(c => c.ColumnName == name);
        }

        [Fact]
        public void ODataServiceExportedAsReport()
        {
            string folder = Path.Combine(Path.GetTempPath(), "providers-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string project = Path.Combine(folder, "odata.lst"), file = Path.Combine(folder, "odata.txt");
            using (ListLabel ll = new ListLabel())
            {
                ll.AutoShowSelectFile = false;
                ll.DataSource = new ODataDataProvider(Url("odata/Shop"), false);
                ll.Design(LlProject.List, project);
                ll.Export(new ExportConfiguration(LlExportTarget.Text, file, project));
            }

            // The orders under each customer come from the Orders feed filtered by the relation
            // that $metadata declares; the three customers take two pages.
            var orders = new Dictionary<string, List<string>>();
            // Each customer line sets customer inside the indexer, so the order lines that follow
            // are added to the customer seen last. The prefixes are 17 characters for "
            // Customers.Name=" and 19 for "    Orders.OrderID=", and the indentation shows that
            // orders are nested under customers.
            string customer = null;
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.StartsWith("  Customers.Name="))
                    orders[customer = line.Substring(17)] = new List<string>();
                else if (line.StartsWith("    Orders.OrderID="))
                    orders[customer].Add(line.Substring(19));
            }
            Directory.Delete(folder, true);
            // The three names span both pages of two rows, so the check also covers the provider
            // following the second page.
            Assert.Equal(new[] { "Anna Berg", "Jonas Falk", "Mira O'Neil" }, orders.Keys);
            Assert.Equal(new[] { "1001", "1004" }, orders["Anna Berg"]);
            Assert.Equal(new[] { "1002" }, orders["Jonas Falk"]);
            Assert.Equal(new[] { "1003" }, orders["Mira O'Neil"]);
        }

        [Fact]
        public void ODataDesignerModeReadsOneRecordUntilTheUsedIdentifiersAreKnown()
        {
            // Before any used identifiers are set, the provider is in designer mode, and Customers
            // gives only one row.
            IDataProvider provider = new ODataDataProvider(Url("odata/Shop"), false);
            ITableRelation relation = Assert.Single(provider.Relations);
            Assert.Equal(new[] { "Customers_Orders", "Customers", "CustomerID", "Orders", "CustomerID" },
                new[] { relation.RelationName, relation.ParentTableName, relation.ParentColumnName, relation.ChildTableName, relation.ChildColumnName });
            ITable customers = provider.GetTable("Customers");
            Assert.Single(customers.Rows);

            // Only the used columns are selected; a complex property is selected whole.
            ((ICanHandleUsedIdentifiers)provider).SetUsedIdentifiers(new List<string> { "Customers.Name", "Customers.Address.City" }.AsReadOnly());
            List<ITableRow> rows = customers.Rows.ToList();
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "Name", "Address.Street", "Address.City" }, rows[2].Columns.Select(c => c.ColumnName));
            Assert.Equal("Lübeck", Column(rows[2], "Address.City").Content);

            // Numbers are read from their JSON text, whatever the culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(120.5, Column(provider.GetTable("Orders").Rows.First(), "Total").Content);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RestDocumentReadAsXmlOrJsonByItsContent()
        {
            IDataProvider xml = new RestDataProvider(Url("rest/customers.xml"));
            // The two documents hold the same data. The XML tables are named after its elements,
            // while the JSON document gets a root table named "Table" above the customers and
            // orders.
            Assert.Equal(new[] { "Customers", "Customer", "Order" }, xml.Tables.Select(t => t.TableName));
            IDataProvider json = new RestDataProvider(Url("rest/customers.json"));
            Assert.Equal(new[] { "Table", "customers", "orders" }, json.Tables.Select(t => t.TableName));
        }

        [Fact]
        public void CouchDbViewFoundInTheDesignDocumentsAndQueried()
        {
            // The key filter leaves only the two orders of customer-1, while total_rows, as in
            // CouchDB, counts the whole view, which is 3.
            IDataProvider provider = new CouchDbDataProvider("127.0.0.1", "shop", "orders_by_customer", _server.Port.ToString()) { QueryParameters = "key=\"customer-1\"" };
            ITableRow view = provider.Tables[0].Rows.Single();
            // The relation from a view to its rows is named after the view followed by "2rows".
            List<ITableRow> rows = view.GetChildTable(provider.GetRelation("orders_by_customer2rows")).Rows.ToList();
            Assert.Equal(new object[] { "A-1001", "A-1004" }, rows.Select(r => Column(r, "value.no").Content));
            Assert.Equal(3, Column(view, "total_rows").Content);
            // A server address with a trailing slash reaches the same view.
            Assert.Single(((IDataProvider)new CouchDbDataProvider("127.0.0.1/", "shop", "orders_by_customer", _server.Port.ToString())).Tables[0].Rows);

            // Here the constructor throws, so the design documents are read when the provider is
            // created, not when its tables are first read.
            var e = Assert.Throws<LL_BadDatabaseStructure_Exception>(() => new CouchDbDataProvider("127.0.0.1", "shop", "invoices", _server.Port.ToString()));
            Assert.Equal("View \"invoices\" not found in database \"shop\"", e.Message);
        }

        [Fact]
        public void MongoDbCollectionWithNestedDocuments()
        {
            // The server address ends with a slash and the port is set through the Port property.
            IDataProvider provider = new MongoDbDataProvider("127.0.0.1/", "shop", "customers") { Port = _server.Port.ToString() };
            Assert.Equal(new[] { "customers", "rows", "orders" }, provider.Tables.Select(t => t.TableName));
            // The relations follow the pattern parent + "2" + child, here customers2rows and
            // rows2orders.
            ITableRow first = provider.Tables[0].Rows.Single().GetChildTable(provider.GetRelation("customers2rows")).Rows.First();
            Assert.Equal("65a1f0c2e4b0a1b2c3d4e501", Column(first, "_id.$oid").Content);
            Assert.Equal(2, first.GetChildTable(provider.GetRelation("rows2orders")).Count);
        }

        [Fact]
        public void ExcelSheetsAsTablesWithTypedColumns()
        {
            // The workbook is found through the fixture's Stubs folder; this test does not use the
            // HTTP server.
            string workbook = Path.Combine(_server.Stubs, "xls", "data", "shop.xls");
            IDataProvider provider = new XlsDataProvider(workbook, true);
            Assert.Equal(new[] { "Customers", "Products" }, provider.Tables.Select(t => t.TableName));
            ITable customers = provider.GetTable("Customers");
            Assert.Equal(3, customers.Count);
            ITableRow anna = customers.Rows.First();
            Assert.Equal(new[] { "Name", "City", "Since", "Orders", "Revenue", "Active" }, anna.Columns.Select(c => c.ColumnName));
            // Content holds the cell as text, and FieldType and DataType carry the type. The date
            // column's content is the day number itself.
            Assert.Equal(new object[] { LlFieldType.Text, typeof(string), "Anna Berg" }, new object[] { anna.Columns[0].FieldType, anna.Columns[0].DataType, anna.Columns[0].Content });
            // A date cell is a day number (2019-03-04).
            Assert.Equal(new object[] { LlFieldType.Date_Delphi, typeof(DateTime), "43528" }, new object[] { anna.Columns[2].FieldType, anna.Columns[2].DataType, anna.Columns[2].Content });
            Assert.Equal(new object[] { LlFieldType.Numeric, typeof(double), "168.5" }, new object[] { anna.Columns[4].FieldType, anna.Columns[4].DataType, anna.Columns[4].Content });

            // Without column names the first row is data and the columns are named by letter.
            ITable products = ((IDataProvider)new XlsDataProvider(workbook, false, new List<string> { "Products" }.AsReadOnly())).Tables.Single();
            Assert.Equal(3, products.Count);
            // With the flag false, the header row counts as data, so its three cells are the first
            // row and are part of the count of 3.
            Assert.Equal(new object[] { "No", "Product", "Price" }, products.Rows.First().Columns.Select(c => c.Content));
            Assert.Equal(new[] { "A", "B", "C" }, products.SchemaRow.Columns.Select(c => c.ColumnName));
        }

        [Fact]
        public void MissingWorkbookGivesTheModulesError()
        {
            IDataProvider provider = new XlsDataProvider(Path.Combine(_server.Stubs, "xls", "data", "missing.xls"), true);
            // The module error is raised when Tables is first read, not when the provider is
            // constructed.
            var e = Assert.Throws<ListLabelException>(() => provider.Tables);
            Assert.Equal("Error in XlsGetTables, errno: -1", e.Message);
        }

        [Fact]
        public void UnreachableServerGivesTheProvidersErrors()
        {
            // FreePort returns a port with nothing listening on it, so every request is refused.
            // REST and OData report this as LL_Exception_Exception, while CouchDB and MongoDB let
            // the WebException through: CouchDB already in its constructor, MongoDB only when
            // Tables is read.
            string port = DataServer.FreePort().ToString();
            Assert.Throws<LL_Exception_Exception>(() => ((IDataProvider)new RestDataProvider("http://127.0.0.1:" + port + "/rest/customers.json")).Tables);
            Assert.Throws<LL_Exception_Exception>(() => ((IDataProvider)new ODataDataProvider("http://127.0.0.1:" + port + "/odata/Shop", false)).Tables);
            Assert.Throws<WebException>(() => new CouchDbDataProvider("127.0.0.1", "shop", "customers", port));
            Assert.Throws<WebException>(() => ((IDataProvider)new MongoDbDataProvider("127.0.0.1", "shop", "customers") { Port = port }).Tables);
        }
    }
}
