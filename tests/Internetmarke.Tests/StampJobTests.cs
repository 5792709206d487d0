/*
 * Runs the postage add-in's product import, login, checkout, link store and address checks against
 * the PostageStandIn service fixture, which is shared through IClassFixture and the "postage"
 * collection. Because User.Instance is a singleton that tests change, the constructor resets the
 * credentials, the signature key and the registry product-list version before every test. Each
 * test instance gets its own temporary XML database file, deleted in Dispose. Import fills that
 * file from the fixture's CSV, and the stores then read it back through PathDB.
 */
using System;
using System.IO;
using System.Linq;
using EPortoAddIn.Classes;
using EPortoComm;
using EPortoComm.Exceptions;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Classes.Updater;
using EPortoCoreLib.Data;
using EPortoCoreLib.Database;
using Xunit;

namespace Internetmarke.Tests
{
    /// <summary>
    /// The jobs' paths outside the WPF dialogs against the postage stand-in: product-list import,
    /// login, checkout and the stamp archive, and the rules they rest on.
    /// </summary>
    [Collection("postage")]
    public class StampJobTests : IClassFixture<PostageStandIn>, IDisposable
    {
        private readonly PostageStandIn service;
        /// <summary>
        /// A new GUID per test instance keeps the database files of different tests apart.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "ePorto-" + Guid.NewGuid().ToString("N") + ".xml");

        public StampJobTests(PostageStandIn service)
        {
            this.service = service;
            // Resetting here undoes changes made by earlier login-fault tests, which swap the
            // username, password or key.
            User.Instance.Credentials.Username = "erika@example.org";
            User.Instance.Credentials.Password = "geheim";
            User.Instance.Signaturschluessel = "StandInSignatureKey";
            // Stores the product-list version in the registry before every test, under
            // Constants.REG_PPL_VERSION.
            new RegistryWrapper().SaveStringAddin(Constants.REG_PPL_VERSION, "23.0");
        }

        public void Dispose()
        {
            // File.Delete does not throw when a test never created the file.
            File.Delete(path);
        }

        private ProductStore Import()
        {
            // ProductImport downloads the CSV from the fixture's Base address and writes the
            // products into the file at PathDB; the returned store reads that same file.
            new ProductImport("http://" + service.Base + "/files/ppl.csv") { PathDB = path }.Execute();
            return new ProductStore() { PathDB = path };
        }

        [Fact]
        public void BuyingAStampLowersTheWalletAndDeliversItsImage()
        {
            // Single throws unless exactly one imported product has PplId 1.
            Product letter = Import().Products.Single(p => p.PplId == 1);
            // Authentication fills User.Instance.Wallet, which is read right after.
            new WSClient().AuthenticateUser();
            int wallet = User.Instance.Wallet;
            var franking = new FrankingObject() { Product = letter };
            Assert.NotNull(WebServiceWrapper.GetPreviewImage(letter.PplId).Image);

            var cart = new ShoppingCart();
            cart.Add(franking);
            WebServiceWrapper.CheckoutShoppingCart(cart, true, 0);

            Assert.True(cart.Purchased);
            // The wallet must drop by exactly the product's Price, in the same unit.
            Assert.Equal(wallet - letter.Price, User.Instance.Wallet);
            Assert.NotEmpty(cart.VocherId);
            Assert.NotEmpty(cart.ManifestLink);
            string archive = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            // The archive for one franking must hold a single entry, 0.png.
            NetHelper.DownloadFile(cart.ArchiveLink, archive);
            using (var zip = Ionic.Zip.ZipFile.Read(archive))
            {
                Assert.Equal(new[] { "0.png" }, zip.EntryFileNames.ToArray());
            }
            File.Delete(archive);
        }

        [Fact]
        public void LinksAreReplacedByAnUpdateAndTheWalletLinkNamesTheUserWhoAsks()
        {
            var store = new LinkStore() { PathDB = path };
            var wallet = new Link() { Name = "LINK_WALLET", Description = "Portokasse", Url = "https://example.org/wallet?user={0}" };
            // A second Update with the same link must not add a duplicate, since Get still returns
            // one URL.
            store.Update(new[] { wallet }.ToList());
            store.Update(new[] { wallet }.ToList());
            // Get formats the {0} in the URL with the username at call time, not at Update time,
            // so changing the user changes the result.
            Assert.Equal("https://example.org/wallet?user=erika@example.org", store.Get("LINK_WALLET"));
            User.Instance.Credentials.Username = "max@example.org";
            Assert.Equal("https://example.org/wallet?user=max@example.org", store.Get("LINK_WALLET"));
            // An unknown name gives null rather than an exception.
            Assert.Null(store.Get("LINK_NONE"));
        }

        [Fact]
        public void AWrongSignatureKeyIsRefusedByTheService()
        {
            // A wrong signature key makes authentication throw SoapException with the
            // WS_FAULT_EXCEPTION text from MessageStore.
            User.Instance.Signaturschluessel = "wrong";
            var e = Assert.Throws<SoapException>(() => new WSClient().AuthenticateUser());
            Assert.Equal(ResourcesProvider.MessageStore.Get("WS_FAULT_EXCEPTION"), e.Message);
        }

