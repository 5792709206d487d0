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
                    ll.Export(new ExportConfiguration(LlExportTarget.Text, file, project));
                }
                string[] lines = File.ReadAllLines(file);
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

        [Fact]
        public void CheckReturnTurnsAnEngineErrorIntoItsExceptionWithTheEngineText()
        {
            Assert.Equal(3, LLException.CheckReturn(3));
            var e = Assert.Throws<LL_CfgNotFound_Exception>(() => LLException.CheckReturn(-22));
            Assert.Equal(LlCore.LlGetErrortext(-22), e.Message);
        }

        [Fact]
        public void AStringLongerThanTheBufferIsFetchedAgainWithTheSizeTheEngineGives()
        {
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
                Assert.Equal("Ada", evaluator.Evaluate("Customer.Name"));
                Assert.Throws<LL_Expression_Exception>(() => evaluator.Evaluate(""));
            }
        }

        [Fact]
        public void TheDataProviderFollowsTheKindOfDataSource()
        {
            using (ListLabel ll = new ListLabel())
            {
                ll.DataSource = Shop();
                Assert.IsType<DataViewManagerDataProvider>(ll.GetDataProvider());
                ll.DataSource = Shop().Tables["Orders"];
                Assert.Equal("Orders", Assert.IsType<SingleTableDataProvider>(ll.GetDataProvider()).Tables[0].TableName);
                ll.DataSource = new XmlDocument();
                Assert.IsType<XmlDataProvider>(ll.GetDataProvider());
                ll.DataSource = Shop().CreateDataReader();
                Assert.Null(ll.GetDataProvider());
            }
        }
    }
}
