/*
 * Name and value pair for combo box items. ToString returns Name, so the combo shows the name. The
 * value may be a boxed int or a string. The name-only constructor also uses the name as the value.
 */
namespace M4.ChartTools.CustomIndicatorMenu
{
    public class ComboboxParameterItem
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public ComboboxParameterItem()
        {
        }
        public ComboboxParameterItem(string aName, int aValue)
        {
            this.Name = aName;
            this.Value = aValue;
        }
        public ComboboxParameterItem(string aName, string aValue)
        {
            this.Name = aName;
            this.Value = aValue;
        }
        public ComboboxParameterItem(string aName)
        {
            this.Name = aName;
            this.Value = aName;
        }


        public override string ToString()
        {
            return Name;
        }
    }
}
