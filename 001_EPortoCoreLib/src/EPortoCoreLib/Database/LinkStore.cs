/*
 * Keeps link records from the XML database in a lazily loaded list, looks them up by id or name,
 * and writes replacements back. The list is filled by GetLinks on the first read of Links after
 * construction or Reset. Update rewrites the XML nodes and then calls Reset, so the next lookup
 * reloads from the XML. Get returns a link's Url, and for one named link it first inserts the
 * current user's name.
 */
using System.Collections.Generic;
using System.Linq;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class LinkStore : Store
    {
        /// <summary>
        /// A null backing field means "not loaded yet". An empty list returned by a failed load is
        /// not null, so it stays cached until Reset.
        /// </summary>
        internal List<Link> Links
        {
            get
            {
                if (links == null)
                {
                    links = GetLinks();
                }
                return links;
            }
            private set { links = value; }
        }
        private List<Link> links = null;

        public LinkStore() { }
        public LinkStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }

        public void Reset()
        {
            links = null;
        }

        public Link GetLinkById(int id)
        {
            Log.Debug(string.Format("LinkStore.GetLinkById (id:{0})", id));

            Link link = null;
            var tmp = Links.Where(link2 => link2.Id == id);
            // Returns null both when no link has this id and when several do. Count and First each
            // run the filter again.
            if (tmp.Count() == 1)
            {
                link = tmp.First();
            }

            return link;
        }

        public Link GetLinkByName(string name)
        {
            Log.Debug(string.Format("LinkStore.Get ({0})", name));

            Link link = null;
            // Same rule as the id lookup. The == comparison is ordinal and case-sensitive, so
            // "link_wallet" does not match "LINK_WALLET".
            var tmp = Links.Where(link2 => link2.Name == name);
            if (tmp.Count() == 1)
            {
                link = tmp.First();
            }

            return link;
        }

        public string Get(string name)
        {
            var link = GetLinkByName(name);
            if (link == null)
            {
                return null;
            }

            string url = link.Url;
            // Only this link's Url is used as a format string, with the username as {0}. A bad
            // format is logged, and the unformatted Url is returned.
            if (name.Equals("LINK_WALLET"))
            {
                if (!string.IsNullOrEmpty(User.Instance.Credentials.Username))
                {
                    try
                    {
                        url = string.Format(link.Url, User.Instance.Credentials.Username);
                        Log.Debug(url);
                    }
                    catch (System.FormatException e)
                    {
                        Log.Warn(e);
                    }
                    catch (System.ArgumentNullException e)
                    {
                        Log.Warn(e);
                    }
                }
            }
            return url;
        }

        List<Link> GetLinks()
        {
            Log.Info();
            var linksList = new List<Link>();
            try
            {
                // Any exception, including int.Parse on a missing or non-numeric Id, stops the
                // loop. Links completed before that point are still returned.
                var results = XmlDatabase.SelectNodes("Links/Link");
                foreach (var item in results)
                {
                    var link = new Link();
                    link.Id = int.Parse(item["Id"]);
                    link.Name = item["Name"];
                    link.Description = item["Description"];
                    link.Url = item["Url"];

                    linksList.Add(link);
                }
            }
            catch (System.Exception e)
            {
                Log.Error("Loading Messages failed");
                Log.Error(e.Message);
            }

            return linksList;
        }

        public void Update(List<Link> linksList)
        {
            Log.Info();
            // An empty or null batch is rejected outright, but incomplete entries inside a batch
            // are only skipped.
            if (linksList == null || linksList.Count == 0)
            {
                throw new System.ArgumentException("LinksList is null or empty");
            }

            foreach (Link link in linksList)
            {
                if (string.IsNullOrEmpty(link.Name) || string.IsNullOrEmpty(link.Url))
                {
                    Log.Error("Link is uncomplete -> skipped");
                    continue;
                }

                // Deleting any node with the same name first makes the add a replacement rather
                // than a duplicate.
                XmlDatabase.Delete(string.Format("Links/Link[Name='{0}']", link.Name));

                XmlDatabase.AddNode("Links", "Link", new Dictionary<string, string>
				                    {
				                        {"Name", link.Name},
				                        {"Description", link.Description},
				                        {"Url", link.Url},
				                    }
                );
            }

            // Drops the cached list so that later lookups see the rewritten XML.
            Reset();
        }
    }
}
