using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using evrilix.ListLabel19;

namespace ReportExample
{
    /// <summary>
    /// Uses the report library as an application would: binds a data source, exports a report to
    /// a file, designs a project, shows a preview, evaluates expressions.
    /// Usage: ReportExample JOB [OUTPUT FOLDER] [--close]
    /// </summary>
    static class Program
    {
        static readonly string[] Jobs = { "objects", "dataset", "datatable", "dataview", "dbcommand", "odbc", "xml", "simple", "design", "preview", "evaluate", "dictionary" };

        static string _folder;
        static bool _close;

        [STAThread]
        static int Main(string[] args)
        {
            string job = args.Length > 0 ? args[0] : "";
            if (Array.IndexOf(Jobs, job) < 0)
            {
                Console.Error.WriteLine("usage: ReportExample JOB [OUTPUT FOLDER] [--close]\n  JOB: " + string.Join(", ", Jobs));
                return 2;
            }
            _folder = Path.GetFullPath(args.Length > 1 && args[1] != "--close" ? args[1] : "output");
            _close = Array.IndexOf(args, "--close") >= 0;
            Directory.CreateDirectory(_folder);

            try
            {
                using (ListLabel ll = new ListLabel())
                {
                    // No file selection dialog: the project files are named here.
                    ll.AutoShowSelectFile = false;
                    switch (job)
                    {
                        case "objects": Export(ll, Customers(), job); break;
                        case "dataset": Export(ll, Shop(), job); break;
                        case "datatable": Export(ll, Shop().Tables["Customers"], job); break;
                        case "dataview": Export(ll, new DataView(Shop().Tables["Orders"], "Amount > 10", "Amount DESC", DataViewRowState.CurrentRows), job); break;
                        case "dbcommand": ExportFromCommand(ll); break;
                        case "odbc": ExportFromOdbc(ll); break;
                        case "xml": Export(ll, CustomersXml(), job); break;
                        case "simple": Simple(ll); break;
                        case "design": Design(ll); break;
                        case "preview": Preview(ll); break;
                        case "evaluate": Evaluate(ll); break;
                        case "dictionary": Dictionary(ll); break;
                    }
                }
                return 0;
            }
            catch (ListLabelException e)
            {
                Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
                return 1;
            }
        }

        #region Data

        public class Order
        {
            public int OrderID { get; set; }
            public string Product { get; set; }
            public double Amount { get; set; }
        }

        public class Customer
        {
            public int CustomerID { get; set; }
            public string Name { get; set; }
            public string City { get; set; }
            public List<Order> Orders { get; set; }
        }

        static List<Customer> Customers()
        {
            return new List<Customer>
            {
                new Customer { CustomerID = 1, Name = "Ada Miller", City = "Berlin", Orders = new List<Order> { new Order { OrderID = 10, Product = "Paper", Amount = 12.5 }, new Order { OrderID = 11, Product = "Ink", Amount = 30 } } },
                new Customer { CustomerID = 2, Name = "Ben Stone", City = "Hamburg", Orders = new List<Order> { new Order { OrderID = 12, Product = "Stamps", Amount = 8 } } },
            };
        }

        /// <summary>The customers and their orders as a DataSet with a relation.</summary>
        static DataSet Shop()
        {
            DataSet ds = new DataSet("Shop");
            DataTable customers = ds.Tables.Add("Customers");
            customers.Columns.Add("CustomerID", typeof(int));
            customers.Columns.Add("Name", typeof(string));
            customers.Columns.Add("City", typeof(string));
            DataTable orders = ds.Tables.Add("Orders");
            orders.Columns.Add("OrderID", typeof(int));
            orders.Columns.Add("CustomerID", typeof(int));
            orders.Columns.Add("Product", typeof(string));
            orders.Columns.Add("Amount", typeof(double));
            foreach (Customer c in Customers())
            {
                customers.Rows.Add(c.CustomerID, c.Name, c.City);
                foreach (Order o in c.Orders)
                    orders.Rows.Add(o.OrderID, c.CustomerID, o.Product, o.Amount);
            }
            ds.Relations.Add("Customers2Orders", customers.Columns["CustomerID"], orders.Columns["CustomerID"]);
            return ds;
        }

