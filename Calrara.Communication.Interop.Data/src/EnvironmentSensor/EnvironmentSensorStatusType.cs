namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    /// <summary>
    /// Describes the status of an environment sensor
    /// </summary>
    public enum EnvironmentSensorStatusType
    {
        /// <summary>
        /// NO_INFO is 0 and is the default for a new value.
        /// </summary>
        NO_INFO, UP, DOWN
    }
}
