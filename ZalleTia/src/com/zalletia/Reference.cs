#pragma warning disable 1591

namespace ZalleTia.com.zalletia {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceSoap", Namespace="http://zalletia.com/")]
    public partial class WebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// One header object is shared by every call made through this client instance. The
        /// SoapHeader attributes below find it by the member name ServiceAuthHeaderValue, not by a
        /// direct reference.
        /// </summary>
        private ServiceAuthHeader serviceAuthHeaderValueField;
        
        /// <summary>
        /// WebServiceUrl of ZalleTia.exe.config's appSettings, read before the first base constructor
        /// runs: on Mono that puts System.Web's configuration in place of the program's.
        /// </summary>
        private static readonly string configuredUrl = System.Configuration.ConfigurationManager.AppSettings["WebServiceUrl"];
        
        /// <summary>
        /// An explicit static constructor, even an empty one, stops the runtime from deferring
        /// configuredUrl's initializer. The field is therefore set before any instance constructor,
        /// including the base one, begins. Without it, the initializer could first run at the read
        /// inside the constructor, after the base constructor has already started.
        /// </summary>
        static WebService() {
        }
        
        /// <remarks/>
        public WebService() {
            // All calls go to this endpoint unless ZalleTia.exe.config names another, or Url is
            // reassigned after construction.
            this.Url = configuredUrl ?? "https://zalletia.com/FCWebService.asmx";
        }
        
