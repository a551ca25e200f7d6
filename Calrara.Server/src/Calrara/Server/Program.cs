/*
 * Starts the server as a set of Windows services. Main first seeds registry defaults through
 * InitKeys, then builds one instance of each service, and gives the same array to ServiceBroker
 * and to every service so they can look one another up. It then passes the array to
 * ServiceBase.Run. InitKeys rewrites the version and release date on every start, but writes the
 * other settings only when GetKey returns null, so values that are already configured survive
 * restarts. A failed registry write only logs a warning. Any other exception during startup is
 * logged as an error, and Main then returns.
 */
using Calrara.Server.Services;
using Calrara.Server.Util;
using System;
using System.ServiceProcess;

namespace Calrara.Server
{
    internal static class Program
    {
        /// <summary>
        /// Entry point: initializes the registry keys and runs all the services
        /// </summary>
        private static void Main()
        {
            Logger.Instance.Info("---------------------------------------------------------------", null);

            try
            {
                // Runs before any service object is constructed, so the default keys already exist
                // in the registry by the time the services are created.
                InitKeys();

                // FindKnownService returns the first entry whose exact runtime type matches, so a
                // type listed twice would make its second instance unreachable through the broker.
                OmniaService[] services = new OmniaService[]
                {
                    new OmniaWebAdministrationService(),
                    new OmniaWebAPIService(),
                    new OmniaCoreService(),
                    new OmniaAlarmsService(),
                    new OmniaPerformanceService(),
                    new OmniaDatabaseService(),
                    new OmniaAdaptersService(),
                    new OmniaReportingService(),
                    new OmniaNotificationService(),
                    new OmniaLicenseManagerService(),
                    new OmniaEmailService(),
                    new OmniaSMSService(),
                    new OmniaStreamingService(),
                    new OmniaDiagnosticService()
                };

                // The broker keeps a reference to this same array rather than a copy of the
                // entries. Before this call it has no array, so a FindKnownService call made
                // earlier would fail when it tries to iterate over it.
                ServiceBroker.Instance.SetKnownServices(services);

                foreach (OmniaService service in services)
                {
                    // Every service gets the full array, including itself, so each one can reach
                    // its peers after ServiceBase.Run starts them.
                    service.SetKnownServices(services);
                }

                // The assignment compiles because each OmniaService is a ServiceBase and C# arrays
                // are covariant. Run blocks while the services are running, so Main ends only
                // after they stop or an exception reaches the catch.
                ServiceBase[] servicesToRun = services;
                ServiceBase.Run(servicesToRun);
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, not the stack trace. After this, Main returns and the
                // process ends.
                Logger.Instance.Error("Exception on Omnia Server Startup, ex:" + ex.Message, null);
            }
        }

