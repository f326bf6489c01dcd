namespace HXEToolBox.SQLScriptDebugger.Dialog
{
    /// <summary>
    /// One parameter of the procedure to debug, with the value the user gave it.
    /// </summary>
    public class NameValue
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public string ParamType { get; set; }
        public string Value { get; set; }
        public bool IsNull { get; set; }
    }
}
