namespace BLayerCommon
{
    /// <summary>
    /// Definition of one F4 value list: the field Name of structure/table TabName (or search help
    /// SearchHelp), the hit-list columns KeyField and TextField, and an optional restriction
    /// SelField = SelValue. TabName CUSTOM means the list of SAP users.
    /// </summary>
    public class Lookup
    {
        public Lookup(string name, string keyField, string textField, string tabName, string searchHelp)
            : this(name, keyField, textField, tabName, searchHelp, string.Empty, string.Empty)
        {
        }

        public Lookup(string name, string keyField, string textField, string tabName, string searchHelp, string selField, string selValue)
        {
            Name = name;
            KeyField = keyField;
            TextField = textField;
            TabName = tabName;
            SearchHelp = searchHelp;
            SelField = selField;
            SelValue = selValue;
        }

        public string Name { get; private set; }
        public string KeyField { get; private set; }
        public string TextField { get; private set; }
        public string TabName { get; private set; }
        public string SearchHelp { get; private set; }
        public string SelField { get; private set; }
        public string SelValue { get; private set; }
    }
}
