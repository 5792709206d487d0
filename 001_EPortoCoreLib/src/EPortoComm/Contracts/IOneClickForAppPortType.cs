using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using EPortoComm.Exceptions;
using EPortoComm.Messages;

namespace EPortoComm.Contracts
{
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [ServiceContract(Namespace = "http://oneclickforapp.dpag.de/V3", ConfigurationName = "IOneClickForAppPortType")]
    public interface IOneClickForAppPortType
    {
        [OperationContract(Action = " ", ReplyAction = "*")]
        [XmlSerializerFormat]
        RetrievePublicGalleryResponse retrievePublicGallery(RetrievePublicGalleryRequest request);

        [FaultContract(typeof(IdentifyException), Action = " ", Name = "IdentifyException")]
        [FaultContract(typeof(ShoppingCartValidationException), Action = " ", Name = "ShoppingCartValidationException")]
        [OperationContract(Action = " ", ReplyAction = "*")]
        [XmlSerializerFormat]
        CheckoutShoppingCartResponse checkoutShoppingCart(CheckoutShoppingCartRequest request);

        [FaultContract(typeof(AuthenticateUserException), Action = " ", Name = "AuthenticateUserException")]
        [OperationContract(Action = " ", ReplyAction = "*")]
        [XmlSerializerFormat]
        AuthenticateUserResponse authenticateUser(AuthenticateUserRequest request);

        [FaultContract(typeof(InvalidProductException), Action = " ", Name = "InvalidProductException")]
        [FaultContract(typeof(InvalidMotiveException), Action = " ", Name = "InvalidMotiveException")]
        [OperationContract(Action = " ", ReplyAction = "*")]
        [XmlSerializerFormat]
        RetrievePreviewVoucherResponse retrievePreviewVoucherPNG(RetrievePreviewVoucherPNGRequest request);

        [FaultContract(typeof(IdentifyException), Action = " ", Name = "IdentifyException")]
        [OperationContract(Action = " ", ReplyAction = "*")]
        [XmlSerializerFormat]
        RetrievePrivateGalleryResponse retrievePrivateGallery(RetrievePrivateGalleryRequest request);
    }
}
