using System;
using System.Collections.Generic;

namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// A unit in the cold store, found by its SSCC, with the articles it holds.
    /// </summary>
    public class ApiLocationUnitInfo
    {
        private int _LocationId;
        public int LocationId { get => _LocationId; set => _LocationId = value; }
        private int _UnitId;
        public int UnitId { get => _UnitId; set => _UnitId = value; }
        private string _Sscc;
        public string Sscc { get => _Sscc; set => _Sscc = value; }
        private List<ApiLocationUnitArticle> _Articles;
        public List<ApiLocationUnitArticle> Articles { get => _Articles; set => _Articles = value; }
    }

    /// <summary>
    /// One article row of a unit; CheckOut stays empty while the article is in store.
    /// </summary>
    public class ApiLocationUnitArticle
    {
        private string _Article;
        public string Article { get => _Article; set => _Article = value; }
        private DateTime _CheckIn;
        public DateTime CheckIn { get => _CheckIn; set => _CheckIn = value; }
        private DateTime? _CheckOut;
        public DateTime? CheckOut { get => _CheckOut; set => _CheckOut = value; }
        private string _Location;
        public string Location { get => _Location; set => _Location = value; }
    }
}
