/*
 * Runs debug sessions of G2_ADD_ORDER, a procedure that inserts an order row and then raises its
 * quantity by one. xUnit builds a new instance for each test, so the constructor recreates the
 * table and procedure and sets P_ID 7 and P_QTY 2 as launch arguments, and Dispose drops both
 * again. Each test sets an OnStop callback, launches with a set of breakpoint lines and waits for
 * the session to end. The callback's return value picks a step kind, or with null lets the run
 * continue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio.Debugger.Interop;
using Sap.Data.Hana;
using VsHost;
using Xunit;

namespace HXEToolBox.Tests
{
    /// <summary>A debug session of a procedure, launched as the extension launches the engine, on the stand-in debugger server.</summary>
    public class DebuggerTests : IDisposable
    {
        const string Procedure = "SYSTEM.G2_ADD_ORDER";
        /// <summary>
        /// The same path is passed to Launch and expected back as each stop's File.
        /// </summary>
        static readonly string Script = Path.GetTempPath() + Procedure + ".hdbsql";
        readonly Debugger _debugger = new Debugger(new Guid("150D46C8-D8A4-401A-A29A-397E5EDFB61F"));
        readonly List<Debugger.Stop> _stops = new List<Debugger.Stop>();

        // Lines 4 and 5 of the definition are its BEGIN and the insert.
        public DebuggerTests()
        {
            HanaStandIn.Execute("drop table if exists g2_orders; create table g2_orders (id int, customer varchar(20), quantity int);"
                + " create or replace procedure g2_add_order(in p_id int, in p_customer varchar, in p_qty int) language plpgsql as $$\nbegin\n"
                + "  insert into g2_orders values (p_id, p_customer, p_qty);\n  update g2_orders set quantity = quantity + 1 where id = p_id;\nend $$");
            _debugger.Arguments["P_ID"] = "7";
            _debugger.Arguments["P_QTY"] = "2";
        }

        public void Dispose() => HanaStandIn.Execute("drop procedure g2_add_order; drop table g2_orders");

        void Debug(params int[] lines)
        {
            _debugger.Launch(Procedure, Script, HanaStandIn.ConnectionString, lines);
            // The 30 s bound turns a session that never ends into a failure with this message
            // instead of a hung test.
            Assert.True(_debugger.Ended.Wait(TimeSpan.FromSeconds(30)), "the session did not end");
        }

        static object Quantity()
        {
            using (var connection = new HanaConnection(HanaStandIn.ConnectionString))
            {
                connection.Open();
                return new HanaCommand("select quantity from g2_orders where id = 7", connection).ExecuteScalar();
            }
        }

        [Fact]
        public void ASessionBreaksAtTheSetLineWithTheArgumentsStepsAndEnds()
        {
            _debugger.OnStop = stop =>
            {
                _stops.Add(stop);
                // Stepping over at the first stop and returning null after that gives exactly two
                // stops: the breakpoint and the line the step lands on.
                return _stops.Count == 1 ? enum_STEPKIND.STEP_OVER : (enum_STEPKIND?)null;
            };
            Debug(4);

            Assert.Equal(new[] { 4, 5 }, _stops.ConvertAll(s => s.Line));
            Assert.Equal(new[] { "breakpoint", "step" }, _stops.ConvertAll(s => s.Cause));
            Assert.Equal(Script, _stops[0].File);
            Assert.Equal("SYSTEM.G2_ADD_ORDER Line 4", _stops[0].Frame);
            // P_CUSTOMER was never set in Arguments, so its value is expected as "NULL".
            Assert.Equal(new Dictionary<string, string> { ["P_ID"] = "7", ["P_CUSTOMER"] = "NULL", ["P_QTY"] = "2" }, _stops[0].Locals);
            // Quantity 2 inserted plus 1 from the update gives 3, which shows the procedure ran to
            // its end.
            Assert.Equal(3, Quantity());
        }

        [Fact]
        public void WatchExpressionsAreEvaluatedOverTheFramesVariables()
        {
            var values = new List<string>();
            _debugger.OnStop = stop =>
            {
                values.Add(stop.Evaluate("p_qty * 2 + p_id"));
                return null;
            };
            Debug(4);

            // With P_QTY 2 and P_ID 7, the lower-case expression gives 2 * 2 + 7 = 11.
            Assert.Equal("11", values[0]);
        }

        [Fact]
        public void DisabledAndDeletedBreakpointsAreNotHit()
        {
            _debugger.OnStop = stop =>
            {
                _stops.Add(stop);
                _debugger.Enable(5, false);
                _debugger.Delete(6);
                return null;
            };
            Debug(3, 5, 6);

            // At the stop on 3 the callback disables breakpoint 5 and deletes 6 before continuing,
            // so neither is hit and the procedure still finishes with quantity 3.
            Assert.Equal(new[] { 3 }, _stops.ConvertAll(s => s.Line));
            Assert.Equal(3, Quantity());
        }
    }
}
