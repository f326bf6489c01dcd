using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Utilities;
using hdbEditorToolbar;
using hdbEditorToolbar.Providers;

namespace HXEToolBox.EditorExtension
{
	/// <summary>
	/// Establishes an <see cref="IAdornmentLayer"/> and exports the <see cref="IWpfTextViewCreationListener"/>
	/// that tracks the active <see cref="IWpfTextView"/> on its creation
	/// </summary>
	[Export(typeof(IWpfTextViewCreationListener))]
	[ContentType("HDBSQL")]
	[TextViewRole(PredefinedTextViewRoles.Document)]
	internal sealed class HdbEditorTextAdornmentTextViewCreationListener : IWpfTextViewCreationListener
	{
		/// <summary>
		/// Defines the adornment layer for the adornment. This layer is ordered
		/// after the selection layer in the Z-order
		/// </summary>
		[Export(typeof(AdornmentLayerDefinition))]
		[Name("hdbEditorTextAdornment")]
		[Order(After = PredefinedAdornmentLayers.Selection,Before = PredefinedAdornmentLayers.Text)]
		private AdornmentLayerDefinition editorAdornmentLayer;

		/// <summary>
		/// SQL editor views created and not yet closed.
		/// </summary>
		private int openViewCount;


		/// <summary>
		/// Registers the text view with the connection provider when a textView is created.
		/// </summary>
		/// <param name="textView">The <see cref="IWpfTextView"/> that was created</param>
		public void TextViewCreated(IWpfTextView textView)
		{
			// Turn on toolbar UI when any editor window with sql file is open
			EditorMenuPackage._instance.TurnOnUIContext(1);
			openViewCount++;
			// The view that was just created becomes the active one, so toolbar commands act on
			// the newest SQL editor until another view gets focus.
			HdbsqlConnectionProvider.GetInstance().ActiveView = textView;

			textView.Closed += TextView_Closed;
			textView.GotAggregateFocus += TextView_GotAggregateFocus;
		}

		/// <summary>
		/// Switching focus between open SQL editors moves the active view; the cast yields null if
		/// the sender is not a WPF view.
		/// </summary>
		private void TextView_GotAggregateFocus(object sender, EventArgs e)
		{
			HdbsqlConnectionProvider.GetInstance().ActiveView = sender as IWpfTextView;
		}

		/// <summary>
		/// Closing the last open SQL view turns the toolbar context off.
		/// </summary>
		private void TextView_Closed(object sender, EventArgs e)
		{
			IWpfTextView txtView = sender as IWpfTextView;

			// Turn off toolbar UI
			if (--openViewCount == 0)
				EditorMenuPackage._instance.TurnOnUIContext(0);

			// Only the closed view's connection is dropped; the active view is not reset here.
			HdbsqlConnectionProvider.GetInstance().DropViewConnection(txtView);
		}
	}
}
