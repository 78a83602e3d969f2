/*
 * Holds one stop of a ride, as kept in ApiRide.Actions, as a plain data object: each property only
 * stores or returns its private field, with no checks or defaults, so null strings and lists are
 * kept as given.
 */
using System;
using System.Collections.Generic;

namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// One stop of a ride with its cargo lines; only the id and the type can be read.
    /// </summary>
    public class ApiRideAction
    {
        private int _Id;
        public int Id { get => _Id; set => _Id = value; }
        private string _ActionType;
        public string ActionType { set => _ActionType = value; }
        /// <summary>
        /// DateTime is a value type, so a stop never given a load date holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _LoadDate;
        public DateTime LoadDate { set => _LoadDate = value; }
        /// <summary>
        /// Order is kept as text, so sorting on it compares strings, not numbers.
        /// </summary>
        private string _Order;
        public string Order { set => _Order = value; }
        private string _Name;
        public string Name { set => _Name = value; }
        private string _Address;
        public string Address { set => _Address = value; }
        private string _Address2;
        public string Address2 { set => _Address2 = value; }
        private string _ZipCode;
        public string ZipCode { set => _ZipCode = value; }
        private string _City;
        public string City { set => _City = value; }
        private string _Country;
        public string Country { set => _Country = value; }
        private string _Telephone;
        public string Telephone { set => _Telephone = value; }
        private string _LastFleetState;
        public string LastFleetState { set => _LastFleetState = value; }
        private string _Reference;
        public string Reference { set => _Reference = value; }
        private string _Cmr;
        public string Cmr { set => _Cmr = value; }
        /// <summary>
        /// A stop never marked keeps the bool default of false.
        /// </summary>
        private bool _IsDone;
        public bool IsDone { set => _IsDone = value; }
        /// <summary>
        /// The setter keeps the caller's list reference rather than a copy, so later changes to
        /// that list show here, and null is stored as well.
        /// </summary>
        private List<ApiRideActionLine> _Lines;

        public List<ApiRideActionLine> Lines { set => _Lines = value; }
        /// <summary>
        /// Unlike ActionType, which is text that cannot be read back, Type can be both set and
        /// read.
        /// </summary>
        private ApiStageType _Type;
        public ApiStageType Type { get => _Type; set => _Type = value; }
        
    }
    }
