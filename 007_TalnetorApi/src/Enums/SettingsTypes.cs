/*
 * Deduction settings; NoDeduction defaults to zero and All to three, following declaration order.
 */
namespace Talnetor.Api.Enums
{
    public enum SettingsTypes
    {
        NoDeduction,
        OnlyRealized,
        OnlyManagementFee,
        All
    }
}
