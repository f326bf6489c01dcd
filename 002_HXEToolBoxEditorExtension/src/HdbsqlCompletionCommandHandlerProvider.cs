/*
 * For each editable HDBSQL view, finds the WPF view behind the native adapter and attaches a
 * single completion command handler, passing this provider so the handler can reach the imported
 * broker, service provider and navigator service.
 */
using System.ComponentModel.Composition;

using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Text.Operations;
using System;

namespace HXEToolBox.EditorExtension
{
	[Export(typeof(IVsTextViewCreationListener))]
	[Name("token completion handler")]
	[ContentType("HDBSQL")]
	[TextViewRole(PredefinedTextViewRoles.Editable)]
	internal class HdbsqlCompletionCommandHandlerProvider : IVsTextViewCreationListener
	{
		[Import]
		internal IVsEditorAdaptersFactoryService AdapterService = null;
		[Import]
		internal ICompletionBroker CompletionBroker { get; set; }
		[Import]
		internal SVsServiceProvider ServiceProvider { get; set; }
		[Import]
		internal ITextStructureNavigatorSelectorService NavigatorService { get; set; }

		public void VsTextViewCreated(IVsTextView textViewAdapter)
		{
			ITextView textView = AdapterService.GetWpfTextView(textViewAdapter);
			if (textView == null)
				return;

			Func<HdbsqlCompletionCommandHandler> createCommandHandler = delegate () { return new HdbsqlCompletionCommandHandler(textViewAdapter, textView, this); };
			// The property is keyed by the handler type in the view's property bag, so a repeat
			// creation event for the same view reuses the existing handler rather than adding
			// another.
			textView.Properties.GetOrCreateSingletonProperty(createCommandHandler);
		}
	}
}
