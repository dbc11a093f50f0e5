//------------------------------------------------------------------------------
// Web reference to the CurrencyConvertor service (document/literal SOAP 1.1),
// in the shape of a generated client proxy.
//------------------------------------------------------------------------------

namespace quaveLor.net.webservicex.www1 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CurrencyConvertorSoap", Namespace="http://www.webserviceX.NET/")]
    public class CurrencyConvertor : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Holds the appSettings value for this client, or null when the key is absent; the static
        /// constructor sets it once for all instances.
        /// </summary>
        private static readonly string urlSetting;

        // The setting is read once, before the first client is made: under Mono, making a SOAP
        // client swaps in System.Web's configuration system, which does not read the config
        // file of an AppDomain that the program did not start with.
        static CurrencyConvertor() {
            urlSetting = System.Configuration.ConfigurationManager.AppSettings["quaveLor.net.webservicex.www1.CurrencyConvertor"];
        }

        /// <summary>
        /// The tests build one of these only to read Url and find the server's port, so the setting
        /// decides where both the program and the tests connect.
        /// </summary>
        public CurrencyConvertor() {
            // Only a missing key falls back to the fixed address; any value that is present is
            // used as it is.
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://www.webservicex.net/CurrencyConvertor.asmx";
            }
        }

        /// <summary>
        /// Makes Invoke send a wrapped document/literal SOAP 1.1 request with this SOAPAction: a
        /// ConversionRate element in the webserviceX namespace that holds FromCurrency and
        /// ToCurrency. The server program finds the two values by that namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.webserviceX.NET/ConversionRate", RequestNamespace="http://www.webserviceX.NET/", ResponseNamespace="http://www.webserviceX.NET/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double ConversionRate(Currency FromCurrency, Currency ToCurrency) {
            // Invoke serializes each enum value by its member name, so Currency.AUD goes out as
            // AUD. A SOAP fault comes back as a SoapException and an unreachable server as a
            // WebException, both thrown from here to the caller.
            object[] results = this.Invoke("ConversionRate", new object[] {
                        FromCurrency,
                        ToCurrency});
            // results[0] is the ConversionRateResult element parsed as a double; for example, the
            // Add test expects 1.76 for a conversion from EUR to AUD.
            return ((double)(results[0]));
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.webserviceX.NET/")]
    public enum Currency {
        /// <summary>
        /// XmlSerializer writes each member by its exact name, so every name must be a code that
        /// the service knows. The members' order and numeric values never go on the wire.
        /// Form3Tests expects the code list to show these names sorted ordinally.
        /// </summary>
        AED,
        AFN,
        ALL,
        AMD,
        AOA,
        ARS,
        AUD,
        AWG,
        AZN,
        BAM,
        BBD,
        BDT,
        BHD,
        BIF,
        BMD,
        BND,
        BOB,
        BRL,
        BSD,
        BTN,
        BWP,
        BYN,
        BZD,
        CAD,
        CDF,
        CHF,
        CLP,
        CNY,
        COP,
        CRC,
        CUP,
        CVE,
        CZK,
        DJF,
        DKK,
        DOP,
        DZD,
        EGP,
        ERN,
        ETB,
        EUR,
        FJD,
        FKP,
        GBP,
        GEL,
        GHS,
        GIP,
        GMD,
        GNF,
        GTQ,
        GYD,
        HKD,
        HNL,
        HTG,
        HUF,
        IDR,
        ILS,
        INR,
        IQD,
        IRR,
        ISK,
        JMD,
        JOD,
        JPY,
        KES,
        KGS,
        KHR,
        KMF,
        KPW,
        KRW,
        KWD,
        KYD,
        KZT,
        LAK,
        LBP,
        LKR,
        LRD,
        LSL,
        LYD,
        MAD,
        MDL,
        MGA,
        MKD,
        MMK,
        MNT,
        MOP,
        MRU,
        MUR,
        MVR,
        MWK,
        MXN,
        MYR,
        MZN,
        NAD,
        NGN,
        NIO,
        NOK,
        NPR,
        NZD,
        OMR,
        PAB,
        PEN,
        PGK,
        PHP,
        PKR,
        PLN,
        PYG,
        QAR,
        RON,
        RSD,
        RUB,
        RWF,
        SAR,
        SBD,
        SCR,
        SDG,
        SEK,
        SGD,
        SHP,
        SLE,
        SOS,
        SRD,
        SSP,
        STN,
        SVC,
        SYP,
        SZL,
        THB,
        TJS,
        TMT,
        TND,
        TOP,
        TRY,
        TTD,
        TWD,
        TZS,
        UAH,
        UGX,
        USD,
        UYU,
        UZS,
        VES,
        VND,
        VUV,
        WST,
        XAF,
        XCD,
        XCG,
        XOF,
        XPF,
        YER,
        ZAR,
        ZMW,
        ZWG,
    }
}
