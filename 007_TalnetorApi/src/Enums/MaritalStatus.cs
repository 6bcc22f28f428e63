/*
 * Marital status options; the five members default to values zero through four in declaration
 * order.
 */
using System;

namespace Talnetor.Api.Enums
{
    public enum MaritalStatus
    {
        Single,
        Married,
        Divorced,
        CivilUnion,
        Widowed,
    }
}
