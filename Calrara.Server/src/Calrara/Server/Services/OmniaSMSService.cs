/*
 * Sends text messages through an HTTP gateway whose type and address are kept in the registry
 * under the service name. StartService fills in a default gateway when either setting is missing.
 * Send uses either the stored settings or explicit ones, and only the first supported gateway type
 * actually sends.
 */
namespace Calrara.Server.Services
{
    using System;
    using System.ComponentModel;
    using System.Web;
    
    class OmniaSMSService : OmniaWatchableService
    {
        // Methods
        public OmniaSMSService()
        {
            InitializeComponent();
        }

        protected override void StartService()
        {
            InitVars();
        }

        private void InitVars()
        {
            // If either setting is null or empty, both are overwritten through the registry-backed
            // setters: the type with the first entry of SupportedGateways and the address with a
            // local default.
            if (GatewayType == null || GatewayType == "" || GatewayAddress == null || GatewayAddress == "")
            {
                GatewayType = SupportedGateways[0];
                GatewayAddress = "http://localhost:8089";
            }
        }

        protected override void StopService()
        {
        }


        /// <summary>
        /// Reads both settings from the registry on each call, so changed values apply to the next
        /// message.
        /// </summary>
        public void Send(string number, string message)
        {
            Send(number, message, GatewayType, GatewayAddress);
        }

        /// <summary>
        /// The parameters shadow the properties of the same names, so only the passed values are
        /// used.
        /// </summary>
        public void Send(string number, string message, string GatewayType, string GatewayAddress)
        {

            #region omnia sms gateway
            if (GatewayType == sgw[0])
            {

                // Number and message are URL-encoded into a GET query; a reply that does not begin
                // with '01|' is thrown as an exception carrying the reply text.
                string result = Calrara.Util.Network.GetWebPage(GatewayAddress + "/do?action=send&phonenumber=" + System.Web.HttpUtility.UrlEncode(number) + "&message=" + System.Web.HttpUtility.UrlEncode(message));
                if (!result.ToString().StartsWith("01|"))
                {
                    throw new Exception(result);
                }
            }
            #endregion

            #region braroro extended sms server
            // The second gateway type always throws; a type matching neither entry returns without
            // sending.
            if (GatewayType == sgw[1])
            {
                throw new SystemException(GatewayType + " is unsupported");
            }
            #endregion
        }
        private string[] sgw = new string[] { "Omnia SMS Gateway", "Braroro Extended SMS Server" };
        public string[] SupportedGateways { get { return sgw; } }

        /// <summary>
        /// Each get and set goes straight to the registry; nothing is cached in the service.
        /// </summary>
        public string GatewayType
        {
            get { return (string)Util.OmniaRegistry.Instance.GetKey(this.ServiceName, "GatewayType"); }
            set { Util.OmniaRegistry.Instance.WriteKey(this.ServiceName, "GatewayType", value); }
        }

        public string GatewayAddress
        {
            get { return (string)Util.OmniaRegistry.Instance.GetKey(this.ServiceName, "GatewayAddress"); }
            set { Util.OmniaRegistry.Instance.WriteKey(this.ServiceName, "GatewayAddress", value); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "Omnia SMS Service";
        }

        // Fields
        private IContainer components;
    }
}
