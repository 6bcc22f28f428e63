/*
 * Holds a portfolio name, an account name and an optional currency id.
 */
namespace Entities
{
    public class PortfolioWithAccountAndCurrencyId
    {
        public int? CurrencyId { get; set; }

        public string Account { get; set; }

        public string Portfolio { get; set; }
    }
}