        [Theory]
        [InlineData("nobody@example.org", "geheim", "WS_UNKNOWN_USER")]
        [InlineData("erika@example.org", "falsch", "WS_INVALID_USER")]
        public void LoginFaultsGiveTheirMessages(string username, string password, string message)
        {
            User.Instance.Credentials.Username = username;
            User.Instance.Credentials.Password = password;
            // An unknown user and a wrong password each map to their own message key.
            var e = Assert.Throws<SoapException>(() => new WSClient().AuthenticateUser());
            Assert.Equal(ResourcesProvider.MessageStore.Get(message), e.Message);
        }

        [Fact]
        public void AWrongTotalGivesTheValidationFaultsMessage()
        {
            new WSClient().AuthenticateUser();
            var cart = new ShoppingCart();
            // The price of 10 here differs from the price the service expects, so checkout fails
            // with the invalid-total fault.
            cart.Add(new FrankingObject() { Product = new Product() { PplId = 1, Price = 10 } });
            var e = Assert.Throws<SoapException>(() => WebServiceWrapper.CheckoutShoppingCart(cart, false, 0));
            // Trim is needed because the message may carry surrounding whitespace.
            Assert.Equal(ResourcesProvider.MessageStore.Get("WS_INVALIDTOTAL_EXCEPTION"), e.Message.Trim());
            // A failed checkout leaves the cart unpurchased.
            Assert.False(cart.Purchased);
        }

        [Fact]
        public void TheProductListIsImportedFromItsColumns()
        {
            ProductStore store = Import();

            // Only usable rows (column 28 is "1"), contract products hidden.
            Assert.Equal(new[] { 1, 11, 21, 1002, 10001, 10051 }, store.Products.Select(p => p.PplId).OrderBy(id => id));
            Product registered = store.Products.Single(p => p.PplId == 21);
            Assert.Equal("Standardbrief + Einschreiben + Rückschein", registered.Name);
            Assert.Equal(570, registered.Price);
            Assert.Equal(485, registered.AdditionalFee);
            Assert.Equal(new[] { "Einschreiben", "Rückschein" }, registered.ExtraServices.Select(s => s.Name).OrderBy(n => n));
            // The values are compared in the order length, width, height, weight.
            Assert.Equal(new[] { 235, 125, 5, 20 }, new[] { registered.ProductType.MaxLength, registered.ProductType.MaxWidth, registered.ProductType.MaxHeight, registered.ProductType.MaxWeight });
            Assert.Equal("Brief bis 50 g", store.Products.Single(p => p.PplId == 1002).Description);

            // The property dialog lists the types of the country's zone that have products.
            Country germany = new CountryStore() { PathDB = path }.GetCountryById(Constants.DB_DEFAULT_COUNTRY_ID);
            // The default country's zone is used to filter product types to those that actually
            // have products.
            Assert.Equal(new[] { "Kompaktbrief", "Standardbrief" }, store.GetProductTypesByCountry(germany).Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void ProductsOfATypeDifferOnlyByTheirSetOfExtraServices()
        {
            ProductStore store = Import();
            ProductType letter = store.ProductTypes.Single(t => t.Name == "Standardbrief");
            ExtraService registered = letter.ExtraServices.Single(s => s.Name == "Einschreiben");

            // The dialog's exact-set match: the services equal across the store's lists.
            var withRegistered = store.Products.Where(p => p.ProductType == letter && p.ExtraServices != null
                && p.ExtraServices.Count == 1 && p.ExtraServices.Intersect(new[] { registered }).Count() == 1);
            Assert.Equal(new[] { 11 }, withRegistered.Select(p => p.PplId));
            // A product without extra services has a null list, not an empty one, which is why the
            // query tests for null.
            Assert.Equal(new[] { 1 }, store.Products.Where(p => p.ProductType == letter && p.ExtraServices == null).Select(p => p.PplId));
        }

        [Fact]
        public void AddressSizesAreCheckedOnTheEvaluatedText()
        {
            // AddressCombined holds an expression of quoted parts joined by +, while validity is
            // judged on AddressCombinedEvaluated; here the four-line expression evaluates to three
            // short lines that fit.
            string expression = "\"Erika Mustermann\" + \"\r\n\" + \"Hauptstr. 1\" + \"\r\n\" + \"12345 Musterstadt\" + \"\r\n\" + \"Hinterhaus, 3. Etage links\"";
            var fits = new FrankingObject()
            {
                Recipient = new Address() { AddressCombined = expression, AddressCombinedEvaluated = "Erika Mustermann\r\nHauptstr. 1\r\n12345 Musterstadt" },
                Sender = new Address() { AddressCombined = expression, AddressCombinedEvaluated = "Max Muster\r\nNebenweg 2\r\n54321 Beispielstadt" }
            };
            Assert.True(fits.RecipientValíd);
            Assert.True(fits.SenderValid);

            // Far too wide and too high, whatever resolution the fonts are measured at.
            string tooLong = string.Join("\r\n", Enumerable.Repeat(new string('W', 200), 40));
            var tooBig = new FrankingObject()
            {
                Recipient = new Address() { AddressCombined = "\"x\"", AddressCombinedEvaluated = tooLong },
                Sender = new Address() { AddressCombined = "\"x\"", AddressCombinedEvaluated = tooLong }
            };
            // The property name RecipientValíd is used as it stands.
            Assert.False(tooBig.RecipientValíd);
            Assert.False(tooBig.SenderValid);
        }
    }
}
