using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Defines a mail job sent through <see cref="LlCore.LsMailSendFile(IntPtr)"/>.
	/// </summary>
	/// <example>
	/// <code>
	/// list.Core.LlMailSetOption("Export.Mail.To", "customer@mail.example;buyer@mail.example");
	/// list.Core.LlMailSetOption("Export.Mail.Cc", "seller@mail.example;purchaser@mail.example");
	/// list.Core.LlMailSetOption("Export.Mail.Bcc", "responsible@mail.example");
	/// list.Core.LlMailSetOption("Export.Mail.From", "employee@mail.example");
	/// list.Core.LlMailSetOption("Export.Mail.Subject", "Please check documents");
	/// list.Core.LlMailSetOption("Export.Mail.Body", "I've sent a bunch of documents with ListLabel!\r\nYours faithfully");
	/// list.Core.LlMailSendFile(null);
	/// </code>
	/// <code language="vb">
	/// list.Core.LlMailSetOption("Export.Mail.To", "customer@mail.example;buyer@mail.example")
	/// list.Core.LlMailSetOption("Export.Mail.Cc", "seller@mail.example;purchaser@mail.example")
	/// list.Core.LlMailSetOption("Export.Mail.Bcc", "responsible@mail.example")
	/// list.Core.LlMailSetOption("Export.Mail.From", "employee@mail.example")
	/// list.Core.LlMailSetOption("Export.Mail.Subject", "Please check documents")
	/// list.Core.LlMailSetOption("Export.Mail.Body", "I've sent a bunch of documents with ListLabel!" &amp; vbCrLf &amp; "Yours faithfully")
	/// list.Core.LlMailSendFile(null)
	/// </code>
	/// <code lang="C#" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.cs" region="Sample_50" />
	/// <code lang="VB.NET" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.vb" region="Sample_50" />
	/// </example>
	/// 
	public class MailJob : IDisposable
	{
		/// <summary>
		/// Native mail job handle. Every property setter writes into it immediately, so it must be
		/// open before any setter runs.
		/// </summary>
		private System.IntPtr hMailJob = new System.IntPtr();
		// Keep reference to core instance to be sure it's not disposed before this object
		LlCore m_Core;

		private string sTo;
		private string sCC;
		private string _from;
		private string sBCC;
		private string sSubject;
		private string sBody;
		private string sBodyHTML;
		private string sProvider;
		private bool bShowDialog;
		private bool _useMapiNameResolving;
		/// <summary>
		/// Attachments are kept locally and only reach the engine in Send.
		/// </summary>
		private Collection<string> _attachmentList = new Collection<string>();
		/// <summary>
		/// Additional options are kept locally and only reach the engine in Send.
		/// </summary>
		private Dictionary<string, string> _additionalOptions = new Dictionary<string, string>();
		/// <summary>
		/// Makes Dispose idempotent, so the native handle is closed only once.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Collection of attachments, each one represented by its filepath.
		/// The attachments are sent in the order of adding them.
		/// </summary>
		/// <example>
		/// <code>
		/// list.Core.MailJob.AttachmentList.Add(list.Info.ExePath + "..\\..\\Samples\\filesend.picklist");
		/// list.Core.MailJob.AttachmentList.Add(list.Info.ExePath + "..\\..\\Samples\\filesend.list");
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.AttachmentList.Add(list.Info.ExePath + "..\\..\\Samples\\filesend.picklist")
		/// list.Core.MailJob.AttachmentList.Add(list.Info.ExePath + "..\\..\\Samples\\filesend.list")
		/// </code>
		/// <code lang="C#" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.cs" region="Sample_50" />
		/// <code lang="VB.NET" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.vb" region="Sample_50" />
		/// </example>
		public Collection<string> AttachmentList
		{
			get { return _attachmentList; }
		}

        /// <summary>
        /// Collection of additional mail options. 
        /// </summary>
        /// <remarks>
        /// Keys without the prefix "Export.Mail." get this prefix prepended when the mail is sent.
        /// </remarks>
        public Dictionary<string, string> AdditionalOptions
        {
            get { return _additionalOptions; }
        }

		/// <summary>
		/// Constructor. Initializes an instance of MailJob.
		/// </summary>
		/// <example>
		/// To set up and send the current list document as an HTML mail, please use the following code:
		/// <code>
		/// MailJob project = new MailJob();       // Create a new instance of a mail job
		/// 
		/// // Set up message (To, CC, BCC, From, Subject, Body)
		/// project.To = "hotel2@mail.example";
		/// project.CC = "hotel3@mail.example";
		/// project.BCC = "accounting@mail.example";
		/// project.From = "self";
		/// project.Subject = "Order UX481";
		/// project.BodyHTML =
		/// "&lt;HTML&gt;&lt;BODY&gt;We received the following order from your hotel:&lt;br/&gt;&lt;ul&gt;" +
		///     "&lt;li&gt;1 x Smart Set shirts&lt;/li&gt;" +
		///     "&lt;li&gt;5 x Smart SafetyBelts&lt;br/&gt;&lt;/li&gt;" +
		///     "&lt;br&gt;You'll receive an invoice by post soon.&lt;/p&gt;&lt;br&gt;Your B2 team&lt;br&gt;" +
		///     "&lt;/BODY&gt;&lt;/HTML&gt;";
		/// project.AttachmentList.Add("..\\..\\Samples\\filesend.picklist");
		/// 
		/// // Finally, send the E-Mail
		/// project.Send();
		/// </code>
		/// </example>
		public MailJob()
		{
			m_Core = new LlCore();
			// Opened before the setters below, because they write to this handle.
			hMailJob = LlCore.LsMailJobOpen(-1);
			// Goes through the setter, so the engine receives "1" right away.
			ShowDialog = true;//Default is true, since in most cases an MapiTable is needed
			// Assigns only the field. No option is sent, so the engine keeps its own setting until
			// the property is set.
			_useMapiNameResolving = false;
		}

		/// <summary>
		/// Gets or sets the list of recipients to whom the e-mail is going to be sent.
		/// Separators are semicolons.
		/// </summary>
		/// <example>
		/// <code>
		/// list.Core.MailJob.To = "buyer1@mail.example;buyer2@mail.example";
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.To = "buyer1@mail.example;buyer2@mail.example" 
		/// </code>
		/// <code lang="C#" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.cs" region="Sample_50" />
		/// <code lang="VB.NET" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.vb" region="Sample_50" />
		/// </example>
		public string To
		{
			get { return sTo; }
			set { 
				sTo = value;
				// The getter returns the cached value, not the value held by the engine. Assigning
				// null passes null to the native call.
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.TO", sTo);
			}
		}

		/// <summary>
		/// Gets or sets the sender of an e-mail.
		/// </summary>
		public string From
		{
			get { return _from; }
			set
			{
				_from = value;
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.From", _from);
			}
		}

		/// <summary>
		/// Gets or sets the CC list of an e-mail.
		/// </summary>
		///<example>
		/// <code>
		/// list.Core.MailJob.CC = "buyer1@mail.example;buyer2@mail.example";
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.CC = "buyer1@mail.example;buyer2@mail.example" 
		/// </code>
		/// <code lang="C#" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.cs" region="Sample_50" />
		/// <code lang="VB.NET" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.vb" region="Sample_50" />
		/// </example>
		public string CC
		{
			get { return sCC; }
			set { 
				sCC = value;
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.CC", sCC);
			}
		}

		/// <summary>
		/// Gets or sets the BCC list of an e-mail.
		/// </summary>
		public string BCC
		{
			get { return sBCC; }
			set { 
				sBCC = value;
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.BCC", sBCC);
			}
		}

		/// <summary>
		/// Gets or sets the subject of an e-mail.
		/// </summary>
		/// <example>
		/// <code>
		/// list.Core.MailJob.Subject = "Please check documents";
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.Subject = "Please check documents"
		/// </code>
		/// <code lang="C#" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.cs" region="Sample_50" />
		/// <code lang="VB.NET" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.vb" region="Sample_50" />
		/// </example>
		public string Subject
		{
			get { return sSubject; }
			set { 
				sSubject = value;
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.Subject", sSubject);
			}
		}

		/// <summary>
		/// Gets or sets the body of an e-mail.
		/// </summary>
		/// <example>
		/// <code>
		/// list.Core.MailJob.Body = "I've sent a bunch of documents with ListLabel!\r\nYours faithfully"; 
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.Body = "I've sent a bunch of documents with ListLabel!" + vbCrLf + "Yours faithfully"
		/// </code>
		/// <code lang="C#" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.cs" region="Sample_50" />
		/// <code lang="VB.NET" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.vb" region="Sample_50" />
		/// </example>
		public string Body
		{
			get { return sBody; }
			set { 
				sBody = value;
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.Body", sBody);
			}
		}

		/// <summary>
		/// Gets or sets the HTML body of an e-mail.
		/// </summary>
		public string BodyHTML
		{
			get { return sBodyHTML; }
			set { 
				sBodyHTML = value;
				// Uses its own key, separate from Body, so a plain and an HTML body can both be
				// set.
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.Body:text/html", sBodyHTML);
			}
		}

		/// <summary>
		/// Gets or sets the provider used for sending the e-mail.
		/// </summary>
		/// <remarks>
		/// Use MAPI to automatically use the default registered MAPI client or omit to query the registry for an appropriate provider.
		/// </remarks>
		/// <example>
		/// <code>
		/// list.Core.MailJob.Provider = "MAPI";  // "MAPI" is not case-sensitive 
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.Provider = "MAPI"   ' "MAPI" is not case-sensitive 
		/// </code>
		/// </example>
		public string Provider
		{
			get { return sProvider; }
			set { 
				sProvider = value;
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.Provider", sProvider);
			}
		}

		/// <summary>
		/// Controls whether the code library should show or hide the mail window.
		/// </summary>
		/// <example>
		/// <code>
		/// list.Core.MailJob.ShowDialog = false;
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.ShowDialog = False 
		/// </code>
		/// </example>
		public bool ShowDialog
		{
			get { return bShowDialog; }
			set { 
				bShowDialog = value;
				// Booleans are sent as the strings "1" and "0".
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.ShowDialog", bShowDialog ? "1" : "0");
			}
		}

		/// <summary>
		/// Gets or sets whether to use MAPI name resolving on the logical names specified.
		/// </summary>
		/// <remarks>
		/// Only available in native mode.
		/// </remarks>
		public bool UseMapiNameResolving
		{
			get { return _useMapiNameResolving; }
			set 
			{ 
				_useMapiNameResolving = value;
				LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.UseMAPINameResolving", _useMapiNameResolving ? "1" : "0");
			}
		}
	
		/// <summary>
		/// Sends the e-mail. Calls LlCore's LsMailSendFile.
		/// </summary>
		/// <example>
		/// <code>
		/// list.Core.MailJob.Send();
		/// </code>
		/// <code language="vb">
		/// list.Core.MailJob.Send() 
		/// </code>
		/// <code lang="C#" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.cs" region="Sample_50" />
		/// <code lang="VB.NET" source="../commondemocode/Mail Samples/LL_Sample49_SendMail.vb" region="Sample_50" />
		/// </example>
		/// 
		public void Send()
		{
			// Tab-separated paths in insertion order, for example ["a.pdf","b.list"] becomes
			// "a.pdf\tb.list". An empty list sends an empty string.
			string[] list = new string[AttachmentList.Count];
			AttachmentList.CopyTo(list, 0);
			string attachments = string.Join("\t", list);
			LlCore.LsMailSetOptionString(hMailJob, "Export.Mail.AttachmentList", attachments);

			// Runs after the attachment list, so a key such as "AttachmentList" overrides it, and
			// any key can override a value set through a property. Example: "Priority" becomes
			// "Export.Mail.Priority". The prefix check is case-sensitive, so "export.mail.To"
			// becomes "Export.Mail.export.mail.To".
			foreach(string key in AdditionalOptions.Keys)
			{
				string finalKey;
				if (!key.StartsWith("Export.Mail.")) finalKey = "Export.Mail." + key;
				else finalKey = key;

				LlCore.LsMailSetOptionString(hMailJob, finalKey, AdditionalOptions[key]);
			}

			// Showing the dialog uses the single-argument overload. Hiding it passes IntPtr.Zero
			// to the two-argument overload.
			if (ShowDialog)
				LlCore.LsMailSendFile(hMailJob);
			else
				LlCore.LsMailSendFile(hMailJob, System.IntPtr.Zero);
		}

		/// <summary>
		/// When overridden in a derived class, releases the unmanaged resources used by the derived class, and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> it will also release managed ressources.</param>
		/// <remarks>If disposing equals true, the method releases all resources of the current instance held by managed objects.</remarks>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				// The managed core is only touched on explicit Dispose, because during
				// finalization it may already have been finalized.
				if (disposing)
					m_Core.Dispose();

				// Runs on both paths, so the finalizer still closes the native handle.
				LlCore.LsMailJobClose(hMailJob);

				// Note disposing has been done.
				disposed = true;
			}
		}

		/// <summary>
		/// Releases all resources used by this <see cref="MailJob" />.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose the finalizer is skipped.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="MailJob"/> class.
		/// </summary>
		~MailJob()
		{
			// Only the native job handle is released here.
			Dispose(false);
		}
	}
}
