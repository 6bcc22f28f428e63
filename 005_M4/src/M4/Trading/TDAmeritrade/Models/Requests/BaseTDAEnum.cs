/*
 * Base for string-valued option sets. Each instance wraps one string, and equality, hashing and
 * ToString all go through that string, so two separately built instances with the same text
 * compare equal.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using System;
    using System.Collections.Generic;

    public class BaseTDAEnum
    {
        private string _value;

        public BaseTDAEnum(string value)
        {
            this._value = value;
        }

        /// <summary>
        /// Checks only that obj is some BaseTDAEnum, not the same subclass, so a TDAStopType
        /// wrapping BID equals a TDAPriceLinkBasis wrapping BID.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is BaseTDAEnum @enum &&
                   _value == @enum._value;
        }

        /// <summary>
        /// The hash depends only on the wrapped string, so it agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return -1939223833 + EqualityComparer<string>.Default.GetHashCode(_value);
        }

        public override string ToString()
        {
            return _value;
        }

        public static bool operator ==(BaseTDAEnum status1, BaseTDAEnum status2)
        {
            return EqualityComparer<BaseTDAEnum>.Default.Equals(status1, status2);
        }

        public static bool operator !=(BaseTDAEnum status1, BaseTDAEnum status2)
        {
            return !(status1 == status2);
        }

        /// <summary>
        /// Compares a raw string to the wrapped value, e.g. "FILLED" == TDAOrderStatus.FILLED is
        /// true.
        /// </summary>
        public static bool operator ==(string status1, BaseTDAEnum status2)
        {
            return EqualityComparer<string>.Default.Equals(status1, status2._value);
        }

        public static bool operator !=(string status1, BaseTDAEnum status2)
        {
            return !(status1 == status2._value);
        }
    }
}
