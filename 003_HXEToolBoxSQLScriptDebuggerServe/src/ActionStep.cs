namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    /// <summary>
    /// Indicates how should the debugger move when instructed to continue execution of the 
    /// script.
    /// </summary>
    public enum ActionStep
    {
        /// <summary>
        /// Undefined, meaning that the script should continue normally to the next breakpoint.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Stop at the next line.
        /// </summary>
        StepNext = 1,
        /// <summary>
        /// Step into calls to procedures or functions.
        /// </summary>
        StepIn = 2,
        /// <summary>
        /// Resume execution until the current procedure or function is exited.
        /// </summary>
        StepOut = 3
    }
}
