/*
 * Models a command sent to one camera, identified by a Guid, with a CameraCommandType and a
 * dictionary of named parameter values. Both classes are plain data: the data contract attributes
 * let CameraCommand be serialized. CameraCommandParameters supplies string constants, each whose
 * value equals its own name, suitable as dictionary keys.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.Camera
{
    [Serializable(), DataContract()]
    public class CameraCommand
    {
        #region Private Members
        private Guid _cameraGUID;
        private CameraCommandType _type;
        /// <summary>
        /// Stays null until the ParametersList setter is called; the getter handles the null case
        /// itself.
        /// </summary>
        private Dictionary<String, Object> _parametersList = null;
        #endregion

        #region Public Members
        [DataMember]
        public Guid CameraGUID
        {
            get { return this._cameraGUID; }
            set { this._cameraGUID = value; }
        }
        [DataMember]
        public CameraCommandType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        [DataMember]
        public Dictionary<String, Object> ParametersList
        {
            get
            {
                // When unset, each read returns a new empty dictionary that is not stored in the
                // field, so anything added to it is lost; parameters take effect only once a
                // dictionary is assigned through the setter.
                if (_parametersList == null)
                {
                    return new Dictionary<string, object>();
                }
                else
                {
                    return _parametersList;
                }
            }
            set { this._parametersList = value; }
        }
        #endregion
    }

    /// <summary>
    /// Holds only constant strings with no instance state, so code can compare keys by these names
    /// rather than by literal strings.
    /// </summary>
    public class CameraCommandParameters
    {
        public const string ZOOM = "ZOOM";
        public const string PAN = "PAN";
        public const string TILT = "TILT";
        public const string SPEED = "SPEED";
        public const string PRESET_NUMBER = "PRESET_NUMBER";
        public const string PLAY_LIVE_SUBSYSTEM_IP = "PLAY_LIVE_SUBSYSTEM_IP";
        public const string PLAY_LIVE_DEVICE_ID = "PLAY_LIVE_DEVICE_ID";
        public const string PLAY_LIVE_TILE_ID = "PLAY_LIVE_TILE_ID";
        public const string PLAY_BACK_SUBSYSTEM_IP = "PLAY_BACK_SUBSYSTEM_IP";
        public const string PLAY_BACK_DEVICE_ID = "PLAY_BACK_DEVICE_ID";
        public const string PLAY_BACK_TILE_ID = "PLAY_BACK_TILE_ID";
        public const string PLAY_BACK_TIME = "PLAY_BACK_TIME";
    }
}