        /// <remarks/>
        public ServiceAuthHeader ServiceAuthHeaderValue {
            // Each SoapHeader attribute refers to this property by the string
            // "ServiceAuthHeaderValue", so renaming it breaks the header binding on all ten
            // operations.
            get {
                return this.serviceAuthHeaderValueField;
            }
            set {
                this.serviceAuthHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/GetCourseNames", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCourseNames(string location) {
            // Invoke finds this method's SOAP description by the name string, which must match the
            // C# method name. Arguments are matched to parameters by position, so they must keep
            // the parameter order. Slot 0 of the returned array holds the return value.
            object[] results = this.Invoke("GetCourseNames", new object[] {
                        location});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCourseNames(string location, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking. callback runs when the exchange finishes,
            // and asyncState comes back on the IAsyncResult, which must later go to
            // EndGetCourseNames.
            return this.BeginInvoke("GetCourseNames", new object[] {
                        location}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetCourseNames(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any SOAP fault or
            // transport error it ended with. Failures of the Begin form therefore surface here,
            // not at Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/GetCourseNamesWithId", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCourseNamesWithId(string location) {
            // Same shape as GetCourseNames: one string argument and a string array reply, under a
            // different operation name.
            object[] results = this.Invoke("GetCourseNamesWithId", new object[] {
                        location});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCourseNamesWithId(string location, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCourseNamesWithId", new object[] {
                        location}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetCourseNamesWithId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/GetCourseNamesByLatLong", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        public string[] GetCourseNamesByLatLong(double latitude, double longitude) {
            // The two doubles are written as separate elements in this order, so swapping latitude
            // and longitude in the array sends each under the other's element. The order of the
            // two attributes has no effect.
            object[] results = this.Invoke("GetCourseNamesByLatLong", new object[] {
                        latitude,
                        longitude});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCourseNamesByLatLong(double latitude, double longitude, System.AsyncCallback callback, object asyncState) {
            // Uses the same name string as the blocking method, so its SOAP action and header come
            // from that method's attributes.
            return this.BeginInvoke("GetCourseNamesByLatLong", new object[] {
                        latitude,
                        longitude}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetCourseNamesByLatLong(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/GetCourseFile", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCourseFile(string location, string courseName) {
            // location and courseName are positional. Exchanging them in the array would put the
            // course name under the location element and the location under the course name
            // element.
            object[] results = this.Invoke("GetCourseFile", new object[] {
                        location,
                        courseName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCourseFile(string location, string courseName, System.AsyncCallback callback, object asyncState) {
            // The asynchronous form builds the identical argument array; only the completion path
            // differs.
            return this.BeginInvoke("GetCourseFile", new object[] {
                        location,
                        courseName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetCourseFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/GetCourseFileByID", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCourseFileByID(string courseID) {
            // Takes a single identifier instead of the location and name pair used by
            // GetCourseFile, and returns the same kind of string reply.
            object[] results = this.Invoke("GetCourseFileByID", new object[] {
                        courseID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCourseFileByID(string courseID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCourseFileByID", new object[] {
                        courseID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetCourseFileByID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/UploadScore", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadScore(string username, string appKey, string xml) {
            // appKey and xml travel as ordinary body elements next to username. The auth header is
            // added separately from ServiceAuthHeaderValue.
            object[] results = this.Invoke("UploadScore", new object[] {
                        username,
                        appKey,
                        xml});
            // The cast assumes the reply deserialized as the declared string type.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadScore(string username, string appKey, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadScore", new object[] {
                        username,
                        appKey,
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndUploadScore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/UploadRound", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        public string UploadRound(string username, string appKey, string round) {
            // Same three-string layout as UploadScore, with round in the third position.
            object[] results = this.Invoke("UploadRound", new object[] {
                        username,
                        appKey,
                        round});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadRound(string username, string appKey, string round, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadRound", new object[] {
                        username,
                        appKey,
                        round}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndUploadRound(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/UploadRound2", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadRound2(string username, string password, string deviceID, string appKey, string round, bool encrypted) {
            // The username and password travel in the body as parameters, alongside whatever
            // ServiceAuthHeaderValue holds. encrypted is sent as a boolean element; nothing in
            // this class transforms round according to it.
            object[] results = this.Invoke("UploadRound2", new object[] {
                        username,
                        password,
                        deviceID,
                        appKey,
                        round,
                        encrypted});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadRound2(string username, string password, string deviceID, string appKey, string round, bool encrypted, System.AsyncCallback callback, object asyncState) {
            // The six values must stay in the same order as the blocking method's parameters,
            // because both look up the same description by name.
            return this.BeginInvoke("UploadRound2", new object[] {
                        username,
                        password,
                        deviceID,
                        appKey,
                        round,
                        encrypted}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndUploadRound2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/IsPro", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        public string IsPro(string credentials) {
            // credentials goes as one opaque string, and the reply is returned as text without
            // being interpreted here.
            object[] results = this.Invoke("IsPro", new object[] {
                        credentials});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsPro(string credentials, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsPro", new object[] {
                        credentials}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndIsPro(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceAuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zalletia.com/RegisterTrial", RequestNamespace="http://zalletia.com/", ResponseNamespace="http://zalletia.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long RegisterTrial(string deviceID, string deviceType, long expirationTimestamp) {
            // expirationTimestamp is serialized as a 64-bit integer element. Its unit and epoch
            // are not set by this class.
            object[] results = this.Invoke("RegisterTrial", new object[] {
                        deviceID,
                        deviceType,
                        expirationTimestamp});
            // (long) unboxes the first result slot, which succeeds when the reply deserialized to
            // the declared Int64 return type.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterTrial(string deviceID, string deviceType, long expirationTimestamp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterTrial", new object[] {
                        deviceID,
                        deviceType,
                        expirationTimestamp}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndRegisterTrial(System.IAsyncResult asyncResult) {
            // As with every End method here, a failed call throws rather than returning a value.
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://zalletia.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://zalletia.com/", IsNullable=false)]
    public partial class ServiceAuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        /// <summary>
        /// The backing fields are serialized through their public properties, so the XML element
        /// names come from Username and Password.
        /// </summary>
        private string usernameField;
        
        private string passwordField;
        
        /// <summary>
        /// Any attribute on the header element that matches no property is collected here when a
        /// header is read, and written back out when this object is serialized.
        /// </summary>
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public string Username {
            // Left null unless the caller assigns it.
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            // Returns the array as stored, so changes made through it alter what is serialized.
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}

#pragma warning restore 1591
