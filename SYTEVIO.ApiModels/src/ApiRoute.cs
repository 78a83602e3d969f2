using System.Collections.Generic;

namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// The stages of a ride in order.
    /// </summary>
    public class ApiRoute
    {
        private List<ApiStage> _Stages;
        public List<ApiStage> Stages { get => _Stages; set => _Stages = value; }
    }

    /// <summary>
    /// Where a ride comes from: planned by the office or created on the road.
    /// </summary>
    public enum RideSource
    {
        Planned,
        Created
    }
}
