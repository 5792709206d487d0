using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using EPortoComm.Data;

namespace EPortoComm.Messages
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped=false)]
	public class CheckoutShoppingCartRequest : SoapHeader
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="CheckoutShoppingCartPNGRequest")]
		public ShoppingCartRequestType CheckoutShoppingCartRequest1;

		public CheckoutShoppingCartRequest()
		{
		}

		public CheckoutShoppingCartRequest(ShoppingCartRequestType CheckoutShoppingCartRequest1)
		{
			this.CheckoutShoppingCartRequest1 = CheckoutShoppingCartRequest1;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped=false)]
	public class CheckoutShoppingCartResponse
	{
		private ShoppingCartResponseType shoppingCartResponse;

		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="CheckoutShoppingCartPNGResponse")]
		public ShoppingCartResponseType ShoppingCartResponse
		{
			get
			{
				return this.shoppingCartResponse;
			}
			set
			{
				this.shoppingCartResponse = value;
			}
		}

		public CheckoutShoppingCartResponse()
		{
		}

		public CheckoutShoppingCartResponse(ShoppingCartResponseType shoppingCartResponse)
		{
			this.ShoppingCartResponse = shoppingCartResponse;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped=false)]
	public class RetrievePreviewVoucherPNGRequest : SoapHeader
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="RetrievePreviewVoucherPNGRequest")]
		public RetrievePreviewVoucherPNGRequestType RetrievePreviewVoucherPNGRequest1;

		public RetrievePreviewVoucherPNGRequest()
		{
		}

		public RetrievePreviewVoucherPNGRequest(RetrievePreviewVoucherPNGRequestType RetrievePreviewVoucherPNGRequest1)
		{
			this.RetrievePreviewVoucherPNGRequest1 = RetrievePreviewVoucherPNGRequest1;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped=false)]
	public class RetrievePreviewVoucherResponse
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="RetrievePreviewVoucherPNGResponse")]
		public RetrievePreviewVoucherResponseType RetrievePreviewVoucherResponse1;

		public RetrievePreviewVoucherResponse()
		{
		}

		public RetrievePreviewVoucherResponse(RetrievePreviewVoucherResponseType RetrievePreviewVoucherResponse1)
		{
			this.RetrievePreviewVoucherResponse1 = RetrievePreviewVoucherResponse1;
		}
	}
}
