/*
 * Holds an amount, a transportation unit and a description for one action line, all of them
 * write-only here.
 */
namespace SYTEVIO.ApiModels
{
    public class ApiRideActionLine
    {
        private decimal _Amount;
        public decimal Amount { set => _Amount = value; }
        private string _TransportationUnit;
        public string TransportationUnit { set => _TransportationUnit = value; }
        private string _Description;
        public string Description { set => _Description = value; }
    }
    }
