/*
 * Holds one year's leave figures alongside a period's worked hours, a birthday flag and a type.
 * The year, maximum, used and available days and the memo are write-only; period, hours worked,
 * birthday and type can also be read.
 */
namespace SYTEVIO.ApiModels
{
    public class ApiDriverLeaveHour
        {
        private int _Year;
        public int Year { set => _Year = value; }       
        /// <summary>
        /// Leave quantities are decimal, so fractional days such as half a day keep their exact
        /// value.
        /// </summary>
        private decimal _MaxLeaveDays;
        public decimal MaxLeaveDays { set => _MaxLeaveDays = value; }
        private decimal _UsedDays;
        public decimal UsedDays { set => _UsedDays = value; }
        private string _Memo;

        public string Memo { set => _Memo = value; }
        private decimal _AvailableDays;

        public decimal AvailableDays { set => _AvailableDays = value; }
        private string _Period;
        public string Period { get => _Period; set => _Period = value; }
        private decimal _HoursWorked;
        public decimal HoursWorked { get => _HoursWorked; set => _HoursWorked = value; }
        private bool _Birthday;
        public bool Birthday { get => _Birthday; set => _Birthday = value; }
        private string _Type;
        public string Type { get => _Type; set => _Type = value; }
        }
    }
