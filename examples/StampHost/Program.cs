/*
 * Drives the online-stamp designer object through the calls a report engine makes, as numbered
 * jobs run in a fixed order (1, 10, 2 to 9, 11, 12) inside one ListLabel. Configure first writes
 * the registry values and the database's endpoint, catalogue and link entries that the jobs later
 * read. Each Job wraps a lambda so that an exception is counted in _failed and the next job still
 * runs. Jobs share the stamp object, its IDesignerObject view and the current FrankingObject, so
 * preview, buying and the wallet check rely on jobs 1 to 3 having set them. Stops runs calls
 * expected to halt at a WPF type and lets the job continue with the dialog's answer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DesignerExtensions;
using evrilix.ListLabel25.Internetmarke;
using EPortoAddIn.Classes;
using EPortoAddIn.EPorto;
using EPortoComm;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Classes.Updater;
using EPortoCoreLib.Data;
using EPortoCoreLib.Database;
using EPortoCoreLib.Enums;

namespace StampHost
{
    /// <summary>
    /// Does the report engine's part for the online-stamp object: creates it with the partner keys
    /// and the EULA text, adds it to the ListLabel's designer objects and calls it as the engine
    /// does (create, edit, draw while designing, print start, draw while printing). Under Mono the
    /// object's calls stop where a WPF type is loaded; each job says where, gives the answer a user
    /// would give in the WPF dialog and runs the rest of its path through the extension's classes.
    /// Usage: StampHost SERVICE (e.g. 127.0.0.1:8443, the postage stand-in) [OUTPUT FOLDER]
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The partner values go to the constructor in job 1 and again as option strings there, so
        /// a change here reaches both.
        /// </summary>
        const string PartnerId = "PARTNER_TEST";
        const string KeyPhase = "1";
        const string SignatureKey = "StandInSignatureKey";
        const string EulaText = "Nutzungsbedingungen der Internetmarke (Beispiel).";
        /// <summary>
        /// Job 6 reads the EULA answer back from the registry under this name through
        /// RegistryWrapper.LoadStringAddin.
        /// </summary>
        const string EulaRegKey = "StampHostEula";
        // The address lines as formulas of the report engine (its stand-in evaluates text literals).
        const string Recipient = "\"Erika Mustermann\r\nHauptstr. 1\r\n12345 Musterstadt\"";
        /// <summary>
        /// The CRLF line breaks are kept in stored addresses, which is why job 9 replaces "\r\n"
        /// with ", " when listing senders.
        /// </summary>
        const string Sender = "\"Max Muster\r\nNebenweg 2\r\n54321 Beispielstadt\"";

        /// <summary>
        /// Set once in Main before any job; every PNG the jobs write (bought, inserted, design,
        /// testprint, printed) lands here.
        /// </summary>
        static string _folder;
        /// <summary>
        /// Counts only jobs whose lambda threw; failures inside Stops are caught there and never
        /// reach this counter.
        /// </summary>
        static int _failed;

        /// <summary>
        /// WPF types, which the object's dialogs load, require a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Without a service address there is nothing to configure, so the run ends with 2,
            // distinct from the 1 returned for failed jobs.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: StampHost SERVICE [OUTPUT FOLDER]   (SERVICE: host:port of the postage stand-in)");
                return 2;
            }
            // With one argument the images go to "output" under the current directory; the folder
            // is created if it is absent.
            _folder = Path.GetFullPath(args.Length > 1 ? args[1] : "output");
            Directory.CreateDirectory(_folder);
            // Runs before any job, so the endpoint, catalogue URL, links and registry flags are in
            // place when the jobs read them.
            Configure(args[0]);

            using (ListLabel ll = new ListLabel())
            {
                // Both are assigned in job 1; if it fails they stay null and the later jobs that
                // use them fail too.
                EPortoObject stamp = null;
                IDesignerObject engine = null;
                Job("1 register the object with partner keys and EULA text", () =>
                {
                    stamp = new EPortoObject(ll, PartnerId, KeyPhase, SignatureKey, EulaText, EulaRegKey) { CreateManifest = true };
                    // Whenever the object raises this event, the handler saves the bought image as
                    // bought.png and prints the purchase identifiers.
                    stamp.CheckoutShoppingCartFinished += (sender, e) =>
                    {
                        e.FrankingImage.Save(Path.Combine(_folder, "bought.png"), ImageFormat.Png);
                        Console.WriteLine("   CheckoutShoppingCartFinished: voucher {0}, track {1}, manifest {2}, image {3}x{4}",
                            e.VoucherID, e.TrackID, e.ManifestLink, e.FrankingImage.Width, e.FrankingImage.Height);
                    };
                    // After registration the same instance is used through IDesignerObject, so the
                    // calls below go through the interface methods the engine uses.
                    ll.DesignerObjects.Add(stamp);
                    engine = stamp;
                    // The engine's core handle and job 0 are handed over before any option is set.
                    engine.SetLLJob(ll.Core.Handle, 0);
                    // A project loaded again sets the options a second time.
                    foreach (string round in new[] { "first", "second" })
                    {
                        engine.SetOptionString("Internetmarke.PartnerId", PartnerId);
                        engine.SetOptionString("Internetmarke.KeyPhase", KeyPhase);
                        engine.SetOptionString("Internetmarke.SignatureKey", SignatureKey);
                        engine.SetOptionString("Internetmarke.AcceptEulaRegKey", EulaRegKey);
                        engine.SetOptionString("Internetmarke.EulaText", EulaText);
                    }
                    string name;
                    engine.GetName(out name);
                    // Reading PartnerId and KeyPhase from User.Instance shows whether the options
                    // reached the shared user.
                    Console.WriteLine("   object {0}, partner {1}, key phase {2}", name, User.Instance.PartnerId, User.Instance.KeyPhase);
                });
                Job("10 product-list update", () =>
                {
                    // The catalogue URL is the PplUpdateUrl that Configure wrote.
                    Console.WriteLine("   catalogue {0}, installed product list {1}", ResourcesProvider.ServiceConfigurationStore.ServiceConfiguration.PplUpdateUrl, ApplicationUpdater.PPLVersion);
                    Stops("ApplicationUpdater.UpdatePPL (UpdateNotificationDialog)", () => new ApplicationUpdater().Run());
                    // The rest of UpdatePPL: the catalogue check, then the dialog's "Installieren".
                    var updater = new ApplicationUpdater();
                    // IsPPLUpdateAvailable is non-public, so it is reached by reflection with the
                    // add-in GUID and installed version; if GetMethod finds nothing, Invoke on
                    // null throws and the job fails.
                    bool available = (bool)typeof(ApplicationUpdater).GetMethod("IsPPLUpdateAvailable", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(updater, new object[] { ApplicationUpdater.AddInGUID, ApplicationUpdater.PPLVersion });
                    if (available)
                    {
                        // Imports the newest update's list, then records its version and the
                        // request time as the install step does.
                        new ProductImport(ApplicationUpdater.NewestPplUpdate.UpdateLink).Execute();
                        ApplicationUpdater.PPLVersion = ApplicationUpdater.NewestPplUpdate.Version.ToString();
                        ApplicationUpdater.LastUpdateRequest = DateTime.Now;
                    }
                    Console.WriteLine("   update offered {0}; product list {1}: {2}", available, ApplicationUpdater.PPLVersion, string.Join(", ", ResourcesProvider.ProductStore.Products.Select(p => p.Name)));
                });
                FrankingObject franking = null;
                Job("2 insert a stamp (property dialog)", () =>
                {
                    // FirstCreation is expected to stop at the property dialog; ChooseInDialog
                    // then supplies the dialog's choices.
                    Stops("OnCreateDesignerObject", () => engine.FirstCreation(IntPtr.Zero));
                    // Passing "Einschreiben" selects the product whose extra services are exactly
                    // that one service.
                    franking = ChooseInDialog(ll, "Deutschland", "Standardbrief", "Einschreiben");
                    // After the dialog: the preview, the rendered stamp and the object's properties.
                    franking.FrankingImage = WebServiceWrapper.GetPreviewImage(franking.Product.PplId);
                    var manager = new EPortoManager();
                    manager.Insert(franking);
                    // LastImage holds what Insert rendered, saved as inserted.png.
                    manager.LastImage.Save(Path.Combine(_folder, "inserted.png"), ImageFormat.Png);
                    // The properties written here are read back at the start of job 3.
                    Store(stamp, franking);
                });
                Job("3 edit the stamp (property dialog)", () =>
                {
                    Stops("OnEditDesignerObject", () => engine.Edit(IntPtr.Zero, new PointInt()));
                    // ProductId and RecipientCountryId come from job 2's Store; Convert.ToInt32
                    // turns the stored property values into the ids the stores look up.
                    Product stored = ResourcesProvider.ProductStore.GetProduct(Convert.ToInt32(stamp.ObjectProperties["ProductId"]));
                    Console.WriteLine("   stored product {0}, country {1}", stored.Name, ResourcesProvider.CountryStore.GetCountryById(Convert.ToInt32(stamp.ObjectProperties["RecipientCountryId"])).Name);
                    // With no extra services the match is a product whose ExtraServices is null or
                    // empty.
                    franking = ChooseInDialog(ll, "Deutschland", "Standardbrief");
                    franking.FrankingImage = WebServiceWrapper.GetPreviewImage(franking.Product.PplId);
                    Store(stamp, franking);
                });
                Job("4 preview in the designer", () =>
                {
                    // true maps to destination 0, the designer.
                    Stops("IDesignerObject.Show", () => Show(engine, true));
                    // The franking drawn here is job 3's choice, still holding its preview image.
                    Draw(ll, new EPortoManager().EPortoPrinter.PrintFranking(franking), "design.png");
                });
                Job("5 log in to the postage account", () =>
                {
                    // The login dialog's answer: e-mail, password and "save credentials".
                    User.Instance.Credentials.Username = "erika@example.org";
                    User.Instance.Credentials.Password = "geheim";
                    User.Instance.SaveCredentials = true;
                    // AuthenticateUser uses the credentials set on User.Instance; the user is
                    // saved only when authenticated and saving was asked for, as the dialog does.
                    new WSClient().AuthenticateUser();
                    if (User.Instance.Authenticated && User.Instance.SaveCredentials)
                    {
                        User.Instance.Save();
                    }
                    // A fresh UserStore keyed by the OS user name shows that the saved credentials
                    // persisted.
                    Console.WriteLine("   authenticated {0}, wallet {1} cents, saved user {2}", User.Instance.Authenticated, User.Instance.Wallet,
                        new UserStore().GetUser(Environment.UserName).Credentials.Username);
                });
                Job("6 accept the EULA", () =>
                {
                    // Jobs 6 and 7 both reset the print state before acting, so each starts like a
                    // new print run.
                    engine.ForceResetPrintState();
                    // The EULA dialog's "refuse", then "accept and don't ask again", kept under the host's registry value.
                    User.Instance.EulaValue = 0;
                    // Buying counts as allowed only for values above 0, so this prints False.
                    Console.WriteLine("   refused: buying allowed {0}", User.Instance.EulaValue > 0);
                    // 2 is the "accept and don't ask again" answer; the registry read on the next
                    // line shows where it was kept.
                    User.Instance.EulaValue = 2;
                    Console.WriteLine("   accepted: {0} = {1}", EulaRegKey, new RegistryWrapper().LoadStringAddin(EulaRegKey));
                });
                Job("7 buy and print (test print first)", () =>
                {
                    engine.ForceResetPrintState();
                    // false maps to destination 2, the printer.
                    Stops("IDesignerObject.Show", () => Show(engine, false));
                    // Test print: the preview without buying.
                    Draw(ll, new EPortoManager().EPortoPrinter.PrintFranking(franking), "testprint.png");
                    // Pay & print: the cart, the wallet check, the checkout and the stamp archive.
                    var cart = new EPortoCoreLib.Classes.ShoppingCart();
                    cart.Add(franking);
                    // The wallet is captured before checkout so the log can show the balance
                    // before and after.
                    int wallet = User.Instance.Wallet;
                    Console.WriteLine("   cart {0} cents, wallet covers it {1}", cart.TotalPrice, cart.CoversTotalPrice(wallet));
                    // The purchase values printed on the next line (Purchased, voucher, track,
                    // manifest, archive link) are read from the cart after this call.
                    WebServiceWrapper.CheckoutShoppingCart(cart, true, (int)ShippingListType.WithoutShippingList);
                    Console.WriteLine("   purchased {0}: wallet {1} -> {2} cents, voucher {3}, track {4}, manifest {5}", cart.Purchased, wallet, User.Instance.Wallet, cart.VocherId, cart.TrackId, cart.ManifestLink);
                    Stops("NetHelper.GetPicturesFromURL", () => NetHelper.GetPicturesFromURL(cart.ArchiveLink));
                    // ZipHelper's part, done by the host: the archive's PNG entries, one per position.
                    string archive = Path.Combine(Path.GetTempPath(), "bought.zip");
                    NetHelper.DownloadFile(cart.ArchiveLink, archive);
                    using (var zip = Ionic.Zip.ZipFile.Read(archive))
                    using (var png = new MemoryStream())
                    {
                        // First throws if the archive has no PNG entry, which fails the job; with
                        // one position in the cart only the first entry is used.
                        zip.Entries.First(entry => entry.FileName.EndsWith(".png")).Extract(png);
                        franking.FrankingImage = new FrankingImage(png.ToArray()) { Status = FrankingImageStatus.Valid };
                    }
                    // Printing the same franking now uses the bought image in place of the
                    // preview.
                    Image printed = new EPortoManager().EPortoPrinter.PrintFranking(franking);
                    Draw(ll, printed, "printed.png");
                    var e = new CheckoutShoppingCartFinishedEventArgs(new CheckoutShoppingCartFinishedEventArgs(printed, cart.ManifestLink, cart.TrackId, cart.VocherId), false, "PRN");
                    Console.WriteLine("   finished: voucher {0}, track {1}, manifest {2}", e.VoucherID, e.TrackID, e.ManifestLink);
                });
                Job("8 wallet not covered", () =>
                {
                    // Logs in as a second account; User.Instance keeps this account for the
                    // remaining jobs.
                    User.Instance.Credentials.Username = "max@example.org";
                    User.Instance.Credentials.Password = "knapp";
                    new WSClient().AuthenticateUser();
                    var cart = new EPortoCoreLib.Classes.ShoppingCart();
                    cart.Add(franking);
                    Console.WriteLine("   wallet {0} cents, price {1} cents, covered {2}", User.Instance.Wallet, cart.TotalPrice, cart.CoversTotalPrice(User.Instance.Wallet));
                    // The price is cast to decimal before dividing: 250 cents gives 2.5, where
                    // integer division would give 2.
                    Console.WriteLine("   " + ResourcesProvider.MessageStore.Get("NOTF_WALLET_BALANCE_NOT_COVERED_EXCEPTION", (decimal)cart.TotalPrice / 100));
                    // WalletNotCoveredDialog's "Portokasse aufladen" opens this link.
                    Console.WriteLine("   top-up link " + ResourcesProvider.LinkStore.Get("LINK_WALLET"));
                });
                Job("9 sender addresses", () =>
                {
                    AddressStore senders = ResourcesProvider.AddressStore;
                    // Each address is joined into one line for output.
                    Console.WriteLine("   known: " + string.Join(" | ", senders.KnownSenders.Select(a => a.AddressCombined.Replace("\r\n", ", "))));
                    var added = new Address() { AddressCombined = "Firma Beispiel\r\nPostfach 9\r\n10115 Berlin" };
                    senders.SaveSender(added);
                    Console.WriteLine("   after saving one: " + senders.KnownSenders.Count);
                    // Deletion uses added.Id read after SaveSender, so it relies on the save
                    // having given the address its Id.
                    senders.DeleteSender(added.Id);
                    Console.WriteLine("   after deleting it: {0} (at most {1})", senders.KnownSenders.Count, Constants.DB_MAX_SENDERS);
                });
                Job("11 logging and timing", () =>
                {
                    // Reads the whole log file; a missing file throws and fails the job. Debug
                    // lines and timings are counted by the substrings "[Debug]" and "Measurement",
                    // which Configure's logging settings produce.
                    string[] lines = File.ReadAllLines(Log.Filename);
                    Console.WriteLine("   {0}: {1} lines ({2} debug), {3} timings, level {4}", Log.Filename, lines.Length,
                        lines.Count(l => l.Contains("[Debug]")), lines.Count(l => l.Contains("Measurement")), Log.RegLogLevel);
                });
                Job("12 help and product links", () =>
                {
                    // NetHelper.OpenURL hands these to the desktop's browser (Process.Start).
                    foreach (string name in new[] { "LINK_HELP", "LINK_REGISTRATION", "LINK_LOST_PASSWORD" })
                    {
                        // These URLs are the ones Configure built from the service address.
                        Console.WriteLine("   {0}: {1}", name, ResourcesProvider.LinkStore.Get(name));
                    }
                });
            }
            // 0 only when no job threw, 1 otherwise.
            return _failed == 0 ? 0 : 1;
        }

        /// <summary>
        /// Points the working copy of the database at the stand-in (endpoint, product catalogue
        /// and links) and sets the add-in's registry values: certificate errors ignored (the
        /// stand-in's certificate is self-signed), full logging and timing.
        /// </summary>
        static void Configure(string service)
        {
            var registry = new RegistryWrapper();
            registry.SaveStringAddin(Constants.REG_IGNORE_CERTIFICATE_ERRORS, "true");
            registry.SaveStringAddin(Constants.REG_LOG_LEVEL, "ALL");
            registry.SaveStringAddin(Constants.REG_MEASUREMENT, "true");

            new XmlDatabase(new Store().PathDB).Update("ServiceConfiguration", new Dictionary<string, string>
            {
                { "EndpointHttps", "https://" + service + "/" },
                { "PplUpdateUrl", "http://" + service + "/ppl.xml" }
            });
            // Substring(5) drops the "LINK_" prefix: LINK_LOST_PASSWORD becomes
            // ".../links/lost_password". Only LINK_WALLET gets "?user={0}", a placeholder to be
            // filled by a format call.
            new LinkStore().Update(new[] { "LINK_HELP", "LINK_LOST_PASSWORD", "LINK_REGISTRATION", "LINK_WALLET" }
                .Select(name => new Link() { Name = name, Description = name, Url = "http://" + service + "/links/" + name.Substring(5).ToLowerInvariant() + (name == "LINK_WALLET" ? "?user={0}" : "") })
                .ToList());
        }

        /// <summary>
        /// The property dialog's OK with the country, product type and extra services chosen and
        /// the two addresses entered: the dialog's lists, expression evaluation, size checks and
        /// sender store.
        /// </summary>
        static FrankingObject ChooseInDialog(ListLabel ll, string countryName, string productTypeName, params string[] extraServices)
        {
            // First throws when no country or product type has the given name, failing the calling
            // job.
            Country country = ResourcesProvider.CountryStore.GetCountries().First(c => c.Name == countryName);
            ProductType type = ResourcesProvider.ProductStore.GetProductTypesByCountry(country).First(t => t.Name == productTypeName);
            // Both service lists are sorted before SequenceEqual, so the order of the params does
            // not matter but the set must match exactly.
            Product product = ResourcesProvider.ProductStore.Products.First(p => p.ProductType.Id == type.Id
                && (p.ExtraServices == null ? extraServices.Length == 0 : p.ExtraServices.Select(s => s.Name).OrderBy(s => s).SequenceEqual(extraServices.OrderBy(s => s))));
            var franking = new FrankingObject() { Product = product };
            // The evaluator is disposed once both addresses are evaluated.
            using (var eval = new ExpressionEvaluator(ll))
            {
                franking.Recipient = new Address() { AddressCombined = Recipient, Country = country };
                // AddressCombined keeps the formula, and the evaluated text is stored beside it.
                franking.Recipient.AddressCombinedEvaluated = eval.Evaluate(Recipient).ToString();
                // Only the recipient gets a country; the sender address has none.
                franking.Sender = new Address() { AddressCombined = Sender };
                franking.Sender.AddressCombinedEvaluated = eval.Evaluate(Sender).ToString();
            }
            // Saving the sender as the dialog does makes it appear among job 9's known senders.
            ResourcesProvider.AddressStore.SaveSender(franking.Sender);
            Console.WriteLine("   chosen {0} ({1}, {2} cents) to {3}; recipient fits {4}, sender fits {5}", product.Name, product.PplId, product.Price, country.Name, franking.RecipientValíd, franking.SenderValid);
            return franking;
        }

        /// <summary>
        /// The object's properties as it stores them after the dialog.
        /// </summary>
        static void Store(EPortoObject stamp, FrankingObject franking)
        {
            // Job 3 reads ProductId and RecipientCountryId back from these keys.
            stamp.ObjectProperties["ProductId"] = franking.Product.Id;
            stamp.ObjectProperties["PplId"] = franking.Product.PplId;
            stamp.ObjectProperties["RecipientAddress"] = franking.Recipient.AddressCombined;
            stamp.ObjectProperties["RecipientCountryId"] = franking.Recipient.Country.Id;
            stamp.ObjectProperties["SenderAddress"] = franking.Sender.AddressCombined;
        }

        /// <summary>
        /// The engine's draw call on a 300 dpi page (destination 0: designer, 2: printer).
        /// </summary>
        static void Show(IDesignerObject engine, bool designing)
        {
            // At 300 dpi, 1063 x 531 pixels is about 90 x 45 mm (1063 / 300 × 25.4 ≈ 90.0).
            using (var page = new Bitmap(1063, 531))
            using (Graphics g = Graphics.FromImage(page))
            {
                // The device context locks the Graphics; releasing it in finally keeps the
                // Graphics usable for disposal even when Show throws.
                IntPtr hdc = g.GetHdc();
                try
                {
                    var rect = new RECT() { left = 0, top = 0, right = 1063, bottom = 531 };
                    engine.Show(hdc, ref rect, IntPtr.Zero, IntPtr.Zero, 0, designing ? 0 : 2, false);
                }
                finally
                {
                    g.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>
        /// The stamp drawn as the object draws it: into a 90 x 45 mm box at the page's top left.
        /// </summary>
        static void Draw(ListLabel ll, Image image, string file)
        {
            // At 300 dpi the page is about 105 x 70 mm (1240 / 300 × 25.4 ≈ 105), wide enough for
            // the 90 x 45 mm box.
            using (var page = new Bitmap(1240, 827))
            {
                // The resolution is set before the Graphics is created, so ConvertUnit works with
                // 300 dpi through g.
                page.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    // Both sides are converted from the CM unit to the ListLabel's unit through g,
                    // so the box size follows the page resolution.
                    g.DrawImage(image, new Rectangle(0, 0, (int)CoordinateHelper.ConvertUnit(90000, CoordinateHelper.ConversionUnit.CM, ll.Unit, g), (int)CoordinateHelper.ConvertUnit(45000, CoordinateHelper.ConversionUnit.CM, ll.Unit, g)));
                }
                page.Save(Path.Combine(_folder, file), ImageFormat.Png);
            }
            Console.WriteLine("   drawn to " + file);
        }

        /// <summary>
        /// Runs a step of the job that Mono can't run to its end (it loads a WPF type) and says
        /// where it stopped; the job then goes on with the rest of the path.
        /// </summary>
        static void Stops(string step, Action action)
        {
            try
            {
                action();
                Console.WriteLine("   {0} ran", step);
            }
            catch (Exception e)
            {
                // Only the first line of the message is printed, keeping the log to one line per
                // step.
                Console.WriteLine("   {0} stops under Mono: {1}: {2}", step, e.GetType().Name, e.Message.Split('\n')[0]);
            }
        }

        /// <summary>
        /// Prints the job header, runs the lambda and, on any exception, counts the failure and
        /// prints the exception's full text, including the stack trace; later jobs still run.
        /// </summary>
        static void Job(string name, Action job)
        {
            Console.WriteLine("Job " + name);
            try
            {
                job();
            }
            catch (Exception e)
            {
                _failed++;
                Console.WriteLine("   FAILED: " + e);
            }
        }
    }
}
