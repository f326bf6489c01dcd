/*
 * Tool window pane that hosts the result control. On close, the base pane closes first and then
 * the control closes its reader.
 */
namespace hdbEditorToolbar
{
  using hdbEditorToolbar.GUI;
  using System;
  using System.Runtime.InteropServices;
  using Microsoft.VisualStudio.Shell;

  [Guid("04fc9f8a-0256-4935-9296-a3ee956d3933")]
  public class HdbsqlResultWindow : ToolWindowPane
  {
    public HdbsqlResultWindow() : base(null)
    {
      this.Caption = "HdbsqlResultWindow";
      this.Content = new HdbsqlResultWindowControl();
    }

    protected override void OnClose()
    {
      base.OnClose();
      (this.Content as HdbsqlResultWindowControl).CloseReader();
    }
  }
}
