using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V3
{
    /// <summary>
    /// The part of KpisController that resolves an external simulation id, as v1 does.
    /// </summary>
    public partial class KpisController
    {
        static int GetSimulationIDBasedOnStatus(OmniaDatabaseLink db, int externalSimulationId)
        {
            return V1.KpisController.GetSimulationIDBasedOnStatus(db, externalSimulationId);
        }
    }
}
