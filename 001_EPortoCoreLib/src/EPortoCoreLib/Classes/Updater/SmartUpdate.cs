/*
 * Downloads an update file from a URL into a fixed file in the user's internet cache, parses it,
 * and writes the results to the stores exposed by ResourcesProvider. The XML path reads messages,
 * links and web-service settings into lists and a configuration object, then stores each part that
 * has content. Both paths run as iterators: stepwise callers get a step number after each stage,
 * and the parameterless overloads simply drain the iterator. Most store and parse failures are
 * logged and clear UpdateComplete instead of throwing, so callers must check that flag after a
 * run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using EPortoCoreLib.Database;
using EPortoCoreLib.Data;
using System.Xml.XPath;

namespace EPortoCoreLib.Classes.Updater
{
	public partial class SmartUpdate : Store
	{
		#region properties

		/// <summary>
		/// Stays empty unless the constructor or a setter supplies a value; Download refuses to run
		/// on an empty URL.
		/// </summary>
		string updateFileUrl = string.Empty;

		string destinationFileName = string.Empty;

		string[] csv;

		XmlDocument xmlDoc;

		List<Message> messagesList;

		/// <summary>
		/// Created on first read, so callers never see null; Reset assigns null to force a fresh
		/// empty list on the next read.
		/// </summary>
		protected List<Message> MessagesList
		{
			get
			{
				if (messagesList == null)
				{
					messagesList = new List<Message>();
				}
				return messagesList;
			}
			set { messagesList = value; }
		}

		List<Link> linksList;

		protected List<Link> LinksList
		{
			get
			{
				if (linksList == null)
				{
					linksList = new List<Link>();
				}
				return linksList;
			}
			set { linksList = value; }
		}

		ServiceConfiguration serviceConfiguration;

		/// <summary>
		/// Loaded lazily from the configuration store; after Reset the next read reloads it, so XML
		/// import edits the stored settings object rather than a new one.
		/// </summary>
		protected ServiceConfiguration ServiceConfiguration
		{
			get
			{
				if (serviceConfiguration == null)
				{
					serviceConfiguration = ResourcesProvider.ServiceConfigurationStore.ServiceConfiguration;
				}
				return serviceConfiguration;
			}
			set { serviceConfiguration = value; }
		}

		protected string DestinationFileName
		{
			get
			{
				// The first read builds the path and deletes any leftover file there, so Download
				// never mistakes an old file for a fresh download; later reads reuse the cached
				// path without deleting.
				if (string.IsNullOrEmpty(destinationFileName))
				{
					string fileName = "smartUpdate.txt";
					string path = System.Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
					destinationFileName = Path.Combine(path, fileName);
					if (File.Exists(destinationFileName))
					{
						// reset file content
						File.Delete(destinationFileName);
					}
				}
				return destinationFileName;
			}
			set { destinationFileName = value; }
		}

		protected string UpdateFileUrl
		{
			get { return updateFileUrl; }
			set { updateFileUrl = value; }
		}

		protected string[] Csv
		{
			get { return csv; }
			set { csv = value; }
		}

		protected XmlDocument XmlDoc
		{
			get { return xmlDoc; }
			set { xmlDoc = value; }
		}

		private bool serviceUpdateAvailable = false;

		protected bool ServiceUpdateAvailable
		{
			get { return serviceUpdateAvailable; }
			set { serviceUpdateAvailable = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="EPortoCoreLib.Classes.Updater.SmartUpdate"/> update complete.
		/// </summary>
		/// <value><c>true</c> if update complete; otherwise, <c>false</c>.</value>
		public bool UpdateComplete { get; set; } = true;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="EPortoCoreLib.Classes.Updater.SmartUpdate"/> class.
		/// </summary>
		/// <param name="fileUrl">Url of the update file.</param>
		public SmartUpdate(string fileUrl)
		{
			UpdateFileUrl = fileUrl;
		}	

#region CSV import

		/// <summary>
		/// Being an iterator, nothing runs until the result is enumerated, and exceptions from
		/// Download or ReadCSVFromFile surface from MoveNext. Stepwise mode yields 1 to 5 after the
		/// matching stage; otherwise a single 0 is yielded once all stages have finished.
		/// </summary>
		public IEnumerable ExecuteCSV(bool stepwise)
		{	
			Log.Info("Download CSV file");
			Download();
			if (stepwise)
			{
				yield return 1;
			}

			Log.Info("Read CSV file");
			ReadCSVFromFile();
			if (stepwise)
			{
				yield return 2;
			}

			Log.Info("Message Import");
			ImportCSV();
			if (stepwise)
			{
				yield return 3;
			}

			Log.Info("Reset DB");
			ResetDB();
			if (stepwise)
			{
				yield return 4;
			}

			Log.Info("Update Messages in DB");
			UpdateMessages();
			if (stepwise)
			{
				yield return 5;
			}
			if (!stepwise)
			{
				yield return 0;
			}
		}

		private void ReadCSVFromFile()
		{
			if (File.Exists(DestinationFileName))
			{
				// Each line of the file becomes one array entry, decoded as ISO-8859-1.
				Csv = File.ReadAllLines(DestinationFileName, System.Text.Encoding.GetEncoding("iso8859-1"));
			}
			else
			{
				throw new System.IO.FileNotFoundException("Downloaded CSV file couldn't be read.");
			}
		}

		public void ExecuteCSV()
		{
			// Enumerating to the end runs every stage, since the non-stepwise iterator yields only
			// once, after the last one.
			foreach (object step in ExecuteCSV(false))
			{
			}
		}

		/// <summary>
		/// Returns the object to its pre-import state: empty lists, a configuration reloaded from
		/// the store on next use, and both flags at their defaults.
		/// </summary>
		private void Reset()
		{
			MessagesList = null;
			LinksList = null;
			ServiceConfiguration = null;
			UpdateComplete = true;
			ServiceUpdateAvailable = false;
		}

		/// <summary>
		/// An empty list skips the store call; a failing store call is logged and clears
		/// UpdateComplete, and the exception is not rethrown.
		/// </summary>
		private void UpdateMessages()
		{
			if (MessagesList.Count > 0)
			{
				try
				{
					ResourcesProvider.MessageStore.Update(MessagesList);
				}
				catch (ArgumentException ex)
				{
					Log.Error(ex);
					UpdateComplete = false;
				}
				catch (Exception exs)
				{
					Log.Error("Updating Messages failed");
					Log.Error(exs.Message);
					UpdateComplete = false;
				}
			}
		}

		private void UpdateLinks()
		{
			if (LinksList.Count > 0)
			{
				try
				{
					ResourcesProvider.LinkStore.Update(LinksList);
				}
				catch (ArgumentException ex)
				{
					Log.Error(ex);
					UpdateComplete = false;
				}
				catch (Exception exs)
				{
					Log.Error("Updating Links failed");
					Log.Error(exs.Message);
					UpdateComplete = false;
				}
			}
		}

		/// <summary>
		/// Writes back the configuration object that the XML import edited, but only if at least
		/// one recognised tag was found.
		/// </summary>
		private void UpdateServiceConfiguration()
		{
			if (ServiceUpdateAvailable)
			{
				try
				{
					ResourcesProvider.ServiceConfigurationStore.Update(ServiceConfiguration);		
				}
				catch (ArgumentException ex)
				{
					Log.Error(ex);
					UpdateComplete = false;
				}
				catch (Exception exs)
				{
					Log.Error("Updating ServiceConfiguration failed");
					Log.Error(exs.Message);
					UpdateComplete = false;
				}
			}
		}

#endregion

		private void Download()
		{
			Log.Info();
			if (string.IsNullOrEmpty(UpdateFileUrl))
			{
				throw new ArgumentException("No update file url available");
			}
			// Reading DestinationFileName here triggers the first-use deletion before the download
			// starts, so the existence check below sees only the new file.
			NetHelper.DownloadFile(UpdateFileUrl, DestinationFileName);
			if (!File.Exists(DestinationFileName))
			{
				throw new System.IO.FileNotFoundException("Update file couldn't downloaded.");
			}
		}

		#region XMLImport

		/// <summary>
		/// Stepwise mode yields 1 to 7 after each stage. The three store stages are skipped when
		/// they have nothing to write, but their step numbers are still yielded.
		/// </summary>
		public IEnumerable ExecuteXML(bool stepwise)
		{
			Log.Info("Execute XML update");
			Log.Info("Download XML file");
			Download();
			if (stepwise)
			{
				yield return 1;
			}
		
			Log.Info("Read XML file");
			ReadXMLFromFile();
			if (stepwise)
			{
				yield return 2;
			}

			Log.Info("Reset state");
			Reset();
			if (stepwise)
			{
				yield return 3;
			}
		
			Log.Info("Update import");
			ImportXML();
			if (stepwise)
			{
				yield return 4;
			}

			if (MessagesList.Count > 0)
			{
				Log.Info("Update Messages in DB");
				UpdateMessages();
			}
			if (stepwise)
			{
				yield return 5;
			}

			if (LinksList.Count > 0)
			{
				Log.Info("Update Links in DB");
				UpdateLinks();
			}
			if (stepwise)
			{
				yield return 6;
			}

			if (ServiceUpdateAvailable)
			{
				Log.Info("Update service configuration in DB");
				UpdateServiceConfiguration();
			}
			if (stepwise)
			{
				yield return 7;
			}

			if (!stepwise)
			{
				yield return 0;
			}
		}
		
		private void ReadXMLFromFile()
		{
			XmlDocument d = new XmlDocument();
			// With no resolver, loading the document fetches no external DTDs or entities.
			d.XmlResolver = null;
			if (File.Exists(DestinationFileName))
			{
				d.Load(DestinationFileName);
				XmlDoc = d;
			}
			else
			{
				throw new System.IO.FileNotFoundException("XML file couldn't be read.");
			}
		}

		public void ExecuteXML()
		{
			foreach (object step in ExecuteXML(false))
			{
			}
		}

		/// <summary>
		/// Must run after ReadXMLFromFile. Resetting here clears state before the three imports
		/// fill it.
		/// </summary>
		private void ImportXML()
		{
			if (XmlDoc == null)
			{
				throw new ArgumentNullException("XmlDoc document not available");
			}

			XmlElement root = XmlDoc.DocumentElement;
			Reset();

			MessagesList = ImportMessagesFromXML(root);
			LinksList = ImportLinksFromXML(root);
			// The settings are applied in place to the lazily loaded configuration object, which
			// UpdateServiceConfiguration later stores.
			ImportServiceConfigurationFromXML(root, ServiceConfiguration);
		}

		protected void ImportServiceConfigurationFromXML(XmlElement root, ServiceConfiguration config)
		{
			Log.Debug("Import service config");

			try{
				// Matches webservice elements at any depth under the root. If several set the same
				// tag, the last one read wins.
				XmlNodeList webservices = root.GetElementsByTagName("webservice");
				if (webservices.Count > 0)
				{
					foreach (XmlNode item in webservices)
					{
						if (item.NodeType == XmlNodeType.Element)
						{
							XmlElement e = item as XmlElement;
							if (e != null && e.ChildNodes.Count > 0)
							{
								foreach (XmlNode itemChildNode in e)
								{
									switch (itemChildNode.Name)
									{
										case "endpoint_http":
											config.EndpointHttp = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										case "endpoint_https":
											config.EndpointHttps = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										case "partner_id":
											// Partner id, key phase and signature key go to the
											// User singleton rather than the configuration object,
											// but they still mark the service update as available.
											User.Instance.PartnerId = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										case "key_phase":
											User.Instance.KeyPhase = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										case "signature_key":
											User.Instance.Signaturschluessel = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										case "app_update_url":
											config.ApplicationUpdateUrl = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										case "ppl_update_url":
											config.PplUpdateUrl = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										case "smart_update_url":
											config.SmartUpdateUrl = itemChildNode.InnerText;
											ServiceUpdateAvailable = true;
											break;
										default:
											// Any child whose name matches no case, including
											// comment nodes, is only logged, with its text rather
											// than its name.
											Log.Warn(string.Format("Unknown configuration tag ({0})", itemChildNode.InnerText));
											break;
									}
								}
							}
						}
					}
				}
			}
			catch(ArgumentException ex)
			{
				Log.Error(ex);
				UpdateComplete = false;
			}
			catch(XPathException ex)
			{
				Log.Error(ex);
				UpdateComplete = false;
			}
		}

		protected List<Link> ImportLinksFromXML(XmlElement root)
		{
			Log.Debug("Import links");

			List<Link> list = new List<Link>();
			try{
				// Each link element must have name, url and description children. A missing child
				// makes the indexer return null, and the resulting exception is not among those
				// caught here. The url is kept untrimmed, while name and description are trimmed.
				XmlNodeList links = root.GetElementsByTagName("link");
				if (links.Count > 0)
				{
					foreach (XmlNode item in links)
					{
						if (item.NodeType == XmlNodeType.Element)
						{
							XmlElement e = item as XmlElement;
							Link l = new Link()
							{
								Name = e["name"].InnerText.Trim(),
								Url = e["url"].InnerText,
								Description = e["description"].InnerText.Trim()
							};
							list.Add(l);
						}
					}
				}
			}
			catch(ArgumentException ex)
			{
				Log.Error(ex);
				UpdateComplete = false;
			}
			catch(XPathException ex)
			{
				Log.Error(ex);
				UpdateComplete = false;
			}
			return list;
		}

		protected List<Message> ImportMessagesFromXML(XmlElement root)
		{
			Log.Debug("Import messages");

			List<Message> list = new List<Message>();
			try{
				XmlNodeList nodeListMessages = root.GetElementsByTagName("message");
				// The count of message elements only gates the import. The entries themselves are
				// every child element of any messages element in XmlDoc, whatever their tag. For
				// example, a messages element holding two message children yields two Message
				// objects.
				if (nodeListMessages.Count > 0)
				{
					XPathNavigator nav = XMLHelper.GetXPathNavigator(XmlDoc);
					string xpath = "//messages/child::*";
					XPathExpression xpathExpr = nav.Compile(xpath);
					XPathNodeIterator nodeIterator = nav.Select(xpathExpr);
					if (nodeIterator != null)
					{
						while (nodeIterator.MoveNext())
						{
							Message m = new Message();
							m.Name = nodeIterator.Current.SelectSingleNode("name").Value;
							XPathNavigator codeNavigator = nodeIterator.Current.SelectSingleNode("code");
							// The code child is optional and leaves Code unset when absent,
							// whereas name and description must exist.
							if (codeNavigator != null)
							{
								m.Code = codeNavigator.Value;
							}
							m.Description = nodeIterator.Current.SelectSingleNode("description").Value.Trim();
							list.Add(m);
						}
					}
				}
			}
			catch(ArgumentException ex)
			{
				Log.Error(ex);
				UpdateComplete = false;
			}
			catch(XPathException ex)
			{
				Log.Error(ex);
				UpdateComplete = false;
			}
			return list;
		}
		#endregion
	}
}
