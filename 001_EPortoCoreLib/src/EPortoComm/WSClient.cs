/*
 * Wraps the remote SOAP franking service behind IWebServiceClient: it signs the shared user in,
 * checks out a shopping cart, fetches a voucher preview link and queries the private and public
 * motive galleries. Every operation builds a fresh HTTPS channel through CreateChannelFactory and
 * sets a per-operation timeout in seconds. The first three operations also install the accept-all
 * certificate handler when IgnoreCertificateErrors is set. Timeouts and the certificate switch
 * start from fixed defaults that the constructor may override from registry values.
 * AuthenticateUser has to succeed first, because checkout and the private gallery send the user
 * token it stores on User.Instance. Service faults and transport errors are logged and rethrown as
 * SoapException carrying a text from MessageStore.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Text;
using System.Xml;
using EPortoComm.Contracts;
using EPortoComm.Data;
using EPortoComm.Enums;
using EPortoComm.Exceptions;
using EPortoComm.Messages;
using EPortoCoreLib.Classes;
using static EPortoCoreLib.Classes.ResourcesProvider;
using EPortoCoreLib.Interfaces;

namespace EPortoComm
{
	public class WSClient : IWebServiceClient
	{
		#region Construction

		/// <summary>
		/// Starts false and is turned on only by the constructor, from the registry, or by the
		/// public setter; it is read before each authenticate, checkout and preview call.
		/// </summary>
		private bool ignoreCertificateErrors = false;

		/// <summary>
		/// Per-operation timeouts in whole seconds, turned into a TimeSpan when a channel is
		/// created: checkout allows 120 seconds, authentication and preview 10.
		/// </summary>
		private int authenticationOperationTimeout = 10;
		private int checkoutOperationTimeout = 120;
		private int previewOperationTimeout = 10;

		/// <summary>
		/// Supplies the optional settings read in the constructor and the version string read on
		/// every checkout.
		/// </summary>
		private RegistryWrapper registryWrapper = new RegistryWrapper();

		/// <summary>
		/// Always returns the process-wide User.Instance, so every WSClient reads and writes the
		/// same user state.
		/// </summary>
		private User User
		{
			get { return User.Instance; }
		}

		/// <summary>
		/// Reads each optional registry value in turn, and a missing or empty value keeps the field
		/// default. For a timeout text such as "30", Convert.ToInt32 yields 30 and replaces the
		/// default. A text such as "abc" raises FormatException, which is only logged as a warning,
		/// so the default stays.
		/// </summary>
		public WSClient()
		{
			ignoreCertificateErrors = false;

			bool? regValue;

			regValue = registryWrapper.LoadBoolAddin("IgnoreCertificateErrors");
			if (regValue.HasValue)
			{
				Log.Debug(string.Format(CultureInfo.CurrentCulture, "Using IgnoreCertificateErrors from Registry ({0})", regValue));

				IgnoreCertificateErrors = regValue.Value;
			}

			string regstring;
			regstring = registryWrapper.LoadStringAddin("AuthenticationOTO");
			if (!string.IsNullOrEmpty(regstring))
			{
				Log.Debug(string.Format(CultureInfo.CurrentCulture, "Using Authentication Operation Timeout from Registry ({0})", regstring));

				try
				{
					int timeInSeconds = Convert.ToInt32(regstring, CultureInfo.CurrentCulture);

					AuthenticationOperationTimeout = timeInSeconds;
				}
				catch (InvalidCastException ex)
				{
					Log.Warn(ex);
				}
				catch (FormatException ex)
				{
					Log.Warn(ex);
				}
			}

			regstring = registryWrapper.LoadStringAddin("CheckoutOTO");
			if (!string.IsNullOrEmpty(regstring))
			{
				Log.Debug(string.Format(CultureInfo.CurrentCulture, "Using Checkout Operation Timeout from Registry ({0})", regstring));

				try
				{
					int timeInSeconds = Convert.ToInt32(regstring, CultureInfo.CurrentCulture);

					CheckoutOperationTimeout = timeInSeconds;
				}
				catch (InvalidCastException ex)
				{
					Log.Warn(ex);
				}
				catch (FormatException ex)
				{
					Log.Warn(ex);
				}
			}

			regstring = registryWrapper.LoadStringAddin("PreviewOTO");
			if (!string.IsNullOrEmpty(regstring))
			{
				Log.Debug(string.Format(CultureInfo.CurrentCulture, "Using Preview Operation Timeout from Registry ({0})", regstring));

				try
				{
					int timeInSeconds = Convert.ToInt32(regstring);

					PreviewOperationTimeout = timeInSeconds;
				}
				catch (InvalidCastException ex)
				{
					Log.Warn(ex);
				}
				catch (FormatException ex)
				{
					Log.Warn(ex);
				}
			}
		}

		#endregion

		#region IWebServiceClient Members

		public bool IgnoreCertificateErrors
		{
			get { return this.ignoreCertificateErrors; }
			set
			{
				this.ignoreCertificateErrors = value;
			}
		}

		public int AuthenticationOperationTimeout
		{
			get { return this.authenticationOperationTimeout; }
			set
			{
				this.authenticationOperationTimeout = value;
			}
		}

		public int CheckoutOperationTimeout
		{
			get { return this.checkoutOperationTimeout; }
			set
			{
				this.checkoutOperationTimeout = value;
			}
		}

		public int PreviewOperationTimeout
		{
			get { return this.previewOperationTimeout; }
			set
			{
				this.previewOperationTimeout = value;
			}
		}

		/// <summary>
		/// Reads the credentials from the shared user, calls the service and copies token, wallet
		/// balance and terms flag back onto that user; Authenticated becomes true only when the
		/// call and this mapping both succeed. A null user raises ArgumentException inside the try,
		/// which the last catch turns into WS_ARGUMENT_EXCEPTION.
		/// </summary>
		public void AuthenticateUser()
		{
			Log.Info();

			User user = null;

			try
			{
				user = this.User;

				if (user == null)
				{
					throw new ArgumentException("AuthenticateUser: User is null.");
				}

				// The certificate handler is registered before the channel is created, so the
				// HTTPS handshake of this very call already uses it.
				var channelFactory = this.CreateChannelFactory();
				if (this.IgnoreCertificateErrors)
				{
					this.IngoringCertificateError();
				}

				// The proxy is cast to IContextChannel to set OperationTimeout; with the default
				// of 10 this is new TimeSpan(0, 0, 10), ten seconds for the whole call.
				var oneClickForAppPortType = channelFactory.CreateChannel();
				((IContextChannel)oneClickForAppPortType).OperationTimeout = new TimeSpan(0, 0, AuthenticationOperationTimeout);

				var authenticateUserRequest = new AuthenticateUserRequest(new AuthenticateUserRequestType { username = user.Credentials.Username, password = user.Credentials.Password });

				// Only the remote call is timed; Stop runs only when the call returns.
				Measurement.Start("AuthenticateUser");
				var authenticateUserResponse = oneClickForAppPortType.authenticateUser(authenticateUserRequest);
				Measurement.Stop("AuthenticateUser");

				var response = authenticateUserResponse.AuthenticateUserResponse1;

				user.UserToken = response.userToken;
				user.Wallet = response.walletBalance;
				// The service reports whether the terms still have to be shown, so the flag is
				// inverted: showTermsAndConditions true means not yet confirmed.
				user.TermsAndConditionsConfirmed = !response.showTermsAndConditions;
				user.Authenticated = true;
			}
			catch (FaultException<AuthenticateUserException> ex)
			{
				// Typed faults must be caught before FaultException, and EndpointNotFoundException
				// and SecurityNegotiationException before CommunicationException, because each
				// later type is a base class of the earlier ones (FaultException also derives from
				// CommunicationException); reordering would send them to a more general message.
				Log.Error("AuthenticateUserException");
				// decode and log ex details
				Log.Error(ex.Detail.message);

				// The fault id picks the message key; any id other than the two listed falls back
				// to the general authentication text.
				if (ex.Detail.id.Equals(AuthenticateUserErrorCodes._default))
				{
					throw new SoapException(MessageStore.Get("WS_UNKNOWN_USER"), ex);
				}
				else if (ex.Detail.id.Equals(AuthenticateUserErrorCodes.invalidUser))
				{
					throw new SoapException(MessageStore.Get("WS_INVALID_USER"), ex);
				}
				else
				{
					throw new SoapException(MessageStore.Get("WS_AUTHENTICATE_USER_EXCEPTION"), ex);
				}
			}
			catch (FaultException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_FAULT_EXCEPTION"), ex);
			}
			catch (EndpointNotFoundException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_ENDPOINT_NOT_FOUND_EXCEPTION"), ex);
			}
			catch (SecurityNegotiationException ex)
			{
				Log.Error(ex);
				throw new SoapException(MessageStore.Get("WS_SECURITY_NEGOTIATION_EXCEPTION"), ex);
			}
			catch (CommunicationException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_COMMUNICATION_EXCEPTION"), ex);
			}
			catch (TimeoutException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_TIMEOUT_EXCEPTION"), ex);
			}
			catch (ArgumentException ex)
			{
				Log.Error(ex);
				throw new SoapException(MessageStore.Get("WS_ARGUMENT_EXCEPTION"), ex);
			}
		}

		/// <summary>
		/// Sends one position per franking plus the cart's TotalPrice. On success it marks the same
		/// cart instance as purchased, fills in its links and ids, and returns it.
		/// createShippingList is passed through unchanged as the service's ShippingList enum value.
		/// </summary>
		public IShoppingCart CheckoutShoppingCart(IShoppingCart shoppingcart, bool createManifest, int createShippingList)
		{
			Log.Info("WSClient.CheckoutShoppingCart");

			try
			{
				if (shoppingcart == null)
				{
					throw new ArgumentException("CheckoutShoppingCart: Shoppingcard is null.");
				}
                
				var channelFactory = this.CreateChannelFactory();
				if (this.IgnoreCertificateErrors)
				{
					this.IngoringCertificateError();
				}

				var oneClickForAppPortType = channelFactory.CreateChannel();
				((IContextChannel)oneClickForAppPortType).OperationTimeout = new TimeSpan(0, 0, CheckoutOperationTimeout);

				var shoppingCartPositionList = new List<ShoppingCartPosition>();

				// Only the product code of each franking is sent; three frankings of the same
				// product give three positions with the same code.
				foreach (var franking in shoppingcart.Frankings)
				{
					var position = new ShoppingCartPosition();

					position.productCode = franking.Product.PplId;

					shoppingCartPositionList.Add(position);
				}

				var checkoutShoppingCartRequestType = new ShoppingCartRequestType();

				// ppl carries the major part of the stored version string: "3.12" gives
				// IndexOf('.') = 1, Substring(0, 1) = "3", so ppl = 3. A value without a dot makes
				// Substring(0, -1) throw ArgumentOutOfRangeException, an ArgumentException, which
				// ends in WS_ARGUMENT_EXCEPTION.
				var appVersion = registryWrapper.LoadStringAddin("PPLVersion");
				var majorAppVersion = Convert.ToInt32(appVersion.Substring(0, appVersion.IndexOf('.')));

				checkoutShoppingCartRequestType.ppl = majorAppVersion;
				// The token stored by AuthenticateUser is sent here, so that call has to have
				// succeeded first.
				checkoutShoppingCartRequestType.userToken = User.Instance.UserToken;
				checkoutShoppingCartRequestType.positions = shoppingCartPositionList.ToArray();
				checkoutShoppingCartRequestType.total = shoppingcart.TotalPrice;
				checkoutShoppingCartRequestType.createManifest = createManifest;
				// With XmlSerializer a Specified flag decides whether the optional element is
				// written at all, so a false manifest flag is left out of the request, while the
				// shipping list choice is always sent.
				checkoutShoppingCartRequestType.createManifestSpecified = createManifest;
				checkoutShoppingCartRequestType.createShippingList = (evrilix.ListLabel25.Internetmarke.EPortoComm.Enums.ShippingList)createShippingList;
				checkoutShoppingCartRequestType.createShippingListSpecified = true;

				Log.Debug(String.Format("Send request- Price:{0}, PPL:{1}, Amount:{2}",
				                        checkoutShoppingCartRequestType.total, checkoutShoppingCartRequestType.ppl, checkoutShoppingCartRequestType.positions.Length));

				var checkoutShoppingCartRequest = new CheckoutShoppingCartRequest(checkoutShoppingCartRequestType);

				Measurement.Start("CheckoutShoppingCart");
				var checkoutShoppingCartResponse = oneClickForAppPortType.checkoutShoppingCart(checkoutShoppingCartRequest);
				Measurement.Stop("CheckoutShoppingCart");

				var response = checkoutShoppingCartResponse.ShoppingCartResponse;

				// Success needs the balance to have dropped and an archive link to be present. A
				// wallet of 1000 and a reply balance of 855 with a link is accepted. An unchanged
				// 1000 or an empty link throws WSException, reported as
				// WS_SERVER_RESPONSE_TIME_EXPIRATION_EXCEPTION.
				if ((User.Instance.Wallet > response.walletBallance) && (!string.IsNullOrEmpty(response.link)))
				{
					Log.Debug("Retrieved archive link: " + response.link);

					shoppingcart.Purchased = true;
					User.Instance.Wallet = response.walletBallance;
					shoppingcart.ArchiveLink = response.link;
					shoppingcart.ManifestLink = response.manifestLink;
					// Only the first voucher's track and voucher ids are kept, whatever the number
					// of positions.
					shoppingcart.TrackId = response.shoppingCart.voucherList[0].trackId;
					shoppingcart.VocherId = response.shoppingCart.voucherList[0].voucherId;
				}
				else
				{
					throw new WSException("Checkout process failed");
				}
			}
			catch (FaultException<IdentifyException> ex)
			{
				Log.Error("IdentifyException");
				// decode and log ex details
				Log.Error(ex.Detail.message);

				throw new SoapException(MessageStore.Get("WS_IDENTIFY_EXCEPTION"), ex);
			}
			catch (FaultException<ShoppingCartValidationException> ex)
			{
				Log.Error("ShoppingCartValidationException");

				// The validation fault carries raw XML detail; each id element in it becomes one
				// localized line, and that text becomes the exception message.
				string messages = this.GetMessageFromXmlNodes(ex.Detail.Nodes);

				throw new SoapException(messages, ex);
			}
			catch (WSException ex)
			{
				Log.Error(ex);

				throw new SoapException(MessageStore.Get("WS_SERVER_RESPONSE_TIME_EXPIRATION_EXCEPTION"), ex);
			}
			catch (FaultException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_FAULT_EXCEPTION"), ex);
			}
			catch (EndpointNotFoundException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_ENDPOINT_NOT_FOUND_EXCEPTION"), ex);
			}
			catch (SecurityNegotiationException ex)
			{
				Log.Error(ex);
				throw new SoapException(MessageStore.Get("WS_SECURITY_NEGOTIATION_EXCEPTION"), ex);
			}
			catch (CommunicationException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_COMMUNICATION_EXCEPTION"), ex);
			}
			catch (TimeoutException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_TIMEOUT_EXCEPTION"), ex);
			}
			catch (ArgumentException ex)
			{
				Log.Error(ex);
				throw new SoapException(MessageStore.Get("WS_ARGUMENT_EXCEPTION"), ex);
			}

			// Reached only on success, since every failure path throws; the returned object is the
			// argument itself.
			return shoppingcart;
		}

		/// <summary>
		/// Asks for a PNG preview of one product in the address-zone layout and returns the link
		/// from the reply, not the image. A pplId of 0 or below is rejected before any channel is
		/// built and ends in WS_ARGUMENT_EXCEPTION.
		/// </summary>
		public string RetrievePreviewVoucher(int pplId)
		{
			var previewVoucherUrl = String.Empty;

			try
			{
				if (pplId <= 0)
				{
					throw new ArgumentException();
				}
                
				var channelFactory = this.CreateChannelFactory();
				if (this.IgnoreCertificateErrors)
				{
					this.IngoringCertificateError();
				}
                
				var oneClickForAppPortType = channelFactory.CreateChannel();
				((IContextChannel)oneClickForAppPortType).OperationTimeout = new TimeSpan(0, 0, PreviewOperationTimeout);

				var RetrievePreviewVoucherPNGRequestType = new RetrievePreviewVoucherPNGRequestType
				                                           	{
				                                           		productCode = pplId,
																voucherLayout = VoucherLayout.AddressZone
				                                           	};

				var retrievePreviewVoucherPNGRequest = new RetrievePreviewVoucherPNGRequest(RetrievePreviewVoucherPNGRequestType);

				Measurement.Start("RetrievePreviewVoucher");
				var retrievePreviewVoucherPNGResponse = oneClickForAppPortType.retrievePreviewVoucherPNG(retrievePreviewVoucherPNGRequest);
				Measurement.Stop("RetrievePreviewVoucher");

				// previewVoucherUrl starts empty, but the method only ever returns this link,
				// because every failure throws.
				previewVoucherUrl = retrievePreviewVoucherPNGResponse.RetrievePreviewVoucherResponse1.link;
			}
			catch (FaultException<InvalidProductException> ex)
			{
				// decode and log ex details
				Log.Error(ex.Detail.message);

				throw new SoapException(MessageStore.Get("WS_INVALID_PRODUCT_EXCEPTION"), ex);
			}
			catch (FaultException<InvalidMotiveException> ex)
			{
				// decode and log ex details
				Log.Error(ex.Detail.message);

				throw new SoapException(MessageStore.Get("WS_INVALID_MOTIVE_EXCEPTION"), ex);
			}
			catch (FaultException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_FAULT_EXCEPTION"), ex);
			}
			catch (EndpointNotFoundException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_ENDPOINT_NOT_FOUND_EXCEPTION"), ex);
			}
			catch (SecurityNegotiationException ex)
			{
				Log.Error(ex);
				throw new SoapException(MessageStore.Get("WS_SECURITY_NEGOTIATION_EXCEPTION"), ex);
			}
			catch (CommunicationException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_COMMUNICATION_EXCEPTION"), ex);
			}
			catch (TimeoutException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_TIMEOUT_EXCEPTION"), ex);
			}
			catch (ArgumentException ex)
			{
				Log.Error(ex);
				throw new SoapException(MessageStore.Get("WS_ARGUMENT_EXCEPTION"), ex);
			}

			return previewVoucherUrl;
		}

		/// <summary>
		/// Retrieves the motives of the signed-in user's private gallery; only their number is
		/// logged.
		/// </summary>
		public void RetrievePrivateGallery()
		{
			try
			{
				// Unlike the three operations above, the gallery calls never install the
				// certificate handler, and they reuse the preview timeout.
				var oneClickForAppPortType = this.CreateChannelFactory().CreateChannel();
				((IContextChannel)oneClickForAppPortType).OperationTimeout = new TimeSpan(0, 0, PreviewOperationTimeout);

				// Sends the stored user token; the returned motives are discarded once their count
				// is logged, and a null array counts as 0.
				var response = oneClickForAppPortType.retrievePrivateGallery(new RetrievePrivateGalleryRequest(new RetrievePrivateGalleryRequestType { userToken = User.Instance.UserToken }));
				Log.Debug(string.Format("Private gallery: {0} motives", (response.RetrievePrivateGalleryResponse1 != null) ? response.RetrievePrivateGalleryResponse1.Length : 0));
			}
			catch (FaultException<IdentifyException> ex)
			{
				Log.Error(ex.Detail.message);
				throw new SoapException(MessageStore.Get("WS_IDENTIFY_EXCEPTION"), ex);
			}
			catch (CommunicationException ex)
			{
				// EndpointNotFoundException, SecurityNegotiationException and untyped faults all
				// derive from CommunicationException, so here they end with the general
				// communication message.
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_COMMUNICATION_EXCEPTION"), ex);
			}
			catch (TimeoutException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_TIMEOUT_EXCEPTION"), ex);
			}
		}

		/// <summary>
		/// Retrieves the categories of the public gallery; only their number is logged.
		/// </summary>
		public void RetrievePublicGallery()
		{
			try
			{
				var oneClickForAppPortType = this.CreateChannelFactory().CreateChannel();
				((IContextChannel)oneClickForAppPortType).OperationTimeout = new TimeSpan(0, 0, PreviewOperationTimeout);

				// The request carries no user token, so this call does not depend on
				// AuthenticateUser.
				var response = oneClickForAppPortType.retrievePublicGallery(new RetrievePublicGalleryRequest(new RetrievePublicGalleryRequestType()));
				Log.Debug(string.Format("Public gallery: {0} categories", (response.RetrievePublicGalleryResponse1 != null) ? response.RetrievePublicGalleryResponse1.Length : 0));
			}
			catch (CommunicationException ex)
			{
				// As in the private gallery, endpoint, security and untyped fault errors are
				// caught here as CommunicationException.
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_COMMUNICATION_EXCEPTION"), ex);
			}
			catch (TimeoutException ex)
			{
				Log.Error(ex.Message);
				throw new SoapException(MessageStore.Get("WS_TIMEOUT_EXCEPTION"), ex);
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Called after the factory is built and before CreateChannel, and only from the
		/// authenticate, checkout and preview operations while IgnoreCertificateErrors is true.
		/// </summary>
		private void IngoringCertificateError()
		{
			Log.Debug("Ingoring Certificate Errors");

			// The handler accepts every certificate, whatever SSL policy error is reported. It is
			// added to the process-wide ServicePointManager, so it applies to every HTTPS call in
			// the process, and each call adds one more handler.
			ServicePointManager.ServerCertificateValidationCallback +=
				delegate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
				{
					return true;
				};
		}

		/// <summary>
		/// Builds a new factory on each call from the current EndpointHttps setting, so a changed
		/// configuration applies to the next operation; Transport security mode requires an https
		/// address.
		/// </summary>
		private ChannelFactory<IOneClickForAppPortType> CreateChannelFactory()
		{
			var httpsAddress = new EndpointAddress(ServiceConfigurationStore.ServiceConfiguration.EndpointHttps);

			return new ChannelFactory<IOneClickForAppPortType>(new BasicHttpBinding(BasicHttpSecurityMode.Transport), httpsAddress);
		}

		#endregion

		/// <summary>
		/// Walks two levels only: each top-level element and its direct children whose LocalName is
		/// "id", in any namespace. An id text "abc" becomes the key WS_ABC_EXCEPTION, and its
		/// MessageStore text is appended as one line.
		/// </summary>
		private string GetMessageFromXmlNodes(XmlNode[] xmlNodes)
		{
			Log.Info("GetMessageFromXmlNodes");

			var messageStringBuilder = new StringBuilder();


			try
			{

				foreach (var childNode in xmlNodes)
				{
					// Text, comment and other non-element nodes at the top level are skipped.
					if (childNode.NodeType == XmlNodeType.Element)
					{
						var ele = childNode as XmlElement;

						if (ele != null && ele.ChildNodes.Count > 0)
						{
							foreach (XmlNode nodeLevel2 in ele)
							{
								if (nodeLevel2.LocalName.Equals("id"))
								{
									Log.Debug("Error Id: " + nodeLevel2.InnerXml);

									// ToUpper follows the current culture, so the casing of the
									// key depends on it.
									string messageId = string.Format("WS_{0}_EXCEPTION", nodeLevel2.InnerXml.ToUpper());
									messageStringBuilder.AppendLine(MessageStore.Get(messageId));
								}
							}
						}
					}
				}
			}
			catch (InvalidOperationException ex)
			{
				// Errors while reading are only logged; lines already built are still returned,
				// and input with no id elements yields an empty string.
				Log.Error(ex);
			}
			catch (XmlException ex)
			{
				Log.Error(ex);
			}
			catch (ArgumentException ex)
			{
				Log.Error(ex);
			}

			return messageStringBuilder.ToString();
		}
	}
}
