/*
 * Plain data holder for one variable, all as strings; even RowCount is text, so callers parse it
 * themselves.
 */
using System;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class CrossFireVariable
    {
        public String Name { get; set; }

        public String Type { get; set; }

        public String Category { get; set; }

        public String Value { get; set; }

        public String Handle { get; set; }

        public String RowCount { get; set; }

        public CrossFireVariable() { }
    }
}
