/*
 * Enumerates five grab cases: left handle, range, right handle, none and out of range.
 */
namespace CustomUi.JALVANEX
{
    internal enum GrabType
    {
        LeftHandle,
        Range,
        RightHandle,
        None,
        OutOfRange
    };

}