        static XmlDocument CustomersXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Customers");
            doc.AppendChild(root);
            foreach (Customer c in Customers())
            {
                XmlElement customer = doc.CreateElement("Customer");
                customer.AppendChild(doc.CreateElement("Name")).InnerText = c.Name;
                customer.AppendChild(doc.CreateElement("City")).InnerText = c.City;
                foreach (Order o in c.Orders)
                {
                    XmlElement order = doc.CreateElement("Order");
                    order.AppendChild(doc.CreateElement("Product")).InnerText = o.Product;
                    order.AppendChild(doc.CreateElement("Amount")).InnerText = o.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    customer.AppendChild(order);
                }
                root.AppendChild(customer);
            }
            return doc;
        }

        /// <summary>The shop as an SQLite database file (created on first use).</summary>
        static string ShopDatabase()
        {
            string file = Path.Combine(_folder, "shop.db");
            if (!File.Exists(file))
                using (DbConnection connection = SqliteConnection("Data Source=" + file))
                    FillShop(connection);
            return file;
        }

        static DbConnection SqliteConnection(string connectionString)
        {
            DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }

        static void FillShop(DbConnection connection)
        {
            Execute(connection, "CREATE TABLE Customers (CustomerID INTEGER PRIMARY KEY, Name TEXT, City TEXT)");
            Execute(connection, "CREATE TABLE Orders (OrderID INTEGER PRIMARY KEY, CustomerID INTEGER REFERENCES Customers(CustomerID), Product TEXT, Amount REAL)");
            foreach (Customer c in Customers())
            {
                Execute(connection, "INSERT INTO Customers VALUES (@p0, @p1, @p2)", c.CustomerID, c.Name, c.City);
                foreach (Order o in c.Orders)
                    Execute(connection, "INSERT INTO Orders VALUES (@p0, @p1, @p2, @p3)", o.OrderID, c.CustomerID, o.Product, o.Amount);
            }
        }

        static void Execute(DbConnection connection, string sql, params object[] values)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Jobs

        /// <summary>
        /// Exports the report of the data source to a text file; a project that does not exist yet
        /// is designed first.
        /// </summary>
        static void Export(ListLabel ll, object dataSource, string name)
        {
            ll.DataSource = dataSource;
            string project = Path.Combine(_folder, name + ".lst");
            if (!File.Exists(project))
                ll.Design(LlProject.List, project);
            string file = Path.Combine(_folder, name + ".txt");
            ll.Export(new ExportConfiguration(LlExportTarget.Text, file, project));
            Console.WriteLine("exported " + file);
        }

