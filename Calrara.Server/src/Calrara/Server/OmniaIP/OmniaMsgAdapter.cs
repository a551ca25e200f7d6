/*
 * Describes one adapter as a serializable record: an OmniaID field preset to 1, plus get/set
 * properties for visibility, adapter number, identity, remote address, status code and status
 * time. No setter checks or links values, so Status and StatusTime change independently of each
 * other.
 */
using Calrara.Communication.Interop.Data;
using System;

namespace Calrara.Server.OmniaIP
{
    /// <summary>
    /// With [Serializable], formatter-based serialization copies the private backing fields by
    /// name, so renaming them changes the serialized shape.
    /// </summary>
    [Serializable]
    public class OmniaMsgAdapter
    {
        private bool _visible;
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }
        /// <summary>
        /// OmniaID is a public field, not a property, and every new instance starts at 1 rather
        /// than 0.
        /// </summary>
        public int OmniaID = 1;
        private int _adapterID;
        public int AdapterID
        {
            get
            {
                return _adapterID;
            }
            set
            {
                _adapterID = value;
            }
        }
        private AdapterIdentity _identity;
        public AdapterIdentity Identity
        {
            get
            {
                return _identity;
            }
            set
            {
                _identity = value;
            }
        }
        private string _remoteAddress;
        public string RemoteAddress
        {
            get
            {
                return _remoteAddress;
            }
            set
            {
                _remoteAddress = value;
            }
        }
        private int _status;
        public int Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }

        }
        /// <summary>
        /// Until set, StatusTime is DateTime.MinValue, Status is 0 and RemoteAddress is null.
        /// </summary>
        private DateTime _statusTime;
        public DateTime StatusTime
        {
            get
            {
                return _statusTime;
            }
            set
            {
                _statusTime = value;
            }

        }
    }
}
