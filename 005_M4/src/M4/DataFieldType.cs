namespace M4
{
    /// <summary>
    /// The fields of a local data template, numbered as their default rows on the Data Template
    /// form (ctlDataTemplateField.FieldDefaultRow).
    /// </summary>
    public enum DataFieldType
    {
        Name = 1,
        Symbol = 2,
        Periodicity = 3,
        Date = 4,
        Time = 5,
        Open = 6,
        High = 7,
        Low = 8,
        Close = 9,
        Volume = 10,
        OpenInterest = 11
    }
}
