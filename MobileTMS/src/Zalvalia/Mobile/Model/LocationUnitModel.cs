using System.Collections.Generic;
using SYTEVIO.ApiModels;

namespace Zalvalia.Mobile.Model
{
    /// <summary>
    /// A cold store unit as the SSCC page shows it.
    /// </summary>
    public class LocationUnitModel
    {
        public LocationUnitModel(ApiLocationUnitInfo unit)
        {
            Sscc = unit.Sscc;
            Articles = unit.Articles ?? new List<ApiLocationUnitArticle>();
        }

        public string Sscc { get; }

        public List<ApiLocationUnitArticle> Articles { get; }
    }
}
