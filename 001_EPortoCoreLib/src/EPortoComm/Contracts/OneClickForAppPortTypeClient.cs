/*
 * WCF client proxy for the OneClickForApp port type. Each operation comes as a pair: an explicit
 * interface method that hands a wrapped request message to the channel, and a public method that
 * puts a plain data object into that message, calls the explicit method through an interface cast
 * and unwraps the single payload from the response. The constructors only pass configuration,
 * address or binding on to ClientBase. DebuggerStepThrough makes the debugger step over these
 * methods.
 */
namespace EPortoComm.Contracts
{
    using System.Diagnostics;
    using System.ComponentModel;
    using System.ServiceModel;
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class OneClickForAppPortTypeClient : System.ServiceModel.ClientBase<EPortoComm.Contracts.IOneClickForAppPortType>, EPortoComm.Contracts.IOneClickForAppPortType
    {
        
        /// <summary>
        /// Uses the one endpoint configured for this contract; ClientBase throws
        /// InvalidOperationException when there is none or more than one.
        /// </summary>
        public OneClickForAppPortTypeClient()
        {
        }
        
        /// <summary>
        /// Selects the named endpoint element from configuration.
        /// </summary>
        public OneClickForAppPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        /// <summary>
        /// Uses the named configured endpoint, but with its address replaced by remoteAddress.
        /// </summary>
        public OneClickForAppPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public OneClickForAppPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        /// <summary>
        /// Needs no configuration file, since the binding and address are supplied in code.
        /// </summary>
        public OneClickForAppPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this message-level overload from IntelliSense by default;
        /// callers normally use the public wrapper.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        EPortoComm.Messages.RetrievePublicGalleryResponse EPortoComm.Contracts.IOneClickForAppPortType.retrievePublicGallery(EPortoComm.Messages.RetrievePublicGalleryRequest request)
        {
            // base.Channel creates the channel on first access; a service fault surfaces here as a
            // FaultException or CommunicationException.
            return base.Channel.retrievePublicGallery(request);
        }
        
        public EPortoComm.Data.GalleryItem[] retrievePublicGallery(EPortoComm.Data.RetrievePublicGalleryRequestType RetrievePublicGalleryRequest1)
        {
            EPortoComm.Messages.RetrievePublicGalleryRequest inValue = new EPortoComm.Messages.RetrievePublicGalleryRequest();
            inValue.RetrievePublicGalleryRequest1 = RetrievePublicGalleryRequest1;
            // The cast is needed because the message-level method is an explicit interface member
            // and cannot be called on this class directly.
            EPortoComm.Messages.RetrievePublicGalleryResponse retVal = ((EPortoComm.Contracts.IOneClickForAppPortType)(this)).retrievePublicGallery(inValue);
            // Only the payload member of the response message goes back to the caller.
            return retVal.RetrievePublicGalleryResponse1;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        EPortoComm.Messages.CheckoutShoppingCartResponse EPortoComm.Contracts.IOneClickForAppPortType.checkoutShoppingCart(EPortoComm.Messages.CheckoutShoppingCartRequest request)
        {
            return base.Channel.checkoutShoppingCart(request);
        }
        
        public EPortoComm.Data.ShoppingCartResponseType checkoutShoppingCart(EPortoComm.Data.ShoppingCartRequestType CheckoutShoppingCartRequest1)
        {
            EPortoComm.Messages.CheckoutShoppingCartRequest inValue = new EPortoComm.Messages.CheckoutShoppingCartRequest();
            inValue.CheckoutShoppingCartRequest1 = CheckoutShoppingCartRequest1;
            EPortoComm.Messages.CheckoutShoppingCartResponse retVal = ((EPortoComm.Contracts.IOneClickForAppPortType)(this)).checkoutShoppingCart(inValue);
            // Same wrap, call and unwrap path; here the payload member is ShoppingCartResponse.
            return retVal.ShoppingCartResponse;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        EPortoComm.Messages.AuthenticateUserResponse EPortoComm.Contracts.IOneClickForAppPortType.authenticateUser(EPortoComm.Messages.AuthenticateUserRequest request)
        {
            return base.Channel.authenticateUser(request);
        }
        
        public EPortoComm.Data.AuthenticateUserResponseType authenticateUser(EPortoComm.Data.AuthenticateUserRequestType authenticateUserRequest)
        {
            EPortoComm.Messages.AuthenticateUserRequest inValue = new EPortoComm.Messages.AuthenticateUserRequest();
            // Unlike the other operations, the request payload goes into a member named
            // RequestType.
            inValue.RequestType = authenticateUserRequest;
            EPortoComm.Messages.AuthenticateUserResponse retVal = ((EPortoComm.Contracts.IOneClickForAppPortType)(this)).authenticateUser(inValue);
            return retVal.AuthenticateUserResponse1;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        EPortoComm.Messages.RetrievePreviewVoucherResponse EPortoComm.Contracts.IOneClickForAppPortType.retrievePreviewVoucherPNG(EPortoComm.Messages.RetrievePreviewVoucherPNGRequest request)
        {
            return base.Channel.retrievePreviewVoucherPNG(request);
        }
        
        public EPortoComm.Data.RetrievePreviewVoucherResponseType retrievePreviewVoucherPNG(EPortoComm.Data.RetrievePreviewVoucherPNGRequestType RetrievePreviewVoucherRequest1)
        {
            EPortoComm.Messages.RetrievePreviewVoucherPNGRequest inValue = new EPortoComm.Messages.RetrievePreviewVoucherPNGRequest();
            inValue.RetrievePreviewVoucherPNGRequest1 = RetrievePreviewVoucherRequest1;
            // The request message is the PNG-specific type, while the response comes back as
            // RetrievePreviewVoucherResponse.
            EPortoComm.Messages.RetrievePreviewVoucherResponse retVal = ((EPortoComm.Contracts.IOneClickForAppPortType)(this)).retrievePreviewVoucherPNG(inValue);
            return retVal.RetrievePreviewVoucherResponse1;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        EPortoComm.Messages.RetrievePrivateGalleryResponse EPortoComm.Contracts.IOneClickForAppPortType.retrievePrivateGallery(EPortoComm.Messages.RetrievePrivateGalleryRequest request)
        {
            return base.Channel.retrievePrivateGallery(request);
        }
        
        /// <summary>
        /// Returns the private gallery as MotiveLink items, where the public gallery returns
        /// GalleryItem items.
        /// </summary>
        public EPortoComm.Data.MotiveLink[] retrievePrivateGallery(EPortoComm.Data.RetrievePrivateGalleryRequestType RetrievePrivateGalleryRequest1)
        {
            EPortoComm.Messages.RetrievePrivateGalleryRequest inValue = new EPortoComm.Messages.RetrievePrivateGalleryRequest();
            inValue.RetrievePrivateGalleryRequest1 = RetrievePrivateGalleryRequest1;
            EPortoComm.Messages.RetrievePrivateGalleryResponse retVal = ((EPortoComm.Contracts.IOneClickForAppPortType)(this)).retrievePrivateGallery(inValue);
            return retVal.RetrievePrivateGalleryResponse1;
        }
    }
}
