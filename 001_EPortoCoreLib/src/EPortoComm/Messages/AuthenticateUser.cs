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
	public class AuthenticateUserRequest : SoapHeader
	{
		private AuthenticateUserRequestType requestType;

		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="AuthenticateUserRequest")]
		public AuthenticateUserRequestType RequestType
		{
			get { return this.requestType; }

			set
			{
				this.requestType = value;
			}
		}

		public AuthenticateUserRequest()
		{
		}

		public AuthenticateUserRequest(AuthenticateUserRequestType requestType)
		{
			this.RequestType = requestType;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped=false)]
	public class AuthenticateUserResponse
	{
		[MessageBodyMember(Namespace="http://oneclickforapp.dpag.de/V3", Order=0, Name="AuthenticateUserResponse")]
		public AuthenticateUserResponseType AuthenticateUserResponse1;

		public AuthenticateUserResponse()
		{
		}

		public AuthenticateUserResponse(AuthenticateUserResponseType AuthenticateUserResponse1)
		{
			this.AuthenticateUserResponse1 = AuthenticateUserResponse1;
		}
	}
}
