using Calrara.Server.Services;
using System.Data;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// The part of KpisController that resolves an external simulation id.
    /// </summary>
    public partial class KpisController
    {
        /// <summary>
        /// The SimulationID of the latest simulation run under the given external id, or -1 when
        /// there is none or the database cannot be read.
        /// </summary>
        internal static int GetSimulationIDBasedOnStatus(OmniaDatabaseLink link, int externalSimulationId)
        {
            int simulationID = -1;
            link.AddParameter("@ExternalSimulationID", externalSimulationId, SqlDbType.Int);
            return link.ExecuteScalar("SELECT TOP 1 SimulationID FROM Simulations WHERE ExternalSimulationID = @ExternalSimulationID ORDER BY SimulationID DESC", ref simulationID, -1) ? simulationID : -1;
        }
    }
}
