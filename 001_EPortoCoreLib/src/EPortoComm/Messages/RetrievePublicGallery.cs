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
	public class RetrievePublicGalleryRequest : SoapHeader
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="RetrievePublicGalleryRequest")]
		public RetrievePublicGalleryRequestType RetrievePublicGalleryRequest1;

		public RetrievePublicGalleryRequest()
		{
		}

		public RetrievePublicGalleryRequest(RetrievePublicGalleryRequestType RetrievePublicGalleryRequest1)
		{
			this.RetrievePublicGalleryRequest1 = RetrievePublicGalleryRequest1;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped=false)]
	public class RetrievePublicGalleryResponse
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="RetrievePublicGalleryResponse")]
		[System.Xml.Serialization.XmlArrayItemAttribute("items", IsNullable=false)]
		public EPortoComm.Data.GalleryItem[] RetrievePublicGalleryResponse1;

		public RetrievePublicGalleryResponse()
		{
		}

		public RetrievePublicGalleryResponse(EPortoComm.Data.GalleryItem[] RetrievePublicGalleryResponse1)
		{
			this.RetrievePublicGalleryResponse1 = RetrievePublicGalleryResponse1;
		}
	}
}
