/*
 * A WPF control that is also a client of editor text markers. It supplies tooltip text and one
 * context command, which shows the same content in a message box. On any marker change it detaches
 * itself and invalidates the marker. It also shows a statement's result: elapsed milliseconds as a
 * link that brings windowFrame forward, a green tick for zero, and a red cross for negative
 * values. It carries the HanaStatementStruc and tracking span set by its owner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.TextManager.Interop;
using hdbEditorToolbar.HdbsqlAnalyzer;

namespace hdbEditorToolbar
{
    /// <summary>
    /// Interaction logic for lineMarker.xaml
    /// </summary>
    public partial class lineMarker : UserControl, IVsTextMarkerClient, IVsTextMarkerClientEx, IVsTextMarkerClientAdvanced
    {
        /// <summary>
        /// Used as both tooltip and message-box text; null makes GetTipText return S_FALSE.
        /// </summary>
        private string _content = "";
        private HanaStatementStruc m_statement;
        private ITrackingSpan m_trackingSpan;

        internal IVsWindowFrame windowFrame;

        public lineMarker(string content)
        {
            _content = content;
            InitializeComponent();
        }


        public void updateStatement(HanaStatementStruc hanaStatement)
        {
            m_statement = hanaStatement;
        }

        public HanaStatementStruc GetRelatedStatement()
        {
            return m_statement;
        }

        /// <summary>
        /// A positive mark, such as 120, appends "120 ms" to the link; each call adds another run
        /// instead of replacing the text.
        /// </summary>
        internal void setStyle(long mark)
        {
            TextBlock t = (TextBlock)FindName("block");
            if (mark > 0)
            {
                (FindName("link") as Hyperlink).Inlines.Add(string.Format("{0} ms", mark));
            }
            else if (mark == 0)
            {
                t.Foreground = Brushes.Green;
                t.Text = "✔";
            }
            else
            {
                t.Foreground = Brushes.Red;
                t.Text = "✘";
            }
        }

        private void Link_Click(object sender, RoutedEventArgs e)
        {
            // If windowFrame was never set, the click does nothing.
            windowFrame?.Show();
        }

        public void MarkerInvalidated()
        {
        }

        #region IVsTextMarkerClient Members


        /// <summary>
        /// The tip goes into the caller's one-slot array instead of being returned.
        /// </summary>
        public int GetTipText(IVsTextMarker pMarker, string[] pbstrText)
        {
            if (_content == null)
                return VSConstants.S_FALSE;
            pbstrText[0] = _content;
            return VSConstants.S_OK;
        }

        public void OnBufferSave(string pszFileName)
        {
        }

        public void OnBeforeBufferClose()
        {
        }

        public int GetMarkerCommandInfo(IVsTextMarker pMarker, int iItem, string[] pbstrText, uint[] pcmdf)
        {
            // Replacing pbstrText or pcmdf with new arrays does not reach the caller, so the
            // caller's own one-slot arrays are filled.
            if (pbstrText != null)
            {
                pbstrText[0] = "What does it mean?";
            }
            if (pcmdf != null)
            {
                pcmdf[0] = 257u;
            }
            return VSConstants.S_OK;
        }

        public int ExecMarkerCommand(IVsTextMarker pMarker, int iItem)
        {
            System.Windows.Forms.MessageBox.Show(_content);
            return VSConstants.S_OK;
        }

        public void OnAfterSpanReload()
        {
        }

        #endregion

        /// <summary>
        /// The first change to the marked text detaches this client and invalidates the marker, so
        /// the marker is removed instead of following the edit.
        /// </summary>
        public int OnAfterMarkerChange(IVsTextMarker pMarker)
        {
            pMarker.UnadviseClient();
            pMarker.Invalidate();
            return VSConstants.S_OK;
        }

        internal void setSpan(ITrackingSpan trackingSpan)
        {
            m_trackingSpan = trackingSpan;
        }

        internal ITrackingSpan GetTrackingSpan()
        {
            return m_trackingSpan;
        }

        #region IVsTextMarkerClientEx Members

        public int MarkerInvalidated(IVsTextLines pBuffer, IVsTextMarker pMarker)
        {
            return VSConstants.S_OK;
        }

        public int OnHoverOverMarker(IVsTextView pView, IVsTextMarker pMarker, int fShowUI)
        {
            return VSConstants.S_OK;
        }


        #endregion

        public int OnMarkerTextChanged(IVsTextMarker pMarker)
        {
            return VSConstants.S_OK;
        }
    }
    /// <summary>
    /// Holds the display name of one supported Visual Studio version.
    /// </summary>
    class VSVersionSupported
    {
        public static readonly string VS2017 = "Visual Studio 2017";
    }
}
