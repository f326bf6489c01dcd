/*
 * Plain data holder for one stack frame: compile flag, index, language, type, location and two
 * variable lists. Both lists start empty rather than null, so callers can add to them without
 * checks.
 */
using System;
using System.Collections.Generic;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class CrossFireFrame
    {
        public bool IsDebugCompiled { get; set; }

        public int Index { get; set; }

        public String Language { get; set; }

        public String Type { get; set; }

        public Location Location { get; set; }

        public List<CrossFireVariable> objectVariables = new List<CrossFireVariable>();

        public List<CrossFireVariable> localVariables = new List<CrossFireVariable>();

        public CrossFireFrame()
        {
        }
    }
}
