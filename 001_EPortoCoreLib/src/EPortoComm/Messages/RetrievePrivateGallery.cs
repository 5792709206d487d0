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
	public class RetrievePrivateGalleryRequest : SoapHeader
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="RetrievePrivateGalleryRequest")]
		public RetrievePrivateGalleryRequestType RetrievePrivateGalleryRequest1;

		public RetrievePrivateGalleryRequest()
		{
		}

		public RetrievePrivateGalleryRequest(RetrievePrivateGalleryRequestType RetrievePrivateGalleryRequest1)
		{
			this.RetrievePrivateGalleryRequest1 = RetrievePrivateGalleryRequest1;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped=false)]
	public class RetrievePrivateGalleryResponse
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="RetrievePrivateGalleryResponse")]
		[System.Xml.Serialization.XmlArrayItemAttribute("imageLink", IsNullable=false)]
		public EPortoComm.Data.MotiveLink[] RetrievePrivateGalleryResponse1;

		public RetrievePrivateGalleryResponse()
		{
		}

		public RetrievePrivateGalleryResponse(EPortoComm.Data.MotiveLink[] RetrievePrivateGalleryResponse1)
		{
			this.RetrievePrivateGalleryResponse1 = RetrievePrivateGalleryResponse1;
		}
	}
}
