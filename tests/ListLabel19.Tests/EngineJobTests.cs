/*
 * Runs library jobs against the report engine and checks the engine rules they depend on. The jobs
 * are exports of a related data set, of fields supplied by event handlers, of a SQLite command and
 * of an ODBC connection, along with return-code handling, long option strings, expression errors
 * and the choice of data provider for each kind of DataSource. Most export tests go through
 * ExportLines, which designs a project with one ListLabel, exports it with a second one bound the
 * same way, and returns the text file's lines. In that output, table headers are in brackets and
 * fields appear as Name=Value, each nesting level indented two more spaces.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DataProviders;
using Xunit;

namespace ListLabel19.Tests
{
    // Jobs of the library run against the report engine stand-in (stubs/engine), and the engine
    // return-code rules they rest on.
    public class EngineJobTests
    {
        static DataSet Shop()
        {
            DataSet ds = new DataSet("Shop");
            DataTable customers = ds.Tables.Add("Customers");
            customers.Columns.Add("CustomerID", typeof(int));
            customers.Columns.Add("Name", typeof(string));
            DataTable orders = ds.Tables.Add("Orders");
            orders.Columns.Add("OrderID", typeof(int));
            orders.Columns.Add("CustomerID", typeof(int));
            customers.Rows.Add(1, "Ada");
            customers.Rows.Add(2, "Ben");
            orders.Rows.Add(10, 1);
            orders.Rows.Add(11, 2);
            ds.Relations.Add("Customers2Orders", customers.Columns["CustomerID"], orders.Columns["CustomerID"]);
            return ds;
        }

        [Fact]
        public void ExportOfRelatedTablesWritesChildrenUnderTheirParents()
        {
            // Each run gets its own folder, and the finally block removes it even when an
            // assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), "ll19-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string project = Path.Combine(folder, "shop.lst");
                string file = Path.Combine(folder, "shop.txt");
                using (ListLabel ll = new ListLabel())
                {
                    ll.AutoShowSelectFile = false;
                    ll.DataSource = Shop();
                    ll.Design(LlProject.List, project);
                    ExportConfiguration export = new ExportConfiguration(LlExportTarget.Text, file, project);
                    // After the export the engine holds this option under the TXT extension only;
                    // asking for it under an empty extension name gives an empty string.
                    export.ExportOptions["TXT.FrameChar"] = "'";
                    ll.Export(export);
                    // The configuration's options are set for the target exported to.
                    Assert.Equal("'", ll.Core.LlXGetParameter(LlExtensionType.Export, "TXT", "TXT.FrameChar"));
                    Assert.Equal("", ll.Core.LlXGetParameter(LlExtensionType.Export, "", "TXT.FrameChar"));
                }
                string[] lines = File.ReadAllLines(file);
                // The header line sits two lines above the first customer's Name line, and each
                // customer's own order follows directly after it as a nested table.
                int ada = Array.IndexOf(lines, "  Customers.Name=Ada");
                int ben = Array.IndexOf(lines, "  Customers.Name=Ben");
                Assert.Equal("[Customers]", lines[ada - 2]);
                Assert.Equal(new[] { "  [Orders]", "    Orders.OrderID=10" }, new[] { lines[ada + 1], lines[ada + 2] });
                Assert.Equal(new[] { "  [Orders]", "    Orders.OrderID=11" }, new[] { lines[ben + 1], lines[ben + 2] });
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// bind runs on both components with the same folder, so it must cope with being called
        /// twice: the database tests create their tables only when the file is not yet there.
        /// </summary>
        static string[] ExportLines(string name, Action<ListLabel, string> bind)
        {
            string folder = Path.Combine(Path.GetTempPath(), "ll19-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string project = Path.Combine(folder, name + ".lst");
                string file = Path.Combine(folder, name + ".txt");
                // The project is designed first; the export runs from a new component, as a caller's
                // later run would.
                using (ListLabel ll = new ListLabel())
                {
                    bind(ll, folder);
                    ll.Design(LlProject.List, project);
                }
                using (ListLabel ll = new ListLabel())
                {
                    bind(ll, folder);
                    ll.Export(new ExportConfiguration(LlExportTarget.Text, file, project));
                }
                return File.ReadAllLines(file);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SimpleModeExportPrintsTheFieldsOfEachRecord()
        {
            int record = 0;
            string[] lines = ExportLines("simple", (ll, folder) =>
            {
                // record is shared with the handler and reset on each bind call, so the exporting
                // component starts again from the first name.
                record = 0;
                ll.DefineVariables += (sender, e) => ll.Variables.Add("Report.Title", "Customers");
                ll.DefineFields += (sender, e) =>
                {
                    // Design mode gets a sample value. While printing, record 0 gives the first
                    // name and becomes 1; record 1 gives the second name and becomes 2, and 2 == 2
                    // sets IsLastRecord, ending the data after two records.
                    ll.Fields.Add("Customer.Name", e.IsDesignMode ? "Ada" : new[] { "Ada", "Ben" }[record]);
                    if (!e.IsDesignMode)
                        e.IsLastRecord = ++record == 2;
                };
            });
            Assert.Contains("Report.Title=Customers", lines);
            Assert.Equal(new[] { "  Customer.Name=Ada", "  Customer.Name=Ben" }, Array.FindAll(lines, l => l.StartsWith("  Customer.Name=")));
        }

        [Fact]
        public void ACommandOnAnOpenConnectionExportsAllItsRows()
        {
            string[] lines = ExportLines("command", (ll, folder) =>
            {
                string database = Path.Combine(folder, "shop.db");
                // On the second bind call the file already exists, so the table and its rows are
                // created only once.
                bool filled = File.Exists(database);
                // GetFactory throws unless the Mono.Data.Sqlite provider is registered.
                System.Data.Common.DbConnection connection = System.Data.Common.DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();
                connection.ConnectionString = "Data Source=" + database;
                connection.Open();
                foreach (string sql in filled ? new string[0] : new[] { "CREATE TABLE Customers (CustomerID INTEGER, Name TEXT)", "INSERT INTO Customers VALUES (1, 'Ada')", "INSERT INTO Customers VALUES (2, 'Ben')" })
                    using (IDbCommand insert = connection.CreateCommand())
                    {
                        insert.CommandText = sql;
                        insert.ExecuteNonQuery();
                    }
                // The command is left unexecuted on an open connection; the export must still
                // contain every row it selects.
                IDbCommand command = connection.CreateCommand();
                command.CommandText = "SELECT CustomerID, Name FROM Customers";
                ll.DataSource = command;
                ll.DataMember = "Customers";
            });
            Assert.Equal(new[] { "  Customers.Name=Ada", "  Customers.Name=Ben" }, Array.FindAll(lines, l => l.StartsWith("  Customers.Name=")));
        }

        [Fact]
        public void AnOdbcConnectionExportsEveryTableOfTheDataSource()
        {
            string[] lines = ExportLines("odbc", (ll, folder) =>
            {
                string database = Path.Combine(folder, "shop.db");
                if (!File.Exists(database))
                    using (System.Data.Common.DbConnection connection = System.Data.Common.DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
                    {
                        connection.ConnectionString = "Data Source=" + database;
                        connection.Open();
                        foreach (string sql in new[] { "CREATE TABLE Customers (Name TEXT)", "CREATE TABLE Orders (No INTEGER)", "INSERT INTO Customers VALUES ('Ada')", "INSERT INTO Orders VALUES (10)" })
                            using (IDbCommand command = connection.CreateCommand())
                            {
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                            }
                    }
                // Only the connection is given, with no table named, yet the export holds a row
                // from each table in the database.
                ll.DataSource = new System.Data.Odbc.OdbcConnection("Driver=SQLite3;Database=" + database);
            });
            Assert.Equal(new[] { "  Customers.Name=Ada", "  Orders.No=10" }, Array.FindAll(lines, l => l.StartsWith("  Customers.") || l.StartsWith("  Orders.")));
        }

        [Fact]
        public void CheckReturnTurnsAnEngineErrorIntoItsExceptionWithTheEngineText()
        {
            // A non-error code such as 3 comes back unchanged, while -22 throws the
            // config-not-found exception, whose message is the engine's own text for that code.
            Assert.Equal(3, LLException.CheckReturn(3));
            var e = Assert.Throws<LL_CfgNotFound_Exception>(() => LLException.CheckReturn(-22));
            Assert.Equal(LlCore.LlGetErrortext(-22), e.Message);
        }

        [Fact]
        public void AStringLongerThanTheBufferIsFetchedAgainWithTheSizeTheEngineGives()
        {
            // The value is long enough that reading it back needs a second fetch sized by the
            // engine; the round trip must return all 20000 characters.
            string text = new string('x', 20000);
            using (ListLabel ll = new ListLabel())
            {
                ll.Core.LlSetOptionString(LlOptionString.PreviewFileName, text);
                Assert.Equal(text, ll.Core.LlGetOptionString(LlOptionString.PreviewFileName));
            }
        }

        [Fact]
        public void AnExpressionTheEngineCannotParseGivesTheLibrarysError()
        {
            using (ListLabel ll = new ListLabel())
            using (ExpressionEvaluator evaluator = new ExpressionEvaluator(ll))
            {
                ll.Variables.Add("Customer.Name", "Ada");
                // A known variable name evaluates to its contents, while the empty expression
                // cannot be parsed and throws.
                Assert.Equal("Ada", evaluator.Evaluate("Customer.Name"));
                Assert.Throws<LL_Expression_Exception>(() => evaluator.Evaluate(""));
            }
        }

        [Fact]
        public void TheDataProviderFollowsTheKindOfDataSource()
        {
            using (ListLabel ll = new ListLabel())
            {
                // A DataSet gets the view-manager provider, and a lone DataTable gets a
                // single-table provider that keeps the table's name.
                ll.DataSource = Shop();
                Assert.IsType<DataViewManagerDataProvider>(ll.GetDataProvider());
                ll.DataSource = Shop().Tables["Orders"];
                Assert.Equal("Orders", Assert.IsType<SingleTableDataProvider>(ll.GetDataProvider()).Tables[0].TableName);
                ll.DataSource = new XmlDocument();
                // An XmlDocument gets the XML provider, whereas a data reader gets no provider at
                // all, so GetDataProvider returns null.
                Assert.IsType<XmlDataProvider>(ll.GetDataProvider());
                ll.DataSource = Shop().CreateDataReader();
                Assert.Null(ll.GetDataProvider());
            }
        }
    }
}
