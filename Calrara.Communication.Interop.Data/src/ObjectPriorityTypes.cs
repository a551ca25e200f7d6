namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Priorità dell'oggetto
    /// </summary>
    public enum ObjectPriorityTypes
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 has no named member.
        /// </summary>
        LOW = 1, MEDIUM = 2, HIGH = 3
    }
}
