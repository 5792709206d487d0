/*
 * Reads report data from a URL. On the first access to any IDataProvider member, Init downloads
 * the response as UTF-8. Trimmed text that starts with "<" goes to a flattening XmlDataProvider,
 * and anything else goes to a JsonDataProvider. After that, every member forwards to this inner
 * provider. Credentials are attached only when a user name is given.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Xml.XPath;
using LitJson;

namespace evrilix.ListLabel19.DataProviders
{
	public sealed class RestDataProvider : IDataProvider
	{
		public string Url { get; private set; }

		/// <summary>
		/// Passed to TimeoutWebClient when Init runs, so a change takes effect only before the
		/// first data access.
		/// </summary>
		public int ConnectionTimeout { get; set; }

		public RestDataProvider(string url) : this(url, "", "", "")
		{
		}

		public RestDataProvider(string url, string username, string password, string domain)
		{
			Url = url;

			_username = username;
			// A null password or domain becomes an empty string; a null user name is left as is
			// and simply means no credentials are sent.
			_password = password == null ? string.Empty : password;
			_domain = domain == null ? string.Empty : domain;

			ConnectionTimeout = 10;
		}

		bool IDataProvider.SupportsAnyBaseTable 
		{ 
			get { return false; }
		}

		private bool _initialized;
		private IDataProvider _provider;
		private string _username;
		private string _domain;
		private string _password;

		private void Init()
		{
			TimeoutWebClient webClient = new TimeoutWebClient(ConnectionTimeout);
			webClient.Encoding = System.Text.Encoding.UTF8; 

			if (!string.IsNullOrEmpty(_username))
				webClient.Credentials = new NetworkCredential(_username, _password, _domain);

			try
			{
				string xmlData = webClient.DownloadString(Url).Trim();

				if (xmlData.StartsWith("<"))
				{
					System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
					doc.LoadXml(xmlData);
					_provider = new XmlDataProvider(doc as IXPathNavigable);
					(_provider as XmlDataProvider).FlattenStructure = true;
					(_provider as XmlDataProvider).FlattenNodesWithNoAttributes = true;
				}
				else 
				{
					_provider = new JsonDataProvider(xmlData);
				}
			}
			catch (Exception e)
			{
				// Download and parse failures surface as LL_Exception_Exception, carrying the
				// original message and that exception's inner exception. _initialized stays false,
				// so the next access downloads again.
				throw new LL_Exception_Exception(e.Message, e.InnerException);
			}

		    _initialized = true;
		}

	    ReadOnlyCollection<ITable> IDataProvider.Tables
		{
			get 
			{
				if (!_initialized)
					Init();

				return _provider.Tables;
			}
		}

		ReadOnlyCollection<ITableRelation> IDataProvider.Relations
		{
			get 
			{
				if (!_initialized)
					Init();

				return _provider.Relations;
			}
		}

		ITable IDataProvider.GetTable(string tableName)
		{
			if (!_initialized)
				Init();

			return _provider.GetTable(tableName);
			
		}

		ITableRelation IDataProvider.GetRelation(string relationName)
		{
			if (!_initialized)
				Init();

			return _provider.GetRelation(relationName);
		}
	}
}
