namespace Calrara.Server.Controllers.V3
{
    /// <summary>
    /// The ParameterTypeId of a UC_Parameters row: the type of a supported command parameter.
    /// </summary>
    public enum SupportedCommandParameterEnum
    {
        STRING = 0,
        INTEGER = 1,
        BOOLEAN = 2,
        DATETIME = 3,
        FILE = 4,
    }
}
