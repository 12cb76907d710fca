namespace EasyDbService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://jalvonia.ro/", ConfigurationName = "EasyDbService.EasyDbServiceSoap")]
    public interface EasyDbServiceSoap
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetProcessData", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetProcessDataResponse> GetProcessDataAsync(GetProcessDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetProcessDataById", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetProcessDataByIdResponse> GetProcessDataByIdAsync(GetProcessDataByIdRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetDesProcessDataById", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetDesProcessDataByIdResponse> GetDesProcessDataByIdAsync(GetDesProcessDataByIdRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetResponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetResponseResponse> SetResponseAsync(SetResponseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetBulkResponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetBulkResponseResponse> SetBulkResponseAsync(SetBulkResponseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetDesResponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetDesResponseResponse> SetDesResponseAsync(SetDesResponseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetLicenseKey", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetLicenseKeyResponse> GetLicenseKeyAsync(GetLicenseKeyRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetUsername", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetUsernameResponse> GetUsernameAsync(GetUsernameRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetContracts", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetContractsResponse> GetContractsAsync(GetContractsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetInvoices", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetInvoicesResponse> GetInvoicesAsync(GetInvoicesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetInvoiceIndexes", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetInvoiceIndexesResponse> GetInvoiceIndexesAsync(GetInvoiceIndexesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetInvoiceIndex", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetInvoiceIndexResponse> SetInvoiceIndexAsync(SetInvoiceIndexRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetInvoiceFinalResponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetInvoiceFinalResponseResponse> SetInvoiceFinalResponseAsync(SetInvoiceFinalResponseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetInvoiceValidateResponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetInvoiceValidateResponseResponse> SetInvoiceValidateResponseAsync(SetInvoiceValidateResponseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetBulkCNP", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetBulkCNPResponse> GetBulkCNPAsync(GetBulkCNPRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetBulkCNPResponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetBulkCNPResponseResponse> SetBulkCNPResponseAsync(SetBulkCNPResponseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetApplicationCredentials", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetApplicationCredentialsResponse> GetApplicationCredentialsAsync(GetApplicationCredentialsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetClientJobById", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetClientJobByIdResponse> GetClientJobByIdAsync(GetClientJobByIdRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/GetClientJobs", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetClientJobsResponse> GetClientJobsAsync(GetClientJobsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetClientJobReponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetClientJobReponseResponse> SetClientJobReponseAsync(SetClientJobReponseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://jalvonia.ro/SetInvoiceImportResponse", ReplyAction = "*")]
        System.Threading.Tasks.Task<SetInvoiceImportResponseResponse> SetInvoiceImportResponseAsync(SetInvoiceImportResponseRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class EasyDbServiceSoapClient : System.ServiceModel.ClientBase<EasyDbServiceSoap>, EasyDbServiceSoap
    {
        public EasyDbServiceSoapClient(EndpointConfiguration endpointConfiguration) :
                base(EasyDbServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), EasyDbServiceSoapClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public EasyDbServiceSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
                base(EasyDbServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public EasyDbServiceSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) :
                base(EasyDbServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public EasyDbServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProcessDataResponse> EasyDbServiceSoap.GetProcessDataAsync(GetProcessDataRequest request)
        {
            return base.Channel.GetProcessDataAsync(request);
        }

        public System.Threading.Tasks.Task<GetProcessDataResponse> GetProcessDataAsync(string appID, string certificateSerial, string contractNo, string insurerCode)
        {
            GetProcessDataRequest inValue = new GetProcessDataRequest();
            inValue.Body = new GetProcessDataRequestBody();
            inValue.Body.appID = appID;
            inValue.Body.certificateSerial = certificateSerial;
            inValue.Body.contractNo = contractNo;
            inValue.Body.insurerCode = insurerCode;
            return ((EasyDbServiceSoap)(this)).GetProcessDataAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProcessDataByIdResponse> EasyDbServiceSoap.GetProcessDataByIdAsync(GetProcessDataByIdRequest request)
        {
            return base.Channel.GetProcessDataByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetProcessDataByIdResponse> GetProcessDataByIdAsync(string appID, string certificateSerial, string requestId)
        {
            GetProcessDataByIdRequest inValue = new GetProcessDataByIdRequest();
            inValue.Body = new GetProcessDataByIdRequestBody();
            inValue.Body.appID = appID;
            inValue.Body.certificateSerial = certificateSerial;
            inValue.Body.requestId = requestId;
            return ((EasyDbServiceSoap)(this)).GetProcessDataByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDesProcessDataByIdResponse> EasyDbServiceSoap.GetDesProcessDataByIdAsync(GetDesProcessDataByIdRequest request)
        {
            return base.Channel.GetDesProcessDataByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetDesProcessDataByIdResponse> GetDesProcessDataByIdAsync(string appID, string certificateSerial, string requestId)
        {
            GetDesProcessDataByIdRequest inValue = new GetDesProcessDataByIdRequest();
            inValue.Body = new GetDesProcessDataByIdRequestBody();
            inValue.Body.appID = appID;
            inValue.Body.certificateSerial = certificateSerial;
            inValue.Body.requestId = requestId;
            return ((EasyDbServiceSoap)(this)).GetDesProcessDataByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetResponseResponse> EasyDbServiceSoap.SetResponseAsync(SetResponseRequest request)
        {
            return base.Channel.SetResponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetResponseResponse> SetResponseAsync(ResponseData response)
        {
            SetResponseRequest inValue = new SetResponseRequest();
            inValue.Body = new SetResponseRequestBody();
            inValue.Body.response = response;
            return ((EasyDbServiceSoap)(this)).SetResponseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetBulkResponseResponse> EasyDbServiceSoap.SetBulkResponseAsync(SetBulkResponseRequest request)
        {
            return base.Channel.SetBulkResponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetBulkResponseResponse> SetBulkResponseAsync(ResponseData response)
        {
            SetBulkResponseRequest inValue = new SetBulkResponseRequest();
            inValue.Body = new SetBulkResponseRequestBody();
            inValue.Body.response = response;
            return ((EasyDbServiceSoap)(this)).SetBulkResponseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetDesResponseResponse> EasyDbServiceSoap.SetDesResponseAsync(SetDesResponseRequest request)
        {
            return base.Channel.SetDesResponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetDesResponseResponse> SetDesResponseAsync(ResponseData response)
        {
            SetDesResponseRequest inValue = new SetDesResponseRequest();
            inValue.Body = new SetDesResponseRequestBody();
            inValue.Body.response = response;
            return ((EasyDbServiceSoap)(this)).SetDesResponseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLicenseKeyResponse> EasyDbServiceSoap.GetLicenseKeyAsync(GetLicenseKeyRequest request)
        {
            return base.Channel.GetLicenseKeyAsync(request);
        }

        public System.Threading.Tasks.Task<GetLicenseKeyResponse> GetLicenseKeyAsync(string userName)
        {
            GetLicenseKeyRequest inValue = new GetLicenseKeyRequest();
            inValue.Body = new GetLicenseKeyRequestBody();
            inValue.Body.userName = userName;
            return ((EasyDbServiceSoap)(this)).GetLicenseKeyAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUsernameResponse> EasyDbServiceSoap.GetUsernameAsync(GetUsernameRequest request)
        {
            return base.Channel.GetUsernameAsync(request);
        }

        public System.Threading.Tasks.Task<GetUsernameResponse> GetUsernameAsync(string applicationName)
        {
            GetUsernameRequest inValue = new GetUsernameRequest();
            inValue.Body = new GetUsernameRequestBody();
            inValue.Body.applicationName = applicationName;
            return ((EasyDbServiceSoap)(this)).GetUsernameAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetContractsResponse> EasyDbServiceSoap.GetContractsAsync(GetContractsRequest request)
        {
            return base.Channel.GetContractsAsync(request);
        }

        public System.Threading.Tasks.Task<GetContractsResponse> GetContractsAsync(string applicationName)
        {
            GetContractsRequest inValue = new GetContractsRequest();
            inValue.Body = new GetContractsRequestBody();
            inValue.Body.applicationName = applicationName;
            return ((EasyDbServiceSoap)(this)).GetContractsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetInvoicesResponse> EasyDbServiceSoap.GetInvoicesAsync(GetInvoicesRequest request)
        {
            return base.Channel.GetInvoicesAsync(request);
        }

        public System.Threading.Tasks.Task<GetInvoicesResponse> GetInvoicesAsync(string invoiceTokenCui)
        {
            GetInvoicesRequest inValue = new GetInvoicesRequest();
            inValue.Body = new GetInvoicesRequestBody();
            inValue.Body.invoiceTokenCui = invoiceTokenCui;
            return ((EasyDbServiceSoap)(this)).GetInvoicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetInvoiceIndexesResponse> EasyDbServiceSoap.GetInvoiceIndexesAsync(GetInvoiceIndexesRequest request)
        {
            return base.Channel.GetInvoiceIndexesAsync(request);
        }

        public System.Threading.Tasks.Task<GetInvoiceIndexesResponse> GetInvoiceIndexesAsync(string invoiceTokenCui)
        {
            GetInvoiceIndexesRequest inValue = new GetInvoiceIndexesRequest();
            inValue.Body = new GetInvoiceIndexesRequestBody();
            inValue.Body.invoiceTokenCui = invoiceTokenCui;
            return ((EasyDbServiceSoap)(this)).GetInvoiceIndexesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetInvoiceIndexResponse> EasyDbServiceSoap.SetInvoiceIndexAsync(SetInvoiceIndexRequest request)
        {
            return base.Channel.SetInvoiceIndexAsync(request);
        }

        public System.Threading.Tasks.Task<SetInvoiceIndexResponse> SetInvoiceIndexAsync(string response)
        {
            SetInvoiceIndexRequest inValue = new SetInvoiceIndexRequest();
            inValue.Body = new SetInvoiceIndexRequestBody();
            inValue.Body.response = response;
            return ((EasyDbServiceSoap)(this)).SetInvoiceIndexAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetInvoiceFinalResponseResponse> EasyDbServiceSoap.SetInvoiceFinalResponseAsync(SetInvoiceFinalResponseRequest request)
        {
            return base.Channel.SetInvoiceFinalResponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetInvoiceFinalResponseResponse> SetInvoiceFinalResponseAsync(string response)
        {
            SetInvoiceFinalResponseRequest inValue = new SetInvoiceFinalResponseRequest();
            inValue.Body = new SetInvoiceFinalResponseRequestBody();
            inValue.Body.response = response;
            return ((EasyDbServiceSoap)(this)).SetInvoiceFinalResponseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetInvoiceValidateResponseResponse> EasyDbServiceSoap.SetInvoiceValidateResponseAsync(SetInvoiceValidateResponseRequest request)
        {
            return base.Channel.SetInvoiceValidateResponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetInvoiceValidateResponseResponse> SetInvoiceValidateResponseAsync(string response)
        {
            SetInvoiceValidateResponseRequest inValue = new SetInvoiceValidateResponseRequest();
            inValue.Body = new SetInvoiceValidateResponseRequestBody();
            inValue.Body.response = response;
            return ((EasyDbServiceSoap)(this)).SetInvoiceValidateResponseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetBulkCNPResponse> EasyDbServiceSoap.GetBulkCNPAsync(GetBulkCNPRequest request)
        {
            return base.Channel.GetBulkCNPAsync(request);
        }

        public System.Threading.Tasks.Task<GetBulkCNPResponse> GetBulkCNPAsync()
        {
            GetBulkCNPRequest inValue = new GetBulkCNPRequest();
            inValue.Body = new GetBulkCNPRequestBody();
            return ((EasyDbServiceSoap)(this)).GetBulkCNPAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetBulkCNPResponseResponse> EasyDbServiceSoap.SetBulkCNPResponseAsync(SetBulkCNPResponseRequest request)
        {
            return base.Channel.SetBulkCNPResponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetBulkCNPResponseResponse> SetBulkCNPResponseAsync(ResponseData response)
        {
            SetBulkCNPResponseRequest inValue = new SetBulkCNPResponseRequest();
            inValue.Body = new SetBulkCNPResponseRequestBody();
            inValue.Body.response = response;
            return ((EasyDbServiceSoap)(this)).SetBulkCNPResponseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetApplicationCredentialsResponse> EasyDbServiceSoap.GetApplicationCredentialsAsync(GetApplicationCredentialsRequest request)
        {
            return base.Channel.GetApplicationCredentialsAsync(request);
        }

        public System.Threading.Tasks.Task<GetApplicationCredentialsResponse> GetApplicationCredentialsAsync(string applicationName)
        {
            GetApplicationCredentialsRequest inValue = new GetApplicationCredentialsRequest();
            inValue.Body = new GetApplicationCredentialsRequestBody();
            inValue.Body.applicationName = applicationName;
            return ((EasyDbServiceSoap)(this)).GetApplicationCredentialsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetClientJobByIdResponse> EasyDbServiceSoap.GetClientJobByIdAsync(GetClientJobByIdRequest request)
        {
            return base.Channel.GetClientJobByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetClientJobByIdResponse> GetClientJobByIdAsync(string applicationName, string jobId)
        {
            GetClientJobByIdRequest inValue = new GetClientJobByIdRequest();
            inValue.Body = new GetClientJobByIdRequestBody();
            inValue.Body.applicationName = applicationName;
            inValue.Body.jobId = jobId;
            return ((EasyDbServiceSoap)(this)).GetClientJobByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetClientJobsResponse> EasyDbServiceSoap.GetClientJobsAsync(GetClientJobsRequest request)
        {
            return base.Channel.GetClientJobsAsync(request);
        }

        public System.Threading.Tasks.Task<GetClientJobsResponse> GetClientJobsAsync(string applicationName)
        {
            GetClientJobsRequest inValue = new GetClientJobsRequest();
            inValue.Body = new GetClientJobsRequestBody();
            inValue.Body.applicationName = applicationName;
            return ((EasyDbServiceSoap)(this)).GetClientJobsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetClientJobReponseResponse> EasyDbServiceSoap.SetClientJobReponseAsync(SetClientJobReponseRequest request)
        {
            return base.Channel.SetClientJobReponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetClientJobReponseResponse> SetClientJobReponseAsync(string jobID, string success, string error, string response, string tokenInfo)
        {
            SetClientJobReponseRequest inValue = new SetClientJobReponseRequest();
            inValue.Body = new SetClientJobReponseRequestBody();
            inValue.Body.jobID = jobID;
            inValue.Body.success = success;
            inValue.Body.error = error;
            inValue.Body.response = response;
            inValue.Body.tokenInfo = tokenInfo;
            return ((EasyDbServiceSoap)(this)).SetClientJobReponseAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetInvoiceImportResponseResponse> EasyDbServiceSoap.SetInvoiceImportResponseAsync(SetInvoiceImportResponseRequest request)
        {
            return base.Channel.SetInvoiceImportResponseAsync(request);
        }

        public System.Threading.Tasks.Task<SetInvoiceImportResponseResponse> SetInvoiceImportResponseAsync(string serverResponse)
        {
            SetInvoiceImportResponseRequest inValue = new SetInvoiceImportResponseRequest();
            inValue.Body = new SetInvoiceImportResponseRequestBody();
            inValue.Body.serverResponse = serverResponse;
            return ((EasyDbServiceSoap)(this)).SetInvoiceImportResponseAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.EasyDbServiceSoap))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.EasyDbServiceSoap12))
            {
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
                httpsBindingElement.AllowCookies = true;
                httpsBindingElement.MaxBufferSize = int.MaxValue;
                httpsBindingElement.MaxReceivedMessageSize = int.MaxValue;
                result.Elements.Add(httpsBindingElement);
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.EasyDbServiceSoap))
            {
                return new System.ServiceModel.EndpointAddress("https://dbservice.example/dbservice/easydbservice.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.EasyDbServiceSoap12))
            {
                return new System.ServiceModel.EndpointAddress("https://dbservice.example/dbservice/easydbservice.asmx");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        public enum EndpointConfiguration
        {
            EasyDbServiceSoap,

            EasyDbServiceSoap12,
        }
    }
}
