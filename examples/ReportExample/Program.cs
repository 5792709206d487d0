/*
 * Runs one named demonstration job of the report library per process and exits with a status code.
 * Main reads the job name, an output folder and a close flag from the command line, stores folder
 * and flag in static fields that every job reads, creates one ListLabel and hands it to the job.
 * Most jobs build the same two customers with their orders as objects, a DataSet, XML or an SQLite
 * file, bind that as data source and call Export. Export designs a project file only when it is
 * missing and then writes the report as text. Other jobs play the engine's part themselves,
 * calling the enumeration and object interfaces the component hands out, and print what comes
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DataProviders;
using evrilix.ListLabel19.DesignerExtensions;
using evrilix.ListLabel19.Dom;

namespace ReportExample
{
    /// <summary>
    /// Uses the report library as an application would: binds a data source, exports a report to
    /// a file, designs a project, shows a preview, evaluates expressions, edits a project through
    /// its DOM, extends the designer, draws user objects, mails, prints barcodes, drills down and
    /// edits RTF text.
    /// Usage: ReportExample JOB [OUTPUT FOLDER] [--close]
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The only accepted job names; Main rejects anything else before touching the library, and
        /// every name here has a case in Main's switch, so a new job needs both an entry and a
        /// case.
        /// </summary>
        static readonly string[] Jobs = { "objects", "dataset", "datatable", "dataview", "dbcommand", "odbc", "xml", "simple", "design", "preview", "evaluate", "dictionary",
            "dom", "functions", "designerobject", "userobject", "mail", "barcode", "drilldown", "rtf",
            "json", "rest", "odata", "couchdb", "mongodb", "excel" };

        /// <summary>
        /// Absolute output folder, set once in Main before any job runs; projects, exports, the
        /// SQLite file, the bitmap and the mail pickup all go here.
        /// </summary>
        static string _folder;
        /// <summary>
        /// True when "--close" appears anywhere on the command line; the form jobs then close their
        /// window as soon as it is shown, so the run needs no user.
        /// </summary>
        static bool _close;

        [STAThread]
        static int Main(string[] args)
        {
            // A missing argument becomes the empty string, which is not in Jobs and so leads to
            // the usage message.
            string job = args.Length > 0 ? args[0] : "";
            if (Array.IndexOf(Jobs, job) < 0)
            {
                Console.Error.WriteLine("usage: ReportExample JOB [OUTPUT FOLDER] [--close]\n  JOB: " + string.Join(", ", Jobs));
                // Exit code 2 marks a usage error, 1 a ListLabelException, 0 success.
                return 2;
            }
            // The second argument is the folder unless it is the flag itself; "ReportExample
            // dataset --close" therefore uses "output" under the current directory, made absolute.
            _folder = Path.GetFullPath(args.Length > 1 && args[1] != "--close" ? args[1] : "output");
            _close = Array.IndexOf(args, "--close") >= 0;
            // Does nothing when the folder already exists.
            Directory.CreateDirectory(_folder);

            try
            {
                // The single ListLabel lives for the whole job and is disposed before Main returns
                // 0.
                using (ListLabel ll = new ListLabel())
                {
                    // No file selection dialog: the project files are named here.
                    ll.AutoShowSelectFile = false;
                    // No default case is needed because the job name was checked against Jobs
                    // above.
                    switch (job)
                    {
                        case "objects": Export(ll, Customers(), job); break;
                        case "dataset": Export(ll, Shop(), job); break;
                        case "datatable": Export(ll, Shop().Tables["Customers"], job); break;
                        // Keeps orders above 10 sorted by amount descending: of 12.5, 30 and 8 the
                        // view yields 30, then 12.5.
                        case "dataview": Export(ll, new DataView(Shop().Tables["Orders"], "Amount > 10", "Amount DESC", DataViewRowState.CurrentRows), job); break;
                        case "dbcommand": ExportFromCommand(ll); break;
                        case "odbc": ExportFromOdbc(ll); break;
                        case "xml": Export(ll, CustomersXml(), job); break;
                        case "simple": Simple(ll); break;
                        case "design": Design(ll); break;
                        case "preview": Preview(ll); break;
                        case "evaluate": Evaluate(ll); break;
                        case "dictionary": Dictionary(ll); break;
                        case "dom": ProjectDom(ll); break;
                        case "functions": Functions(ll); break;
                        case "designerobject": DesignerObjects(ll); break;
                        case "userobject": UserObject(ll); break;
                        case "mail": Mail(); break;
                        case "barcode": Barcodes(ll); break;
                        case "drilldown": Drilldown(ll); break;
                        case "rtf": Rtf(ll); break;
                        case "json": Export(ll, new JsonDataProvider(File.ReadAllText(Setting("REPORT_JSON"))), job); break;
                        case "rest": Export(ll, new RestDataProvider("http://" + Setting("REPORT_DATASERVER") + "/rest/customers.json"), job); break;
                        case "odata": Export(ll, new ODataDataProvider("http://" + Setting("REPORT_DATASERVER") + "/odata/Shop", false), job); break;
                        // Server(0) and Server(1) split REPORT_DATASERVER at the colon, so
                        // "db:5984" gives host "db" and port "5984"; a value without a colon makes
                        // Server(1) throw IndexOutOfRangeException.
                        case "couchdb": Export(ll, new CouchDbDataProvider(Server(0), "shop", "orders_by_customer", Server(1)) { QueryParameters = "include_docs=true" }, job); break;
                        case "mongodb": Export(ll, new MongoDbDataProvider(Server(0), "shop", "customers") { Port = Server(1) }, job); break;
                        case "excel": Export(ll, new XlsDataProvider(Setting("REPORT_WORKBOOK"), true), job); break;
                    }
                }
                // Reached only after the job returned and the ListLabel was disposed.
                return 0;
            }
            catch (ListLabelException e)
            {
                // Only ListLabelException is caught; other exceptions, such as the
                // ArgumentException from Setting, leave Main unhandled.
                Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
                return 1;
            }
        }

        #region Data

        /// <summary>
        /// Plain data classes whose public properties form the fields of the "objects" job; Orders
        /// is the nested list reached from each customer.
        /// </summary>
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

        /// <summary>
        /// Two customers with three orders in all; every other data source in this file is built
        /// from this list, so changing it changes every job's data.
        /// </summary>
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
            // Same customers and orders as Customers(), flattened into two tables joined by
            // CustomerID.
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
                // Customers are added before their orders, so each order row already has its
                // parent when the relation below is created.
                customers.Rows.Add(c.CustomerID, c.Name, c.City);
                foreach (Order o in c.Orders)
                    orders.Rows.Add(o.OrderID, c.CustomerID, o.Product, o.Amount);
            }
            // Adding the relation also puts a unique constraint on Customers.CustomerID and a
            // foreign key on Orders.CustomerID, so duplicate customer IDs or orphan orders would
            // make this call throw.
            ds.Relations.Add("Customers2Orders", customers.Columns["CustomerID"], orders.Columns["CustomerID"]);
            return ds;
        }

        /// <summary>
        /// The XML carries names, cities and nested orders but no IDs; the nesting of Order
        /// elements inside Customer gives the hierarchy.
        /// </summary>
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
                    // Invariant culture keeps the decimal point, so 12.5 is written "12.5"
                    // whatever the machine's locale.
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
            // The file is filled only when it is missing; a file left from an earlier run is
            // reused without checking its contents.
            string file = Path.Combine(_folder, "shop.db");
            if (!File.Exists(file))
                using (DbConnection connection = SqliteConnection("Data Source=" + file))
                    FillShop(connection);
            return file;
        }

        static DbConnection SqliteConnection(string connectionString)
        {
            // Looks the provider up by invariant name, which must be registered with
            // DbProviderFactories or GetFactory throws ArgumentException.
            DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            // Returned open; the caller owns the connection and disposes it.
            return connection;
        }

        static void FillShop(DbConnection connection)
        {
            // Same schema as the Customers and Orders tables of Shop(), so all data jobs see the
            // same columns.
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
                // The command is disposed right after execution; the connection stays open for the
                // next statement.
                command.ExecuteNonQuery();
            }
        }

        #endregion

        /// <summary>
        /// The data server ("host:port" in REPORT_DATASERVER), the JSON document (REPORT_JSON) and
        /// the workbook (REPORT_WORKBOOK) of the jobs json to excel; examples/run-providers.sh sets them.
        /// </summary>
        static string Setting(string name)
        {
            // Only a variable that is not set at all fails; an empty value is returned as is.
            return Environment.GetEnvironmentVariable(name) ?? throw new ArgumentException(name + " is not set");
        }

        static string Server(int part)
        {
            // Returns the host for part 0 and the port for part 1 of the "host:port" value.
            return Setting("REPORT_DATASERVER").Split(':')[part];
        }

        #region Jobs

        /// <summary>
        /// Exports the report of the data source to a text file; a project that does not exist yet
        /// is designed first.
        /// </summary>
        static void Export(ListLabel ll, object dataSource, string name)
        {
            // The data source must be set before Design and Export, because both read the data
            // structure from it.
            ll.DataSource = dataSource;
            // Project and output file are named after the job, so each job keeps its own project
            // between runs.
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
                // DataMember names the table the command's rows appear under; it must be set
                // before Export binds the command.
                ll.DataMember = "Customers";
                // Export runs inside both using blocks, so the command and its open connection are
                // still alive while the engine reads rows.
                Export(ll, command, "dbcommand");
            }
        }

        static void ExportFromOdbc(ListLabel ll)
        {
            // The ODBC connection is handed over without being opened here.
            using (OdbcConnection connection = new OdbcConnection("Driver=SQLite3;Database=" + ShopDatabase()))
            {
                Export(ll, connection, "odbc");
            }
        }

        /// <summary>Simple mode: variables and fields set in the DefineVariables/DefineFields events.</summary>
        static void Simple(ListLabel ll)
        {
            // Both handlers below share this list and the record counter, which counts the rows
            // already handed out during printing.
            List<Customer> customers = Customers();
            int record = 0;
            ll.DefineVariables += (sender, e) =>
            {
                ll.Variables.Add("Report.Title", "Customers");
                ll.Variables.Add("Report.Count", customers.Count);
            };
            ll.DefineFields += (sender, e) =>
            {
                // In design mode the first customer always serves as sample data and the counter
                // is left alone.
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
            // These options replace the export dialog: text target, the output folder and file
            // name, and "1" for ExportQuiet.
            ll.ExportOptions.Add(LlExportOption.ExportTarget, "TXT");
            ll.ExportOptions.Add(LlExportOption.ExportPath, _folder);
            ll.ExportOptions.Add(LlExportOption.ExportFile, "simple.txt");
            ll.ExportOptions.Add(LlExportOption.ExportQuiet, "1");
            // Prints the project in export mode, which triggers the DefineVariables and
            // DefineFields handlers above.
            ll.Print(LlProject.List, project, false, LlPrintMode.Export);
            Console.WriteLine("exported " + Path.Combine(_folder, "simple.txt"));
        }

        /// <summary>The designer with the DataSet, one own action and a restricted workspace.</summary>
        static void Design(ListLabel ll)
        {
            // Unlike the export jobs, this one always opens the designer, even when design.lst
            // exists.
            ll.DataSource = Shop();
            ll.Variables.Add("Report.Title", "Customers and orders");
            // The action appears in the designer's "&File" menu; choosing it only writes to the
            // console through the handler below.
            DesignerAction action = new DesignerAction("Send to customer", "&File", "Mails the report to the customer", 0);
            action.ExecuteAction += (sender, e) => Console.WriteLine("action chosen");
            ll.DesignerActions.Add(action);
            // Removes the File/New action and the ProjectPath$ function from what the designer
            // offers.
            ll.DesignerWorkspace.ProhibitedActions.Add(LlDesignerAction.FileNew);
            ll.DesignerWorkspace.ProhibitedFunctions.Add("ProjectPath$");
            string project = Path.Combine(_folder, "design.lst");
            ll.Design(LlProject.List, project);
            Console.WriteLine("designed " + project);
        }

        /// <summary>Prints the DataSet's report into a PrintPreviewControl shown in a form.</summary>
        static void Preview(ListLabel ll)
        {
            // Project is designed only when missing, as in Export.
            ll.DataSource = Shop();
            string project = Path.Combine(_folder, "preview.lst");
            if (!File.Exists(project))
                ll.Design(LlProject.List, project);
            using (Form form = new Form { Text = "Preview", Width = 800, Height = 600 })
            {
                PrintPreviewControl control = new PrintPreviewControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                // The print result is routed into this control; the control must be set before
                // Print with the PreviewControl mode.
                ll.PreviewControl = control;
                ll.IncrementalPreview = false;
                ll.Print(LlProject.List, project, false, LlPrintMode.PreviewControl);
                // The control's Document is cast to ListLabelDocument to reach the preview file
                // and its page count; the cast throws if the document is of another type.
                Console.WriteLine("preview " + ((ListLabelDocument)control.Document).PreviewFile.PageCount + " page(s)");
                if (_close)
                    form.Shown += (sender, e) => form.Close();
                form.ShowDialog();
            }
        }

        static void Evaluate(ListLabel ll)
        {
            // The evaluator sees the variables registered on ll, so the names used in the
            // expressions below must be added first.
            ll.Variables.Add("Customer.Name", "Ada Miller");
            ll.Variables.Add("Customer.Orders", 2);
            using (ExpressionEvaluator evaluator = new ExpressionEvaluator(ll))
            {
                // Each expression is evaluated on its own; the empty and unfinished ones show how
                // errors are reported.
                foreach (string expression in new[] { "42", "\"text\"", "Customer.Name", "Customer.Orders", "", "Customer.Name +" })
                {
                    try
                    {
                        Console.WriteLine("{0} -> {1}", expression, evaluator.Evaluate(expression));
                    }
                    catch (ListLabelException e)
                    {
                        // A ListLabelException for one expression is printed and the loop goes on;
                        // other exception types end the job.
                        Console.WriteLine("{0} -> {1}: {2}", expression, e.GetType().Name, e.Message);
                    }
                }
            }
        }

        /// <summary>Display names for the designer in German (LCID 1031) and English.</summary>
        static void Dictionary(ListLabel ll)
        {
            // The dictionary translates names of the data source set here; Customers and the
            // Customers2Orders relation come from Shop().
            ll.DataSource = Shop();
            ll.Dictionary.Tables.Add("Customers", "Kunden", 1031);
            ll.Dictionary.Relations.Add("Customers2Orders", "Bestellungen", 1031);
            // No LCID is given here, unlike the other entries.
            ll.Dictionary.Identifiers.Add("Customers.Name", "Customer name");
            ll.Dictionary.StaticTexts.Add("Total", "Summe", 1031);
            string project = Path.Combine(_folder, "dictionary.lst");
            // Always opens the designer so the translated names can be seen.
            ll.Design(LlProject.List, project);
            Console.WriteLine("designed " + project);
        }


        /// <summary>
        /// The project through its DOM: lists the objects, adds a text object with a paragraph,
        /// sets its properties, saves, and opens the saved file again to list them.
        /// </summary>
        static void ProjectDom(ListLabel ll)
        {
            // The DOM opens an existing project file, so one is designed first when missing.
            ll.DataSource = Shop();
            string project = Path.Combine(_folder, "dom.lst");
            if (!File.Exists(project))
                ll.Design(LlProject.List, project);
            using (ProjectList list = new ProjectList(ll))
            {
                // ReadWrite is needed because objects are changed and the file is saved below.
                list.Open(project, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                ListObjects("opened", list);
                // The objects already there move down by 1 cm each.
                foreach (ObjectBase o in list.Objects)
                    o.Position.SetProperty("Top", (int.Parse(o.Position.GetProperty("Top")) + 10000).ToString());
                ObjectText text = new ObjectText(list.Objects);
                // The name carries the object count, so repeated runs give the new title objects
                // different names.
                text.Name = "Title" + list.Objects.Count;
                text.Position.SetProperty("Left", "10000");
                text.Position.SetProperty("Top", "5000");
                Paragraph paragraph = text.Paragraphs.AddNew();
                // The quotes make the contents a string literal in expression syntax, as with
                // "\"text\"" in Evaluate.
                paragraph.Contents = "\"Customers and orders\"";
                paragraph.Alignment = "1";
                // Writes every change above back to dom.lst; without it the second open would show
                // the old layout.
                list.Save();
            }
            using (ProjectList list = new ProjectList(ll))
            {
                // A fresh read-only open shows what was actually saved, not the in-memory state.
                list.Open(project, LlDomFileMode.Open, LlDomAccessMode.ReadOnly);
                ListObjects("saved", list);
            }
        }

        static void ListObjects(string title, ProjectList list)
        {
            // Prints type, name, position and, for text objects, the first paragraph's contents.
            Console.WriteLine("{0}: {1} object(s)", title, list.Objects.Count);
            foreach (ObjectBase o in list.Objects)
            {
                ObjectText text = o as ObjectText;
                Console.WriteLine("  {0} {1} at {2},{3}: {4}", o.GetType().Name, o.Name, o.Position.GetProperty("Left", false), o.Position.GetProperty("Top", false),
                    text != null && text.Paragraphs.Count > 0 ? text.Paragraphs[0].Contents : "");
            }
        }

        /// <summary>
        /// A designer function, called as the engine calls it through the interfaces the library
        /// hands it (LLXInterface: the component's IUnknown, with IDesignerFunctionEnumeration).
        /// </summary>
        static void Functions(ListLabel ll)
        {
            // One or two parameters; the second is an optional tax rate that replaces the default
            // 0.19.
            DesignerFunction function = new DesignerFunction
            {
                FunctionName = "Gross",
                Description = "Net amount with tax",
                GroupName = "Shop",
                MinimalParameters = 1,
                MaximumParameters = 2,
                ResultType = LlParamType.Double,
            };
            function.Parameter1.Type = LlParamType.Double;
            function.Parameter2.Type = LlParamType.Double;
            function.CheckFunctionSyntax += (sender, e) =>
            {
                // The check accepts only a double of 0 or more as first parameter; any other value
                // sets an error text instead.
                e.IsValid = e.Parameter1 is double && (double)e.Parameter1 >= 0;
                if (!e.IsValid)
                    e.ErrorText = "the amount must be a number not below 0";
            };
            function.EvaluateFunction += (sender, e) =>
                e.ResultValue = (double)e.Parameter1 * (1 + (e.Parameters > 1 ? (double)e.Parameter2 : 0.19));
            ll.DesignerFunctions.Add(function);

            // The engine's part: the functions the component enumerates, checked and called.
            foreach (IDesignerFunction f in Enumerate<IDesignerFunction>(((IDesignerFunctionEnumeration)ll).Next))
            {
                string name, error = null;
                // decimals starts at 2 and is passed by reference, so CheckSyntax and Execute can
                // change it.
                int min, max, type, typeLL, decimals = 2;
                f.GetName(out name);
                f.GetParaCount(out min, out max);
                Console.WriteLine("function {0} ({1}..{2} parameters)", name, min, max);
                // Three argument sets: one parameter, two parameters, and a negative amount that
                // the syntax check refuses.
                foreach (object[] args in new[] { new object[] { 100.0 }, new object[] { 100.0, 0.07 }, new object[] { -1.0 } })
                {
                    string call = name + "(" + string.Join(", ", Array.ConvertAll(args, a => a.ToString())) + ")";
                    // Unused parameter slots are passed as null; args.Length tells the function
                    // how many are real.
                    f.CheckSyntax(ref error, out type, out typeLL, ref decimals, args.Length, args[0], args.Length > 1 ? args[1] : null, null, null);
                    if (error != null)
                    {
                        Console.WriteLine("  {0}: syntax error: {1}", call, error);
                        // A refused call is not executed; the -1.0 set ends here with the error
                        // text from the handler.
                        continue;
                    }
                    object result;
                    f.Execute(out result, out type, out typeLL, ref decimals, args.Length, args[0], args.Length > 1 ? args[1] : null, null, null);
                    // typeLL is cast to LlFieldType to print the result type by name.
                    Console.WriteLine("  {0} = {1} ({2})", call, result, (LlFieldType)typeLL);
                }
            }
        }

        /// <summary>
        /// The objects an enumeration interface hands out, one per call. The engine queries these
        /// interfaces from the IUnknown that the library hands it (LLXInterface), which is the
        /// component itself.
        /// </summary>
        delegate void NextHandler(int size, out object item, out int count);
        /// <summary>
        /// Requests one item per call and stops at the first call that reports a count of 0; each
        /// item is cast to T, so an item of another type throws InvalidCastException.
        /// </summary>
        static List<T> Enumerate<T>(NextHandler next)
        {
            List<T> items = new List<T>();
            object item;
            int count;
            // The first call happens before the test, so an empty enumeration returns an empty
            // list without adding anything.
            for (next(1, out item, out count); count > 0; next(1, out item, out count))
                items.Add((T)item);
            return items;
        }

        /// <summary>The engine's notify sink of a designer object: it hears when the view changes.</summary>
        class NotifySink : IDesignerObjectNotifySink
        {
            /// <summary>
            /// Logs the flags and returns 0; the other two members return 0 and do nothing.
            /// </summary>
            public int UpdateView(int nFlags, bool bImmediate) { Console.WriteLine("  view updated (flags {0})", nFlags); return 0; }
            public int SetActive(bool bActive) { return 0; }
            public int NotifyParsingError(string bsExpr, string bsErrortext) { return 0; }
        }

        /// <summary>
        /// A designer object, created, edited and drawn as the engine does it through the
        /// interfaces the library hands it (IDesignerObjectEnumeration, IDesignerObject). The
        /// drawing goes into a bitmap saved as designerobject.png.
        /// </summary>
        static void DesignerObjects(ListLabel ll)
        {
            // The handlers below cast sender to DesignerObject, so they act on whichever object
            // the engine is working with, not on this stamp variable.
            DesignerObject stamp = new DesignerObject { ObjectName = "Stamp", Description = "A round stamp", Icon = SystemIcons.Information };
            stamp.CreateDesignerObject += (sender, e) =>
            {
                ((DesignerObject)sender).ObjectProperties["Text"] = "PAID";
                Console.WriteLine("  created");
            };
            stamp.EditDesignerObject += (sender, e) =>
            {
                ((DesignerObject)sender).ObjectProperties["Text"] = "PAID " + DateTime.Today.ToString("yyyy-MM-dd");
                // HasChanged reports the edit back to the caller.
                e.HasChanged = true;
                Console.WriteLine("  edited: {0}", ((DesignerObject)sender).ObjectProperties["Text"]);
            };
            stamp.DrawDesignerObject += (sender, e) =>
            {
                // Inset by 2 pixels on every side: for the 200 × 120 area the ellipse spans 2,2
                // with size 196 × 116, and the text starts at 20,40.
                e.Graphics.DrawEllipse(Pens.Red, e.ClipRectangle.X + 2, e.ClipRectangle.Y + 2, e.ClipRectangle.Width - 4, e.ClipRectangle.Height - 4);
                e.Graphics.DrawString((string)((DesignerObject)sender).ObjectProperties["Text"], SystemFonts.DefaultFont, Brushes.Red, e.ClipRectangle.X + 20, e.ClipRectangle.Y + 40);
                Console.WriteLine("  drawn into {0}", e.ClipRectangle);
            };
            ll.DesignerObjects.Add(stamp);

            // The engine's part: each object the component enumerates (a clone of it) is placed,
            // edited and drawn.
            foreach (IDesignerObject o in Enumerate<IDesignerObject>(((IDesignerObjectEnumeration)ll).Next))
            {
                string name;
                o.GetName(out name);
                Console.WriteLine("designer object {0}", name);
                // The sink is set before creation and editing, so view updates those steps report
                // reach it.
                o.SetNtfySink(new NotifySink());
                // Creation comes first so "Text" exists before Edit and Show use it.
                o.FirstCreation(IntPtr.Zero);
                o.Edit(IntPtr.Zero, new PointInt());
                // A 200 × 120 bitmap stands in for the page; the drawing area below has the same
                // size.
                using (Bitmap page = new Bitmap(200, 120))
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        RECT area = (RECT)new Rectangle(0, 0, 200, 120);
                        // While the HDC is held the Graphics cannot be used, so it is released in
                        // finally before the Graphics is disposed.
                        IntPtr dc = g.GetHdc();
                        try
                        {
                            o.Show(dc, ref area, IntPtr.Zero, IntPtr.Zero, 0, 0, false);
                        }
                        finally
                        {
                            g.ReleaseHdc(dc);
                        }
                    }
                    // Every enumerated object writes the same file, so the last one drawn is what
                    // remains.
                    page.Save(Path.Combine(_folder, "designerobject.png"));
                }
            }
        }

        /// <summary>
        /// A user object among the variables, drawn by the application when the engine prints it
        /// (LL_CMND_DRAW_USEROBJ through the notification callback).
        /// </summary>
        static void UserObject(ListLabel ll)
        {
            ll.DataSource = Shop();
            // "Report.Logo" is the variable name, the second argument its contents passed to the
            // draw handler as e.Contents.
            ll.Variables.AddUserObject("Report.Logo", "evrilix", (sender, e) =>
            {
                // Fills the whole area the engine provides and writes the contents 5 pixels in
                // from its top left corner.
                e.Graphics.FillRectangle(Brushes.Navy, e.ClipRectangle);
                e.Graphics.DrawString(e.Contents, SystemFonts.DefaultFont, Brushes.White, e.ClipRectangle.X + 5, e.ClipRectangle.Y + 5);
                Console.WriteLine("drawn user object {0} ({1}) into {2}", e.Name, e.Contents, e.ClipRectangle);
            }, null);
            // ll.DataSource is the DataSet set above; Export sets it again unchanged.
            Export(ll, ll.DataSource, "userobject");
        }

        /// <summary>
        /// Mails the exported report of the customers; the engine's mailer leaves the message in
        /// its pickup folder (here the output folder). A mail without recipients is refused.
        /// </summary>
        static void Mail()
        {
            // A pickup folder already set in the environment is kept; only a missing or empty one
            // is replaced by the output folder.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LL_MAIL_PICKUP")))
                Environment.SetEnvironmentVariable("LL_MAIL_PICKUP", _folder);
            string attachment = Path.Combine(_folder, "invoice.txt");
            // The attachment must exist before Send, so it is written first.
            File.WriteAllText(attachment, "Invoice 10: Paper 12.50\n");
            using (MailJob mail = new MailJob())
            {
                // Without the dialog the mail goes out with just the values set below.
                mail.ShowDialog = false;
                mail.To = "ada.miller@example.com";
                mail.CC = "ben.stone@example.com";
                mail.Subject = "Your invoice";
                mail.Body = "Dear Ada,\nplease find your invoice attached.";
                mail.AttachmentList.Add(attachment);
                mail.Send();
            }
            Console.WriteLine("mailed to ada.miller@example.com");
            // A second job with only a subject shows how a refused send surfaces as a
            // ListLabelException.
            using (MailJob mail = new MailJob())
            {
                mail.ShowDialog = false;
                mail.Subject = "No one";
                try
                {
                    mail.Send();
                }
                catch (ListLabelException e)
                {
                    Console.WriteLine("without recipients: {0}: {1}", e.GetType().Name, e.Message);
                }
            }
        }

        /// <summary>
        /// Barcodes formatted and checked per type, handed to the engine as barcode variables
        /// and exported.
        /// </summary>
        static void Barcodes(ListLabel ll)
        {
            // Pairs of barcode type name and content; some types appear twice with different
            // contents.
            string[][] codes =
            {
                new[] { "EAN13", "400638133393" }, new[] { "EAN13", "4006381333931" }, new[] { "EAN8", "9638507" },
                new[] { "UPCA", "03600029145" }, new[] { "UPCE", "0123456" }, new[] { "Postnet", "123456789" },
                new[] { "FIM", "A" }, new[] { "FIM", "|" }, new[] { "Codabar", "A12345A" }, new[] { "Code39", "ABC-123" },
                new[] { "DP_Identcode", "56310243031" }, new[] { "ISBN", "978316148410" },
            };
            ll.DataSource = Shop();
            for (int i = 0; i < codes.Length; i++)
            {
                // The type name must match an LlBarcodeType member exactly, or Enum.Parse throws
                // ArgumentException.
                LlBarcode barcode = new LlBarcode(codes[i][1], (LlBarcodeType)Enum.Parse(typeof(LlBarcodeType), codes[i][0]));
                // Prints the type, the input, the content as the barcode holds it, and whether it
                // is well-formed.
                Console.WriteLine("{0,-13} {1,-14} -> {2,-16} {3}", codes[i][0], codes[i][1], barcode.Content, barcode.IsWellformed() ? "well-formed" : "malformed");
                if (barcode.IsWellformed())
                    ll.Variables.Add("Barcode." + codes[i][0] + i, barcode);
            }
            // Exports with the DataSet set above, so the barcode variables appear in barcode.lst.
            Export(ll, ll.DataSource, "barcode");
        }

        /// <summary>
        /// The preview of the customers with drilldown: following a customer's link prints the
        /// orders of that customer into a preview file of their own.
        /// </summary>
        static void Drilldown(ListLabel ll)
        {
            ll.DataSource = Shop();
            // Drilldown must be switched on before Print for the preview to offer links.
            ll.DrilldownAvailable = true;
            string project = Path.Combine(_folder, "drilldown.lst");
            if (!File.Exists(project))
                ll.Design(LlProject.List, project);
            // The preview files go to the output folder (the temp path).
            ll.Print(LlProject.List, project, false, LlPrintMode.Preview, LlBoxType.None, "Customers", false, _folder);
            // The drilldown preview file is expected under this name in the output folder; the
            // message below reports whether it was written.
            string child = Path.Combine(_folder, "drilldown.drilldown.ll");
            Console.WriteLine(File.Exists(child) ? "drilldown preview " + child + ":\n" + File.ReadAllText(child) : "no drilldown preview");
        }

        /// <summary>The RTF control on a form: content set and read back in both text modes, and an action.</summary>
        static void Rtf(ListLabel ll)
        {
            using (Form form = new Form { Text = "RTF", Width = 600, Height = 400 })
            {
                // ParentComponent ties the control to ll, which is still alive while the form is
                // shown.
                ListLabelRTFControl rtf = new ListLabelRTFControl { Dock = DockStyle.Fill, ParentComponent = ll };
                form.Controls.Add(rtf);
                // All steps run in the Shown handler, after the form and its control have been
                // created and shown.
                form.Shown += (sender, e) =>
                {
                    rtf.Content = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Dear \b Ada\b0 ,\par your order has shipped.}";
                    Console.WriteLine("RTF:   " + rtf.Content);
                    rtf.TextMode = LlRTFTextMode.Plain;
                    // Line breaks are printed as "\n" so each result stays on one console line.
                    Console.WriteLine("plain: " + rtf.Content.Replace("\n", "\\n"));
                    rtf.Content = "Dear Ben";
                    Console.WriteLine("set:   " + rtf.Content);
                    // Undo follows the plain-text assignment, so its result shows what the editor
                    // restores.
                    rtf.InvokeAction(LlRTFEditorAction.Undo);
                    Console.WriteLine("undo:  " + rtf.Content.Replace("\n", "\\n"));
                    rtf.ProhibitAction(LlRTFEditorAction.Redo);
                    // Redo is prohibited before it is invoked, so the printed content shows the
                    // effect of invoking a prohibited action.
                    rtf.InvokeAction(LlRTFEditorAction.Redo);
                    Console.WriteLine("redo (prohibited): " + rtf.Content.Replace("\n", "\\n"));
                    if (_close)
                        form.Close();
                };
                form.ShowDialog();
            }
        }

        #endregion
    }
}
