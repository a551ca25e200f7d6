/*
 * Lists diagnostic states as fixed integer codes in two blocks: 0 to 999, then 1001 to 1010.
 */
namespace Calrara.Server.Controllers.V3.Datex {
    public enum DiagnosticStatus {
        OK = 0,
        UP_NOK = 10,
        UP_NOK_INV = 20,
        LineDown = 100,
        NoData = 200,
        Unknown = 999,

        /// <summary>
        /// Explicit values fix each member's integer, so reordering members keeps their codes
        /// unchanged.
        /// </summary>
        ConnectedBudNotUsed = 1001,
        UpAndRunning = 1002,
        LowPriorityFault = 1003,
        MediumPriorityFault = 1004,
        HightPriorityFault = 1005,
        NotConnected = 1006,
        CommunicationBroken = 1007,
        LocalControl = 1008,
        ManualMode = 1009,
        EmulationMode = 1010,
    }
}
