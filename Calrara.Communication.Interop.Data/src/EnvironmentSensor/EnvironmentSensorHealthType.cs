namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    /// <summary>
    /// Describes the type of environment sensor health
    /// </summary>
    public enum EnvironmentSensorHealthType
    {
        /// <summary>
        /// UNKNOWN is 0, so the health levels LOW, MEDIUM and HIGH are 1 to 3.
        /// </summary>
        UNKNOWN, LOW, MEDIUM, HIGH
    }
}
