/*
 * Describes a leave with start and end times, an all-day flag, a reason, a day count and an
 * acceptance flag, all readable and writable. Days is stored as assigned, not derived from the two
 * times.
 */
using System;

namespace SYTEVIO.ApiModels
{
    public class ApiLeave
    {
        private DateTime _StartTime;
        public DateTime StartTime { get => _StartTime; set => _StartTime = value; }
        private DateTime _EndTime;
        public DateTime EndTime { get => _EndTime; set => _EndTime = value; }
        private bool _AllDay;
        public bool AllDay { get => _AllDay; set => _AllDay = value; }
        private string _Reason;
        public string Reason { get => _Reason; set => _Reason = value; }
        private decimal _Days;
        public decimal Days { get => _Days; set => _Days = value; }
        private bool _Accepted;
        public bool Accepted { get => _Accepted; set => _Accepted = value; }
    }
    }
