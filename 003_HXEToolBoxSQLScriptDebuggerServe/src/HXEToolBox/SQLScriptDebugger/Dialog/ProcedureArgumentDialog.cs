/*
 * Shows a WinForms dialog whose grid is bound to a list of NameValue rows, one per procedure
 * parameter. Calls must come in order: AddParameterValue for each parameter, then DataBind, then
 * showing the dialog, then GetParameterOutput. Edits to the Value and NULL cells are written back
 * through data binding into the same NameValue objects that GetParameterOutput returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HXEToolBox.SQLScriptDebugger.Dialog
{
    /// <summary>
    /// Asks the values of the procedure's parameters before it is debugged: one row per parameter
    /// with its name, type and direction, a value to type and a NULL choice.
    /// </summary>
    public class ProcedureArgumentDialog : Form
    {
        /// <summary>
        /// These rows are bound to the grid and edited in place.
        /// </summary>
        private readonly List<NameValue> _parameters = new List<NameValue>();
        private readonly DataGridView _grid = new DataGridView();

        public ProcedureArgumentDialog()
        {
            Text = "Procedure Arguments";
            Width = 520;
            Height = 300;
            _grid.Name = "parameterGrid";
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            // Turning off auto-generation keeps only the five columns below, each tied to a
            // NameValue property by DataPropertyName.
            _grid.AutoGenerateColumns = false;
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", ReadOnly = true });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "DataType", HeaderText = "Type", DataPropertyName = "DataType", ReadOnly = true });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ParamType", HeaderText = "Direction", DataPropertyName = "ParamType", ReadOnly = true });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", DataPropertyName = "Value" });
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "IsNull", HeaderText = "NULL", DataPropertyName = "IsNull" });

            // Because the buttons carry a DialogResult, clicking either closes the modal dialog
            // with that result.
            var ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // With right-to-left flow, Cancel, added first, sits at the right edge and OK sits to
            // its left.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // The fill grid is added before the bottom panel, so the panel is docked first and the
            // grid fills the space above it.
            Controls.Add(_grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void AddParameterValue(string name, string dataType, string paramType)
        {
            // Rows keep the order of these calls; each starts with a null Value and IsNull false
            // until the user edits it.
            _parameters.Add(new NameValue { Name = name, DataType = dataType, ParamType = paramType });
        }

        public void DataBind()
        {
            _grid.DataSource = new BindingSource { DataSource = _parameters };
        }

        /// <summary>
        /// The parameters in their order, with the values typed; a cell still being edited counts.
        /// </summary>
        public List<NameValue> GetParameterOutput()
        {
            // EndEdit commits a cell still being edited, then a new list of the same row objects
            // is returned.
            _grid.EndEdit();
            return _parameters.ToList();
        }
    }
}