        /// <summary>
        /// Writes the default values of the registry keys
        /// </summary>
        private static void InitKeys()
        {
            try
            {
                // These two keys are written unconditionally on every start, so they always
                // reflect the binaries that are actually running.
                OmniaRegistry.Instance.WriteKey("Global Settings", "Version", OmniaServerInfo.GetReleaseVersion());
                OmniaRegistry.Instance.WriteKey("Global Settings", "ReleaseDate", OmniaServerInfo.GetReleaseDate());

                // Each block below follows the same pattern: the default is written only when the
                // key is absent (GetKey returns null), so a value an administrator has changed is
                // never overwritten.
                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "DefaultLocationCode") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "DefaultLocationCode", ""); // Default value is an empty string.
                }
                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "FrontendPath") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "FrontendPath", "");         // Default value is an empty string.
                }
               

                if (OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_SERVER") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Global Settings", "MISTIC_SERVER", "http://localhost/mistic/misticserver");
                }


                if (OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_VERSION") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Global Settings", "MISTIC_VERSION", "");
                }


                // AUTHENTICATION
                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "ENABLE_AUTHENTICATION") == null)
                {
                    // The default here is the integer 0, while similar settings further down use
                    // strings such as "60000"; how each type is stored is left to WriteKey.
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "ENABLE_AUTHENTICATION", 0);
                }

                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "SERVER_AUTHENTICATION") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "SERVER_AUTHENTICATION", "localhost");
                }

                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "REALM_AUTHENTICATION") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "REALM_AUTHENTICATION", "master");
                }

                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "CLIENT_ID_AUTHENTICATION") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "CLIENT_ID_AUTHENTICATION", "client");
                }

                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "CLIENT_SECRET_AUTHENTICATION") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "CLIENT_SECRET_AUTHENTICATION", "AAAAAA");
                }

                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "CANCEL_INTERVAL_AUTHENTICATION") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "CANCEL_INTERVAL_AUTHENTICATION", "60000");
                }

                if (OmniaRegistry.Instance.GetKey("Omnia Web API Service", "TIMESPAN_VALIDITY_AUTHENTICATION") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Omnia Web API Service", "TIMESPAN_VALIDITY_AUTHENTICATION", "60000");
                }

                // FORWARD ALARMS TO MESSAGE BROKER
                if (OmniaRegistry.Instance.GetKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER") == null)
                {
                    OmniaRegistry.Instance.WriteKey("Global Settings", "FORWARD_ALARMS_TO_MESSAGE_BROKER", 0);
                }

                // checkKey performs the same absent-then-write test as the blocks above, in a
                // compact form.
                checkKey("Global Settings", "NT_BASE_URL", "");
                checkKey("Global Settings", "NT_LAYER", "");
                checkKey("Global Settings", "NT_BBOX", "");
                checkKey("Global Settings", "NT_WIDTH", "768");
                checkKey("Global Settings", "NT_HEIGHT", "458");
                checkKey("Global Settings", "NT_SRS", "EPSG:4326");
            }
            catch (Exception ex)
            {
                // An exception from any write skips every remaining write in the try block. The
                // GetKey calls below still run because they sit outside it.
                Logger.Instance.Warning("unable to write to Windows register, check the user's privileges", ex);
            }

            // The results of these three-argument GetKey calls are discarded, so their only effect
            // is whatever GetKey does with the default value. They are outside the local try, so
            // an exception here propagates to Main's catch and aborts startup.
            OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_SERVER", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_NAME", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_USERNAME", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_PASSWORD", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_SERVER", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_NAME", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_USERNAME", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_PASSWORD", "");
            OmniaRegistry.Instance.GetKey("Global Settings", "OMNIA_DOWNLOADS_DIRECTORY", "C:/Omnia/Web/WebDesktop/Downloads");
            // 365 days × 24 h × 3600 s = 31,536,000 seconds.
            OmniaRegistry.Instance.GetKey("Global Settings", "TIME_CHECK_PERIOD", "31536000"); // 1 Year DEFAULT VALUE
            OmniaRegistry.Instance.GetKey("Global Settings", "ENABLE_MISTIC_EVENTS", "0");  //0 -stop , 1- enable

            OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_EVENTS_SERVICE_URL", "http://localhost:20152/EventsGatewayService.svc?wsdl");
            OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_EVENTS_TIMEOUT", "180");

            // OmniaStreamingServer port
            OmniaRegistry.Instance.GetKey("Global Settings", "STREAMING_SERVICE_PORT", "8090");

            // WCF ports number
            OmniaRegistry.Instance.GetKey("Global Settings", "WCF_HTTP_PORT", "8087");
            OmniaRegistry.Instance.GetKey("Global Settings", "WCF_HTTP_DUAL_CHANNEL_PORT", "8086");
            OmniaRegistry.Instance.GetKey("Global Settings", "WCF_HTTP_TCP_PORT", "8085");
            OmniaRegistry.Instance.GetKey("Global Settings", "WCF_MEX_PORT", "9000");

            // Web API ports number
            OmniaRegistry.Instance.GetKey("Omnia Web API Service", "HTTP_PORT", "8088");
            OmniaRegistry.Instance.GetKey("Omnia Web API Service", "HTTPS_PORT", "4088");

            // MISTIC
            OmniaRegistry.Instance.GetKey("Global Settings", "WS_MISTICSOAP_ADDRESS", "http://localhost/Omnia/Web/WebServicesApp/WS_Mistic.asmx");
        }

        /// <summary>
        /// Writes the default value of a key when the key is not defined
        /// </summary>
        private static void checkKey(string section, string key, object defaultValue)
        {
            // Only a null result counts as missing. An existing empty string or any other stored
            // value is kept, so a setting that was deliberately cleared is not reset to its
            // default.
            var value = OmniaRegistry.Instance.GetKey(section, key);
            if (value == null)
            {
                OmniaRegistry.Instance.WriteKey(section, key, defaultValue);
            }
        }
    }
}
