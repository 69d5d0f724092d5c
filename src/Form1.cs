using System;
using System.Drawing;
using System.Windows.Forms;

namespace TailSharp {
    /// <summary>
    /// The main window: one tab per followed file, with the tab's TailSharpFile in its Tag. The
    /// menu commands act on the selected tab's file and do nothing when no tab is open.
    /// </summary>
    public partial class Form1 : Form {
        private const int DEFAULT_CACHE_TIME = 1000;
        private const int DEFAULT_MAX_LENGTH = 1000000;

        /// <summary>
        /// Poll interval and cap for files opened next; the Options menu changes them.
        /// </summary>
        private int m_CacheTime = DEFAULT_CACHE_TIME;
        private int m_MaxLength = DEFAULT_MAX_LENGTH;

        public Form1() {
            InitializeComponent();
            // Mono lays out a ToolStripTextBox at its preferred width, which it reports as 0.
            phraseBox.TextBox.MinimumSize = new Size(150, 0);
        }

        public void OpenFile(string sFileName) {
            RichTextBox textBox = new RichTextBox();
            textBox.Dock = DockStyle.Fill;

            TailSharpFile.TailSharpFileInit init = new TailSharpFile.TailSharpFileInit();
            init.sFileName = sFileName;
            init.textBox = textBox;
            init.asyncCallback = new AsyncCallback(FileChanged);
            init.iCacheTime = m_CacheTime;
            init.iMaxLength = m_MaxLength;
            init.bWordWrap = false;
            init.font = new Font(FontFamily.GenericMonospace, 9);
            TailSharpFile file = new TailSharpFile(init);

            TabPage page = new TabPage(file.GetTitle());
            page.Tag = file;
            page.Controls.Add(textBox);
            tabControl.TabPages.Add(page);
            tabControl.SelectedTab = page;
            file.OpenFile();
            UpdateStatus();
        }

        internal TailSharpFile GetSelectedFile() {
            if (tabControl.SelectedTab == null) {
                return null;
            }
            return (TailSharpFile)tabControl.SelectedTab.Tag;
        }

        /// <summary>
        /// Adds the phrase to the selected file's highlights and colours the text already shown.
        /// </summary>
        internal void AddHighlight(string sPhrase, Color clr) {
            TailSharpFile file = GetSelectedFile();
            if (file != null && sPhrase.Length > 0) {
                file.AddHighlight(sPhrase, clr);
                file.ApplyHighlighters(0);
            }
        }

        /// <summary>
        /// Called on pool threads, also while Main still opens files and the window has no handle.
        /// </summary>
        private void FileChanged(IAsyncResult ar) {
            if (IsHandleCreated) {
                BeginInvoke(new MethodInvoker(UpdateStatus));
            }
        }

        private void UpdateStatus() {
            TailSharpFile file = GetSelectedFile();
            statusLabel.Text = (file == null) ? "" : file.GetInfoString();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateStatus();
        }

        private void openItem_Click(object sender, EventArgs e) {
            using (OpenFileDialog dlg = new OpenFileDialog()) {
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    OpenFile(dlg.FileName);
                }
            }
        }

        private void fileCommand_Click(object sender, EventArgs e) {
            TailSharpFile file = GetSelectedFile();
            if (file == null) {
                return;
            }

            if (sender == closeItem) {
                file.CloseFile();
                tabControl.SelectedTab.Dispose();
                UpdateStatus();
            } else if (sender == truncateItem) {
                file.Truncate();
            } else if (sender == followItem) {
                file.SetObservationActive(!file.GetObservationActive());
            } else if (sender == clearItem) {
                file.ClearView();
            } else if (sender == wordWrapItem) {
                file.EnableWordWrap(!file.IsWordWrapEnabled());
            } else if (sender == topItem) {
                file.ScrollToBegin();
            } else if (sender == endItem) {
                file.ScrollToEnd();
            } else if (sender == fontItem) {
                using (FontDialog dlg = new FontDialog()) {
                    dlg.Font = file.GetTextBox().Font;
                    if (dlg.ShowDialog(this) == DialogResult.OK) {
                        file.SetFont(dlg.Font);
                    }
                }
            } else if (sender == addHighlightItem) {
                using (ColorDialog dlg = new ColorDialog()) {
                    if (phraseBox.Text.Length > 0 && dlg.ShowDialog(this) == DialogResult.OK) {
                        AddHighlight(phraseBox.Text, dlg.Color);
                    }
                }
            } else if (phraseBox.Text.Length > 0) {
                // Find starts from the top; Find next and Find previous go on from the selection.
                if (!file.FindText(phraseBox.Text, matchCaseItem.Checked, sender != findItem, sender == findPreviousItem)) {
                    statusLabel.Text = "\"" + phraseBox.Text + "\" not found";
                }
            }
        }

        private void removeHighlightItem_Click(object sender, EventArgs e) {
            TailSharpFile file = GetSelectedFile();
            if (file != null) {
                file.RemoveHighlighter(((ToolStripItem)sender).Text, true);
            }
        }

        /// <summary>
        /// Shows the selected file's state in a menu as it opens: check marks, the list of
        /// highlights to remove, and the numbers in the option boxes.
        /// </summary>
        internal void menu_DropDownOpening(object sender, EventArgs e) {
            TailSharpFile file = GetSelectedFile();
            removeHighlightMenu.DropDownItems.Clear();
            followItem.Checked = file != null && file.GetObservationActive();
            wordWrapItem.Checked = file != null && file.IsWordWrapEnabled();
            if (file == null) {
                return;
            }

            for (int n = 0; n < file.GetHighlighterCount(); n++) {
                removeHighlightMenu.DropDownItems.Add(file.GetHighlighter(n).GetPhrase(), null, removeHighlightItem_Click);
            }
            maxLengthBox.Text = file.GetMaxTextLength().ToString();
            pollIntervalBox.Text = file.GetCacheTime().ToString();
        }

        /// <summary>
        /// Enter in an option box sets the number on the selected file and keeps it for files
        /// opened later; text that is not a number changes nothing.
        /// </summary>
        internal void optionBox_KeyUp(object sender, KeyEventArgs e) {
            TailSharpFile file = GetSelectedFile();
            int n;
            if (e.KeyCode != Keys.Enter || file == null || !int.TryParse(((ToolStripTextBox)sender).Text, out n)) {
                return;
            }

            if (sender == maxLengthBox) {
                file.SetMaxTextLength(n);
                m_MaxLength = file.GetMaxTextLength();
            } else {
                file.SetCacheTime(n);
                m_CacheTime = file.GetCacheTime();
            }
        }
    }
}
