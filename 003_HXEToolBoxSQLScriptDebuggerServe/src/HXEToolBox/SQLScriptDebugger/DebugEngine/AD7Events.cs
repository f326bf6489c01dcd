/*
 * Wraps the engine's notifications as debug events and provides the enumerators the debugger reads
 * collections through. EngineCallback passes each event with the engine as both engine and
 * program, the engine's process, and the interface id and attributes the event fixed at
 * construction. Each event class sets its own interface and whether it is asynchronous,
 * synchronous or a stopping event; the engine sends the stopping ones with its thread. AD7Enum is
 * a cursor over a fixed array, reused by the thread, frame, property and bound breakpoint
 * enumerators.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Debugger.Interop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HXEToolBox.SQLScriptDebugger.DebugEngine
{
    /// <summary>
    /// Sends the engine's events to the debugger.
    /// </summary>
    public sealed class EngineCallback
    {
        private readonly AD7Engine _engine;
        private readonly IDebugEventCallback2 _callback;

        public EngineCallback(AD7Engine engine, IDebugEventCallback2 callback)
        {
            _engine = engine;
            _callback = callback;
        }

        public void Send(AD7Event debugEvent, IDebugThread2 thread)
        {
            Guid iid = debugEvent.Iid;
            // The engine is passed twice because it implements both the engine and the program
            // interface.
            _callback.Event(_engine, _engine.Process, _engine, thread, debugEvent, ref iid, debugEvent.Attributes);
        }

        /// <summary>
        /// The server ended the session: the program is gone and its connections are dropped.
        /// </summary>
        public void ProgramDestroyed(uint exitCode)
        {
            // The connections are dropped before the destroy event reaches the debugger.
            _engine.Close();
            Send(new AD7ProgramDestroyEvent(exitCode), null);
        }
    }

    public abstract class AD7Event : IDebugEvent2
    {
        protected AD7Event(Type eventInterface, enum_EVENTATTRIBUTES attributes)
        {
            // Type.GUID reads the interface's Guid attribute; the debugger uses this id to tell
            // which event it got.
            Iid = eventInterface.GUID;
            Attributes = (uint)attributes;
        }

        public Guid Iid { get; }
        public uint Attributes { get; }

        public int GetAttributes(out uint pdwAttrib)
        {
            pdwAttrib = Attributes;
            return VSConstants.S_OK;
        }
    }

    public sealed class AD7EngineCreateEvent : AD7Event, IDebugEngineCreateEvent2
    {
        private readonly IDebugEngine2 _engine;

        public AD7EngineCreateEvent(IDebugEngine2 engine) : base(typeof(IDebugEngineCreateEvent2), enum_EVENTATTRIBUTES.EVENT_ASYNCHRONOUS)
        {
            _engine = engine;
        }

        public int GetEngine(out IDebugEngine2 pEngine)
        {
            pEngine = _engine;
            return VSConstants.S_OK;
        }
    }

    public sealed class AD7ProgramCreateEvent : AD7Event, IDebugProgramCreateEvent2
    {
        public AD7ProgramCreateEvent() : base(typeof(IDebugProgramCreateEvent2), enum_EVENTATTRIBUTES.EVENT_ASYNCHRONOUS) { }
    }

    /// <summary>
    /// Synchronous: the debugger binds the breakpoints, then continues it, and the session starts.
    /// </summary>
    public sealed class AD7LoadCompleteEvent : AD7Event, IDebugLoadCompleteEvent2
    {
        public AD7LoadCompleteEvent() : base(typeof(IDebugLoadCompleteEvent2), enum_EVENTATTRIBUTES.EVENT_SYNCHRONOUS) { }
    }

    public sealed class AD7BreakpointBoundEvent : AD7Event, IDebugBreakpointBoundEvent2
    {
        private readonly IDebugPendingBreakpoint2 _pending;
        private readonly IDebugBoundBreakpoint2 _bound;

        public AD7BreakpointBoundEvent(IDebugPendingBreakpoint2 pending, IDebugBoundBreakpoint2 bound) : base(typeof(IDebugBreakpointBoundEvent2), enum_EVENTATTRIBUTES.EVENT_ASYNCHRONOUS)
        {
            _pending = pending;
            _bound = bound;
        }

        public int GetPendingBreakpoint(out IDebugPendingBreakpoint2 ppPendingBP)
        {
            ppPendingBP = _pending;
            return VSConstants.S_OK;
        }

        public int EnumBoundBreakpoints(out IEnumDebugBoundBreakpoints2 ppEnum)
        {
            ppEnum = new AD7BoundBreakpointEnum(new[] { _bound });
            return VSConstants.S_OK;
        }
    }

    public sealed class AD7BreakpointEvent : AD7Event, IDebugBreakpointEvent2
    {
        private readonly IDebugBoundBreakpoint2[] _breakpoints;

        /// <summary>
        /// A stopping event: the program halts and the debugger then reads the thread's frames.
        /// </summary>
        public AD7BreakpointEvent(IEnumerable<IDebugBoundBreakpoint2> breakpoints) : base(typeof(IDebugBreakpointEvent2), enum_EVENTATTRIBUTES.EVENT_ASYNC_STOP)
        {
            // ToArray takes a snapshot, so later changes to the engine's list do not alter the
            // reported hits.
            _breakpoints = breakpoints.ToArray();
        }

        public int EnumBreakpoints(out IEnumDebugBoundBreakpoints2 ppEnum)
        {
            ppEnum = new AD7BoundBreakpointEnum(_breakpoints);
            return VSConstants.S_OK;
        }
    }

    public sealed class AD7StepCompleteEvent : AD7Event, IDebugStepCompleteEvent2
    {
        public AD7StepCompleteEvent() : base(typeof(IDebugStepCompleteEvent2), enum_EVENTATTRIBUTES.EVENT_ASYNC_STOP) { }
    }

    public sealed class AD7OutputStringEvent : AD7Event, IDebugOutputStringEvent2
    {
        private readonly string _text;

        public AD7OutputStringEvent(string text) : base(typeof(IDebugOutputStringEvent2), enum_EVENTATTRIBUTES.EVENT_ASYNCHRONOUS)
        {
            _text = text;
        }

        public int GetString(out string pbstrString)
        {
            pbstrString = _text;
            return VSConstants.S_OK;
        }
    }

    public sealed class AD7ProgramDestroyEvent : AD7Event, IDebugProgramDestroyEvent2
    {
        private readonly uint _exitCode;

        public AD7ProgramDestroyEvent(uint exitCode) : base(typeof(IDebugProgramDestroyEvent2), enum_EVENTATTRIBUTES.EVENT_ASYNCHRONOUS)
        {
            _exitCode = exitCode;
        }

        public int GetExitCode(out uint pdwExit)
        {
            pdwExit = _exitCode;
            return VSConstants.S_OK;
        }
    }

    /// <summary>
    /// The enumerators the debugger reads threads, frames, variables and breakpoints through.
    /// </summary>
    public class AD7Enum<T, TEnum> where TEnum : class
    {
        private readonly T[] _items;
        /// <summary>
        /// Position of the next item, kept across calls until Reset.
        /// </summary>
        private uint _next;

        public AD7Enum(T[] items)
        {
            _items = items;
        }

        public int Next(uint celt, T[] rgelt, ref uint pceltFetched)
        {
            uint fetched = 0;
            // Fetches until celt items are filled or the array runs out: with 3 items, _next 2 and
            // celt 2, one item is fetched and S_FALSE returned.
            for (; fetched < celt && _next < _items.Length; fetched++)
                rgelt[fetched] = _items[_next++];
            pceltFetched = fetched;
            return fetched == celt ? VSConstants.S_OK : VSConstants.S_FALSE;
        }

        public int Skip(uint celt)
        {
            // Clamped at the end: with 3 items, _next 1 and Skip(5), _next becomes 3 and S_FALSE
            // is returned.
            _next = (uint)Math.Min(_items.Length, _next + celt);
            return _next < _items.Length ? VSConstants.S_OK : VSConstants.S_FALSE;
        }

        public int Reset()
        {
            _next = 0;
            return VSConstants.S_OK;
        }

        public int Clone(out TEnum ppEnum)
        {
            // Cloning is not supported, so callers cannot take a second cursor.
            ppEnum = null;
            return VSConstants.E_NOTIMPL;
        }

        public int GetCount(out uint pcelt)
        {
            pcelt = (uint)_items.Length;
            return VSConstants.S_OK;
        }
    }

    public sealed class AD7ThreadEnum : AD7Enum<IDebugThread2, IEnumDebugThreads2>, IEnumDebugThreads2
    {
        public AD7ThreadEnum(IDebugThread2[] threads) : base(threads) { }
    }

    public sealed class AD7FrameInfoEnum : AD7Enum<FRAMEINFO, IEnumDebugFrameInfo2>, IEnumDebugFrameInfo2
    {
        public AD7FrameInfoEnum(FRAMEINFO[] frames) : base(frames) { }
    }

    public sealed class AD7PropertyInfoEnum : AD7Enum<DEBUG_PROPERTY_INFO, IEnumDebugPropertyInfo2>, IEnumDebugPropertyInfo2
    {
        public AD7PropertyInfoEnum(DEBUG_PROPERTY_INFO[] properties) : base(properties) { }

        /// <summary>
        /// This interface's Next uses an out count, so it starts it at 0 and forwards to the base
        /// method's ref form.
        /// </summary>
        public int Next(uint celt, DEBUG_PROPERTY_INFO[] rgelt, out uint pceltFetched)
        {
            pceltFetched = 0;
            return Next(celt, rgelt, ref pceltFetched);
        }
    }

    public sealed class AD7BoundBreakpointEnum : AD7Enum<IDebugBoundBreakpoint2, IEnumDebugBoundBreakpoints2>, IEnumDebugBoundBreakpoints2
    {
        public AD7BoundBreakpointEnum(IDebugBoundBreakpoint2[] breakpoints) : base(breakpoints) { }
    }
}