        /// <summary>A command on the SQLite database file, its connection open.</summary>
        static void ExportFromCommand(ListLabel ll)
        {
            using (DbConnection connection = SqliteConnection("Data Source=" + ShopDatabase()))
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT CustomerID, Name, City FROM Customers";
                ll.DataMember = "Customers";
                Export(ll, command, "dbcommand");
            }
        }

        static void ExportFromOdbc(ListLabel ll)
        {
            using (OdbcConnection connection = new OdbcConnection("Driver=SQLite3;Database=" + ShopDatabase()))
            {
                Export(ll, connection, "odbc");
            }
        }

        /// <summary>Simple mode: variables and fields set in the DefineVariables/DefineFields events.</summary>
        static void Simple(ListLabel ll)
        {
            List<Customer> customers = Customers();
            int record = 0;
            ll.DefineVariables += (sender, e) =>
            {
                ll.Variables.Add("Report.Title", "Customers");
                ll.Variables.Add("Report.Count", customers.Count);
            };
            ll.DefineFields += (sender, e) =>
            {
                Customer c = customers[e.IsDesignMode ? 0 : record];
                ll.Fields.Add("Customer.Name", c.Name);
                ll.Fields.Add("Customer.City", c.City);
                ll.Fields.Add("Customer.Orders", c.Orders.Count);
                if (!e.IsDesignMode)
                    e.IsLastRecord = ++record == customers.Count;
            };
            string project = Path.Combine(_folder, "simple.lst");
            if (!File.Exists(project))
                ll.Design(LlProject.List, project);
            ll.ExportOptions.Add(LlExportOption.ExportTarget, "TXT");
            ll.ExportOptions.Add(LlExportOption.ExportPath, _folder);
            ll.ExportOptions.Add(LlExportOption.ExportFile, "simple.txt");
            ll.ExportOptions.Add(LlExportOption.ExportQuiet, "1");
            ll.Print(LlProject.List, project, false, LlPrintMode.Export);
            Console.WriteLine("exported " + Path.Combine(_folder, "simple.txt"));
        }

        /// <summary>The designer with the DataSet, one own action and a restricted workspace.</summary>
        static void Design(ListLabel ll)
        {
            ll.DataSource = Shop();
            ll.Variables.Add("Report.Title", "Customers and orders");
            DesignerAction action = new DesignerAction("Send to customer", "&File", "Mails the report to the customer", 0);
            action.ExecuteAction += (sender, e) => Console.WriteLine("action chosen");
            ll.DesignerActions.Add(action);
            ll.DesignerWorkspace.ProhibitedActions.Add(LlDesignerAction.FileNew);
            ll.DesignerWorkspace.ProhibitedFunctions.Add("ProjectPath$");
            string project = Path.Combine(_folder, "design.lst");
            ll.Design(LlProject.List, project);
            Console.WriteLine("designed " + project);
        }

        /// <summary>Prints the DataSet's report into a PrintPreviewControl shown in a form.</summary>
        static void Preview(ListLabel ll)
        {
            ll.DataSource = Shop();
            string project = Path.Combine(_folder, "preview.lst");
            if (!File.Exists(project))
                ll.Design(LlProject.List, project);
            using (Form form = new Form { Text = "Preview", Width = 800, Height = 600 })
            {
                PrintPreviewControl control = new PrintPreviewControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                ll.PreviewControl = control;
                ll.IncrementalPreview = false;
                ll.Print(LlProject.List, project, false, LlPrintMode.PreviewControl);
                Console.WriteLine("preview " + ((ListLabelDocument)control.Document).PreviewFile.PageCount + " page(s)");
                if (_close)
                    form.Shown += (sender, e) => form.Close();
                form.ShowDialog();
            }
        }

        static void Evaluate(ListLabel ll)
        {
            ll.Variables.Add("Customer.Name", "Ada Miller");
            ll.Variables.Add("Customer.Orders", 2);
            using (ExpressionEvaluator evaluator = new ExpressionEvaluator(ll))
            {
                foreach (string expression in new[] { "42", "\"text\"", "Customer.Name", "Customer.Orders", "", "Customer.Name +" })
                {
                    try
                    {
                        Console.WriteLine("{0} -> {1}", expression, evaluator.Evaluate(expression));
                    }
                    catch (ListLabelException e)
                    {
                        Console.WriteLine("{0} -> {1}: {2}", expression, e.GetType().Name, e.Message);
                    }
                }
            }
        }

        /// <summary>Display names for the designer in German (LCID 1031) and English.</summary>
        static void Dictionary(ListLabel ll)
        {
            ll.DataSource = Shop();
            ll.Dictionary.Tables.Add("Customers", "Kunden", 1031);
            ll.Dictionary.Relations.Add("Customers2Orders", "Bestellungen", 1031);
            ll.Dictionary.Identifiers.Add("Customers.Name", "Customer name");
            ll.Dictionary.StaticTexts.Add("Total", "Summe", 1031);
            string project = Path.Combine(_folder, "dictionary.lst");
            ll.Design(LlProject.List, project);
            Console.WriteLine("designed " + project);
        }

        #endregion
    }
}
