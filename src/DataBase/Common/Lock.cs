/*
 * Plain record of one lock on an inbound number and warehouse: who set it, when and why, plus the
 * matching unlock details. It carries no ORM attributes and every property is a bare get/set, so
 * the lock and unlock halves stay consistent only through whoever sets them.
 */
namespace DataBase.Common
{
    using System;

    public class Lock
    {
        /// <summary>
        /// Defaults to false, so a new Lock reads as not unlocked until Is_UnLock is set.
        /// </summary>
        private bool _Is_UnLock;
        /// <summary>
        /// LockID is an int that defaults to 0; nothing here assigns or increments it.
        /// </summary>
        private int _LockID;
        /// <summary>
        /// Both DateTime fields default to DateTime.MinValue, so UnlockDate reads as MinValue while
        /// no unlock has been recorded.
        /// </summary>
        private System.DateTime _LockDate;
        private string _LockReason;
        private string _LockUser;
        private string _InNo;
        private string _UnlockReason;
        private string _UnlockUser;
        private System.DateTime _UnlockDate;
        private string _WHCode;

        public string InNo
        {
            get
            {
                return this._InNo;
            }
            set
            {
                this._InNo = value;
            }
        }

        public System.DateTime LockDate
        {
            get
            {
                return this._LockDate;
            }
            set
            {
                this._LockDate = value;
            }
        }

        public string LockReason
        {
            get
            {
                return this._LockReason;
            }
            set
            {
                this._LockReason = value;
            }
        }

        /// <summary>
        /// Setting UnlockDate or UnlockUser does not change Is_UnLock; each of the three must be
        /// assigned separately.
        /// </summary>
        public System.DateTime UnlockDate
        {
            get
            {
                return this._UnlockDate;
            }
            set
            {
                this._UnlockDate = value;
            }
        }

        public string UnlockReason
        {
            get
            {
                return this._UnlockReason;
            }
            set
            {
                this._UnlockReason = value;
            }
        }

        public string LockUser
        {
            get
            {
                return this._LockUser;
            }
            set
            {
                this._LockUser = value;
            }
        }

        public string UnlockUser
        {
            get
            {
                return this._UnlockUser;
            }
            set
            {
                this._UnlockUser = value;
            }
        }

        /// <summary>
        /// WHCode and InNo are stored independently, and neither is validated here.
        /// </summary>
        public string WHCode
        {
            get
            {
                return this._WHCode;
            }
            set
            {
                this._WHCode = value;
            }
        }

        public bool Is_UnLock
        {
            get
            {
                return this._Is_UnLock;
            }
            set
            {
                this._Is_UnLock = value;
            }
        }

        public int LockID
        {
            get
            {
                return this._LockID;
            }
            set
            {
                this._LockID = value;
            }
        }
    }
}
