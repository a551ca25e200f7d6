using Calrara.Server.Services;
using System;

namespace Calrara.Server
{
    /// <summary>
    /// Holds the configuration of a slave component and its connection to the master
    /// </summary>
    public class OmniaSlaveConfiguration
    {
        /// <summary>
        /// Remote address of the master
        /// </summary>
        public string MasterHost { get; set; }

        /// <summary>
        /// Service port number used by the remote master
        /// </summary>
        public int MasterPort { get; set; }
        /// <summary>
        /// Stored as set. ValidateConfiguration does not check this value.
        /// </summary>
        public int SubSystemID { get; set; }
        /// <summary>
        /// Constructor
        /// </summary>
        public OmniaSlaveConfiguration()
        {
        }
       
        /// <summary>
        /// Checks whether all the configuration fields are appropriately defined
        /// </summary>
        /// <returns></returns>
        public bool ValidateConfiguration()
        {
            // Only the host is checked. A MasterPort of 0 or a negative value still passes.
            return !string.IsNullOrEmpty(MasterHost);
        }
    }
    /// <summary>
    /// Handles the state of the server's topology.
    /// </summary>
    public class ServiceBroker
    {
        #region [ Declarations ]

        /// <summary>
        /// Starts false and becomes true only through the SlaveConfiguration setter. No member sets
        /// it back to false.
        /// </summary>
        private bool _isSlave;

        /// <summary>
        /// Holds the configuration of the server and connection to a master
        /// </summary>
        private OmniaSlaveConfiguration _slaveConfiguration;

        private static object syncRoot = new Object();
        
        /// <summary>
        /// volatile makes sure a thread reading outside the lock sees a fully built instance.
        /// </summary>
        private static volatile ServiceBroker instance;

        protected OmniaService[] KnownServices;


        #endregion


        #region Properties

        /// <summary>
        /// Indicates if this OmniaServer is running a slave component
        /// </summary>
        public bool Slave
        {
            get { return _isSlave; }
        }

        /// <summary>
        /// Slave settings
        /// </summary>
        public OmniaSlaveConfiguration SlaveConfiguration
        {
            get { return _slaveConfiguration; }
            set
            {
                _slaveConfiguration = value;

                // Any assignment marks this server as a slave, even assigning null. After that,
                // Slave stays true for the life of the process.
                _isSlave = true;
            }
        }

        #endregion

        /// <summary>
        /// Private, so Instance is the only way to get a broker.
        /// </summary>
        private ServiceBroker()
        {
        }

        public static ServiceBroker Instance
        {
            get
            {
                // if no instance exists
                if (instance == null)
                {
                    // do not build two instances in case of two threads simultaneously trying to build this singleton.
                    lock (syncRoot)
                    {
                        // Checked again inside the lock. A thread that waited for the lock would
                        // otherwise build a second broker.
                        if (instance == null)
                            instance = new ServiceBroker();
                    }
                }

                // return the single instance
                return instance;
            }
        }

        /// <summary>
        /// Keeps a reference to the caller's array, not a copy. Later changes to that array's
        /// elements show up here too.
        /// </summary>
        public void SetKnownServices(OmniaService[] KnownServices)
        {
            this.KnownServices = KnownServices;
        }

        public OmniaService FindKnownService(Type type)
        {
            // KnownServices is null until SetKnownServices has run. Calling this method before
            // then throws a NullReferenceException.
            foreach (OmniaService knownService in KnownServices)
            {
                // The type must match exactly: asking for a base type does not find a derived
                // service. The first match in array order is returned.
                if (knownService.GetType().Equals(type))
                {
                    return knownService;
                }
            }

            // Null means no registered service has exactly this type.
            return null;
        }
    }
}
