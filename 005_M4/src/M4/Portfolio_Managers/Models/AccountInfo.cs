namespace M4.Portfolio_Managers.Models
{
    /// <summary>
    /// One account of a portfolio manager as the import dialog lists it: alias, number and currency.
    /// </summary>
    public class AccountInfo
    {
        public AccountInfo(string alias, string number, string currency)
        {
            Alias = alias;
            Number = number;
            Currency = currency;
        }

        public string Alias { get; set; }

        public string Number { get; set; }

        public string Currency { get; set; }
    }
}
