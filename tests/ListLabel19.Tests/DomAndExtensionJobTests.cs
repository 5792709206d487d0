/*
 * Drives the library's project object model, designer functions and objects, user objects, mail,
 * barcodes, drilldown printing and the RTF control end to end. xUnit makes a new class instance
 * for each test, so the constructor gives every test a fresh temporary folder and Dispose removes
 * it along with all projects, exports, mail and preview files written there. Tests that need data
 * bind the Shop data set, whose relation ties each order to its customer. Designer extensions are
 * reached by casting the ListLabel to its enumeration interfaces and calling the engine-facing
 * methods directly, in the order a designer would.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DesignerExtensions;
using evrilix.ListLabel19.Dom;
using Xunit;

namespace ListLabel19.Tests
{
    // The project DOM, designer extensions, user objects, mail, barcodes, drilldown and the RTF
    // control, run against the report engine stand-in (stubs/engine), and the rules they rest on.
    public class DomAndExtensionJobTests : IDisposable
    {
        /// <summary>
        /// The GUID's N format gives 32 hex digits without hyphens, so each test instance writes
        /// into its own folder and runs do not share project or output files.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "ll19-" + Guid.NewGuid().ToString("N"));

        public DomAndExtensionJobTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Recursive, because tests leave project, export, mail and preview files inside the
            // folder.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Two customers (IDs 1 and 2) and two orders (10 for customer 1, 11 for customer 2),
        /// linked by the Customers2Orders relation on CustomerID. The drilldown test relies on each
        /// customer having exactly one child order.
        /// </summary>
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

        static ListLabel NewListLabel()
        {
            // Every test built on this helper switches AutoShowSelectFile off and passes its
            // project paths explicitly.
            return new ListLabel { AutoShowSelectFile = false };
        }

        [Fact]
        public void AnObjectAddedThroughTheDomIsInTheSavedProject()
        {
            string project = Path.Combine(_folder, "dom.lst");
            using (ListLabel ll = NewListLabel())
            {
                using (ProjectList list = new ProjectList(ll))
                {
                    list.Open(project, LlDomFileMode.Create, LlDomAccessMode.ReadWrite);
                    ObjectText text = new ObjectText(list.Objects);
                    text.Name = "Title";
                    // Paragraph contents are expressions, so the literal text is wrapped in double
                    // quotes; the reopened project must return the quotes unchanged.
                    text.Paragraphs.AddNew().Contents = "\"Customers\"";
                    TableLineData line = new ObjectReportContainer(list.Objects).SubItems.AddNewTable().Lines.Data.AddNew();
                    TableFieldDataGraphic graphic = line.Fields.AddNewDataGraphic();
                    // AddNewDataGraphic both returns the new field and places it in the line's
                    // collection, so index 0 yields the very same instance.
                    Assert.Same(graphic, line.Fields[0]);
                    list.Save();
                }
                using (ProjectList list = new ProjectList(ll))
                {
                    list.Open(project, LlDomFileMode.Open, LlDomAccessMode.ReadOnly);
                    // The text object was added first, so it is the first object in the reopened
                    // project; IsType also fails if it comes back as another object class.
                    ObjectText text = Assert.IsType<ObjectText>(list.Objects[0]);
                    Assert.Equal("Title", text.Name);
                    Assert.Equal("\"Customers\"", text.Paragraphs[0].Contents);
                }
            }
        }

        [Fact]
        public void OpeningAProjectThatIsNotThereWithoutCreateGivesTheLibrarysError()
        {
            using (ListLabel ll = NewListLabel())
            using (ProjectList list = new ProjectList(ll))
            {
                Assert.Throws<LL_CfgNotFound_Exception>(() => list.Open(Path.Combine(_folder, "none.lst"), LlDomFileMode.Open, LlDomAccessMode.ReadOnly));
                // The failed Open leaves the list without a project, so reading from the parent is
                // refused as well.
                Assert.Throws<LL_No_Project_Exception>(() => list.GetFromParent());
            }
        }

        [Fact]
        public void ADesignerFunctionIsCheckedAndEvaluatedThroughItsInterface()
        {
            using (ListLabel ll = NewListLabel())
            {
                // The syntax handler tests for a boxed double because the arguments arrive as
                // object; ResultType Double is what Execute later reports as the numeric field
                // type.
                DesignerFunction function = new DesignerFunction { FunctionName = "Twice", ResultType = LlParamType.Double };
                function.CheckFunctionSyntax += (sender, e) => { e.IsValid = e.Parameter1 is double; e.ErrorText = "a number"; };
                function.EvaluateFunction += (sender, e) => e.ResultValue = 2 * (double)e.Parameter1;
                ll.DesignerFunctions.Add(function);

                object item;
                int count, type, typeLL, decimals = 0;
                ((IDesignerFunctionEnumeration)ll).Next(1, out item, out count);
                IDesignerFunction f = (IDesignerFunction)item;
                string error = null;
                // A string argument fails the handler's check, so CheckSyntax passes the handler's
                // error text back and sets the type to -1.
                f.CheckSyntax(ref error, out type, out typeLL, ref decimals, 1, "x", null, null, null);
                Assert.Equal("a number", error);
                Assert.Equal(-1, type);
                error = null;
                // With a double the check passes and no error text comes back, even though the
                // handler sets ErrorText on every call, so that text only reaches the caller on a
                // failed check.
                f.CheckSyntax(ref error, out type, out typeLL, ref decimals, 1, 4.0, null, null, null);
                Assert.Null(error);
                object result;
                // Execute runs the evaluate handler: 2 * 4.0 gives 8.0, and typeLL carries the
                // numeric field type for the Double result type.
                f.Execute(out result, out type, out typeLL, ref decimals, 1, 4.0, null, null, null);
                Assert.Equal(8.0, result);
                Assert.Equal((int)LlFieldType.Numeric, typeLL);
            }
        }

        /// <summary>
        /// Counts UpdateView calls so the test can see that an edit marked as changed asks for
        /// exactly one refresh; the other notifications return 0 and are otherwise ignored.
        /// </summary>
        class Sink : IDesignerObjectNotifySink
        {
            public int Updates;
            public int UpdateView(int nFlags, bool bImmediate) { Updates++; return 0; }
            public int SetActive(bool bActive) { return 0; }
            public int NotifyParsingError(string bsExpr, string bsErrortext) { return 0; }
        }

        // The engine's stream of a project, in memory.
        class LlStream : ILlStream
        {
            /// <summary>
            /// Reads and writes share one position. The test hands a stream from GetParameters
            /// straight to SetParameters without rewinding it, so any rewind has to come through
            /// Seek.
            /// </summary>
            readonly MemoryStream _data = new MemoryStream();

            public int Read(IntPtr pv, int cb, out int pcbRead)
            {
                // Copies at most cb bytes into the unmanaged buffer and reports the real count,
                // which is 0 at the end of the data; the result is 0 (success) either way.
                byte[] bytes = new byte[cb];
                pcbRead = _data.Read(bytes, 0, cb);
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, pv, pcbRead);
                return 0;
            }

            public int Write(IntPtr pv, int cb, out int pcbWritten)
            {
                byte[] bytes = new byte[cb];
                // Copies cb bytes out of the unmanaged buffer, appends them at the current
                // position and always reports the full count as written.
                System.Runtime.InteropServices.Marshal.Copy(pv, bytes, 0, cb);
                _data.Write(bytes, 0, cb);
                pcbWritten = cb;
                return 0;
            }

            public int Seek(long dlibMove, int dwOrigin, out long plibNewPosition)
            {
                // The origin values 0, 1 and 2 map directly onto SeekOrigin Begin, Current and
                // End, matching the COM stream seek origins.
                plibNewPosition = _data.Seek(dlibMove, (SeekOrigin)dwOrigin);
                return 0;
            }
        }

        [Fact]
        public void ADesignerObjectIsCreatedEditedAndDrawnThroughItsInterface()
        {
            using (ListLabel ll = NewListLabel())
            {
                List<string> events = new List<string>();
                DesignerObject stamp = new DesignerObject { ObjectName = "Stamp", Description = "Stamp" };
                stamp.CreateDesignerObject += (sender, e) => events.Add("create");
                stamp.EditDesignerObject += (sender, e) => { events.Add("edit"); e.HasChanged = true; };
                stamp.DrawDesignerObject += (sender, e) => { events.Add("draw " + e.ClipRectangle.Width); e.Graphics.FillRectangle(Brushes.Red, e.ClipRectangle); };
                ll.DesignerObjects.Add(stamp);

                object item;
                int count;
                ((IDesignerObjectEnumeration)ll).Next(1, out item, out count);
                IDesignerObject o = (IDesignerObject)item;
                Sink sink = new Sink();
                o.SetNtfySink(sink);
                // Creation comes first, then an edit; because the edit handler sets HasChanged,
                // the object notifies the sink once, which the Updates check confirms.
                o.FirstCreation(IntPtr.Zero);
                o.Edit(IntPtr.Zero, new PointInt());
                using (Bitmap page = new Bitmap(50, 20))
                using (Graphics g = Graphics.FromImage(page))
                {
                    // The 50 by 20 rectangle becomes the engine's RECT, and the draw handler sees
                    // a clip width of 50, which the event list records as "draw 50".
                    RECT area = (RECT)new Rectangle(0, 0, 50, 20);
                    // Show draws through a device context, so the bitmap's HDC is taken for the
                    // call and released before the Graphics object is disposed.
                    IntPtr dc = g.GetHdc();
                    o.Show(dc, ref area, IntPtr.Zero, IntPtr.Zero, 0, 0, false);
                    g.ReleaseHdc(dc);
                }
                Assert.Equal(new[] { "create", "edit", "draw 50" }, events);
                Assert.Equal(1, sink.Updates);

                // The object's properties are stored in the project and read back from it; a
                // stored type that is neither the object's own nor a plain value is not read.
                DesignerObject engineObject = (DesignerObject)o;
                engineObject.ObjectProperties["Text"] = "PAID";
                LlStream stored = new LlStream();
                o.GetParameters(stored);
                engineObject.ObjectProperties["Version"] = new Version(1, 0);
                LlStream foreign = new LlStream();
                o.GetParameters(foreign);
                // Reading the first stream replaces the whole property set, which drops Version
                // because it was added after that stream was written.
                o.SetParameters(stored);
                Assert.Equal("PAID", engineObject.ObjectProperties["Text"]);
                Assert.False(engineObject.ObjectProperties.Contains("Version"));
                o.SetParameters(foreign);
                Assert.False(engineObject.ObjectProperties.Contains("Version"));
            }
        }

        [Fact]
        public void AUserObjectIsDrawnByItsHandlerWhenPrinted()
        {
            string project = Path.Combine(_folder, "user.lst");
            using (ListLabel ll = NewListLabel())
            {
                ll.DataSource = Shop();
                List<string> drawn = new List<string>();
                // The handler records name and contents each time the object is drawn; after one
                // export the list must hold exactly one entry.
                ll.Variables.AddUserObject("Report.Logo", "logo", (sender, e) => drawn.Add(e.Name + "=" + e.Contents), null);
                // Design runs first so that the project file exists at the path Export then prints
                // from.
                ll.Design(LlProject.List, project);
                ll.Export(new ExportConfiguration(LlExportTarget.Text, Path.Combine(_folder, "user.txt"), project));
                Assert.Equal(new[] { "Report.Logo=logo" }, drawn);
            }
        }

        [Fact]
        public void AMailIsHandedOnWithItsRecipientsAndAttachment()
        {
            // The mail job writes into the folder named by this variable, where the test expects
            // exactly one .eml file. The variable is process-wide and stays set after the test.
            Environment.SetEnvironmentVariable("LL_MAIL_PICKUP", _folder);
            using (MailJob mail = new MailJob())
            {
                mail.ShowDialog = false;
                mail.To = "ada@example.com";
                mail.CC = "ben@example.com";
                mail.Subject = "Invoice";
                mail.Body = "Attached.";
                mail.AttachmentList.Add("/tmp/invoice.pdf");
                mail.Send();
            }
            string[] lines = File.ReadAllLines(Assert.Single(Directory.GetFiles(_folder, "*.eml")));
            Assert.Contains("TO: ada@example.com", lines);
            Assert.Contains("CC: ben@example.com", lines);
            Assert.Contains("Attachment: /tmp/invoice.pdf", lines);
            // The body comes last in the written file, after the header and attachment lines.
            Assert.Equal("Attached.", lines[lines.Length - 1]);
        }

        [Fact]
        public void AMailWithoutRecipientsGivesTheLibrarysError()
        {
            using (MailJob mail = new MailJob())
            {
                mail.ShowDialog = false;
                mail.Subject = "No one";
                // Only a subject is set, with neither To nor CC, so Send throws the library's
                // no-destination exception.
                Assert.Throws<LL_NoDestination_Exception>(() => mail.Send());
            }
        }

        [Fact]
        public void ABarcodeIsHandedToTheEngineAsABarcodeVariable()
        {
            using (ListLabel ll = NewListLabel())
            {
                ll.Variables.Add("Code", new LlBarcode("400638133393", LlBarcodeType.EAN13));
                // The twelve digits reach the engine split into groups of two, five and five
                // joined by bars, and the variable's type is the barcode type itself.
                Assert.Equal("40|06381|33393", ll.Core.LlGetVariableContents("Code"));
                Assert.Equal(LlBarcodeType.EAN13, (LlBarcodeType)ll.Core.LlGetVariableType("Code"));
            }
        }

        [Fact]
        public void WhatFormatGivesIsWellFormedForEachTypeItReshapes()
        {
            // Each value is reshaped by the barcode's own formatting, and the result must pass
            // IsWellformed; Postnet is tried with both nine and eleven digits.
            Assert.True(new LlBarcode("0123456", LlBarcodeType.UPCE).IsWellformed());
            Assert.True(new LlBarcode("123456789", LlBarcodeType.Postnet).IsWellformed());
            Assert.True(new LlBarcode("12345678901", LlBarcodeType.Postnet).IsWellformed());
            Assert.True(new LlBarcode("4006381333931", LlBarcodeType.EAN13).IsWellformed());
            Assert.True(new LlBarcode("9638507", LlBarcodeType.EAN8).IsWellformed());
            Assert.True(new LlBarcode("56310243031", LlBarcodeType.DP_Identcode).IsWellformed());
        }

        [Fact]
        public void MalformedBarcodesAreRejected()
        {
            // The static overload checks raw text against a type without building an LlBarcode.
            // For FIM, a single letter passes but the bar and a digit are both rejected.
            Assert.True(LlBarcode.IsWellformed("B", LlBarcodeType.FIM));
            Assert.False(LlBarcode.IsWellformed("|", LlBarcodeType.FIM));
            Assert.False(LlBarcode.IsWellformed("1", LlBarcodeType.FIM));
            Assert.False(LlBarcode.IsWellformed("x-1234", LlBarcodeType.Postnet));
            Assert.False(LlBarcode.IsWellformed("A12345B", LlBarcodeType.Codabar));
            Assert.False(LlBarcode.IsWellformed("12345", LlBarcodeType.Code2of5_Interleaved));
        }

        [Fact]
        public void TheDrilldownJobPrintsTheChildRecordsOfTheLinkIntoItsPreviewFile()
        {
            string project = Path.Combine(_folder, "shop.lst");
            using (ListLabel ll = NewListLabel())
            {
                ll.DataSource = Shop();
                // With drilldown available, printing in preview mode also writes shop.drilldown.ll
                // into the given folder, named after the project.
                ll.DrilldownAvailable = true;
                ll.Design(LlProject.List, project);
                ll.Print(LlProject.List, project, false, LlPrintMode.Preview, LlBoxType.None, "", false, _folder);
            }
            string[] lines = File.ReadAllLines(Path.Combine(_folder, "shop.drilldown.ll"));
            // Only customer 1's order appears, indented two spaces, while order 11 belongs to the
            // other customer; the parent table's header is not written at all.
            Assert.Contains("  Orders.OrderID=10", lines);
            Assert.DoesNotContain("  Orders.OrderID=11", lines);
            Assert.DoesNotContain("[Customers]", lines);
        }

        [Fact]
        public void TheRtfControlGivesItsContentInTheTextModeAndUndoesAChange()
        {
            using (ListLabel ll = NewListLabel())
            using (Form form = new Form())
            {
                ListLabelRTFControl rtf = new ListLabelRTFControl { ParentComponent = ll };
                form.Controls.Add(rtf);
                Assert.NotEqual(IntPtr.Zero, rtf.Handle); // the editor object comes with the window
                // The RTF holds a bold run and a paragraph break. Switching TextMode to Plain
                // gives the text without formatting, with the break turned into a newline.
                rtf.Content = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Dear \b Ada\b0 ,\par thanks.}";
                rtf.TextMode = LlRTFTextMode.Plain;
                Assert.Equal("Dear Ada,\nthanks.", rtf.Content);
                rtf.Content = "Dear Ben";
                // Undo restores the content from before the last Content assignment.
                rtf.InvokeAction(LlRTFEditorAction.Undo);
                Assert.Equal("Dear Ada,\nthanks.", rtf.Content);
                rtf.TextMode = LlRTFTextMode.RTF;
                // In RTF mode, plain text is wrapped in an RTF header and its braces are escaped
                // with backslashes.
                rtf.Content = "a{b}";
                Assert.Equal(@"{\rtf1\ansi a\{b\}}", rtf.Content);
            }
        }
    }
}
