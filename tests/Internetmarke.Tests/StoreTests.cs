/*
 * Tests the stores that keep senders, countries and users in an XML database file: each test gets
 * a unique temporary path, points every store it creates at that path and deletes the file when it
 * is disposed. The sender tests add, update and delete entries and check that going one past the
 * sender limit drops the entry with the earliest CreatedAt. The user test saves settings through
 * one UserStore and reads them back through another.
 */
using System;
using System.IO;
using System.Linq;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Database;
using Xunit;

namespace Internetmarke.Tests
{
    /// <summary>
    /// Each test works on its own copy of the seed database, created by the store on first use.
    /// </summary>
    public class StoreTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own file, and xUnit creates a new class instance
        /// for every test, so no two tests share a database.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "ePorto-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            // File.Delete does not throw when the file is absent, so disposal also works if the
            // test never caused the file to be created.
            File.Delete(path);
        }

        [Fact]
        public void SenderAddressesAreAddedSelectedUpdatedAndDeleted()
        {
            var store = new AddressStore() { PathDB = path };

            var sender = new Address() { AddressCombined = "Erika Muster\r\nHauptstr. 1\r\n12345 Musterstadt" };
            store.SaveSender(sender);
            // A positive Id shows that the first save assigned one.
            Assert.True(sender.Id > 0);
            Assert.Equal(new[] { sender.AddressCombined }, store.KnownSenders.Select(a => a.AddressCombined));

            sender.AddressCombined = "Erika Muster\r\nNebenstr. 2\r\n12345 Musterstadt";
            // Saving the same object again, with its Id already set, must change the existing row;
            // Single below fails if a second row was added.
            store.SaveSender(sender);
            var known = store.KnownSenders.Single();
            Assert.Equal(sender.Id, known.Id);
            Assert.Equal("Erika Muster\r\nNebenstr. 2\r\n12345 Musterstadt", known.AddressCombined);

            store.DeleteSender(sender.Id);
            Assert.Empty(store.KnownSenders);

            // The seed rows stay, e.g. the default country.
            Assert.Equal("Deutschland", new CountryStore() { PathDB = path }.GetCountryById(Constants.DB_DEFAULT_COUNTRY_ID).Name);
        }

        [Fact]
        public void SavingOneSenderMoreThanAllowedDeletesTheOldest()
        {
            var store = new AddressStore() { PathDB = path };
            // The loop runs DB_MAX_SENDERS + 1 times because i goes from 0 up to and including the
            // limit, so exactly one save exceeds it. CreatedAt = i + 1 makes "Absender 0" the
            // oldest entry, with CreatedAt 1.
            for (int i = 0; i <= Constants.DB_MAX_SENDERS; i++)
            {
                store.SaveSender(new Address() { AddressCombined = "Absender " + i, CreatedAt = i + 1 });
            }

            var known = store.KnownSenders.Select(a => a.AddressCombined).ToList();
            Assert.Equal(Constants.DB_MAX_SENDERS, known.Count);
            Assert.DoesNotContain("Absender 0", known);
        }

        [Fact]
        public void UserIsSavedAndLoadedAgain()
        {
            // A freshly seeded user starts with UpdatePpl true; it is set to false below so that
            // the reload shows the change was written.
            var user = new UserStore() { PathDB = path }.GetUser("tester");
            Assert.True(user.UpdatePpl);
            user.Credentials.Username = "erika@example.org";
            user.Credentials.Password = "geheim";
            user.SaveCredentials = true;
            user.UpdatePpl = false;
            user.FrankingPositionLeft = 3.5m;
            // Saving and loading through separate UserStore instances means the values have to
            // come back by way of the file at path.
            new UserStore() { PathDB = path }.Save(user);

            var loaded = new UserStore() { PathDB = path }.GetUser("tester");
            Assert.Equal(user.Id, loaded.Id);
            Assert.Equal("erika@example.org", loaded.Credentials.Username);
            Assert.Equal("geheim", loaded.Credentials.Password);
            Assert.False(loaded.UpdatePpl);
            Assert.Equal(3.5m, loaded.FrankingPositionLeft);
        }
    }
}
