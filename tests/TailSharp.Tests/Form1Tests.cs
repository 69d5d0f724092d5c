/*
 * Tests Form1 and the TailSharpFile in each tab, using files written to a temporary folder of
 * their own. Each test opens files through Form1.OpenFile and then triggers commands with
 * PerformClick, menu handlers called directly, or optionBox_KeyUp. FileChanged posts status
 * updates with BeginInvoke, and only once the window has a handle, so tests that wait on later
 * changes call Show and pump messages through WaitFor. Dispose closes every tab's file before it
 * disposes the form and deletes the folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TailSharp.Tests {
    /// <summary>
    /// Drives Form1 and the TailSharpFile of each tab as the program joins them, on files made in
    /// a folder of the test's own.
    /// </summary>
    public class Form1Tests : IDisposable {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own random
        /// folder and its own Form1.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Form1 m_Form = new Form1();

        public Form1Tests() {
            // The logs subfolder lets a test open a nested path and check that the tab title is
            // only the file name.
            Directory.CreateDirectory(Path.Combine(m_Dir, "logs"));
        }

        public void Dispose() {
            // Each file is closed before the folder is deleted, so following stops before its file
            // is removed; the delete is recursive.
            foreach (TabPage page in m_Form.tabControl.TabPages) {
                ((TailSharpFile)page.Tag).CloseFile();
            }
            m_Form.Dispose();
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// Writes the file unless sText is null, opens it in a new tab and returns its TailSharpFile.
        /// </summary>
        private TailSharpFile Open(string sName, string sText) {
            // A null sText writes nothing, which is how a test opens a file that does not exist
            // yet.
            string sPath = Path.Combine(m_Dir, sName);
            if (sText != null) {
                File.WriteAllText(sPath, sText);
            }
            m_Form.OpenFile(sPath);
            // OpenFile selects the tab it adds, so the selected file is the one just opened.
            return m_Form.GetSelectedFile();
        }

        private void Append(TailSharpFile file, string sText) {
            // The file is written from outside the form, as another program would write to a
            // followed log.
            File.AppendAllText(file.GetFileName(), sText);
        }

        private static string Shown(TailSharpFile file) {
            return file.GetTextBox().Text;
        }

        private void SetOption(ToolStripTextBox box, string sValue) {
            box.Text = sValue;
            // A real Enter key is simulated; optionBox_KeyUp ignores any other key, and it ignores
            // text that is not a number.
            m_Form.optionBox_KeyUp(box, new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// Pumps messages, as the program's message loop does, until the condition holds or the
        /// time is up.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int iMilliseconds = 5000) {
            // Application.DoEvents lets queued messages run, including the UpdateStatus calls that
            // FileChanged posts. The condition is checked once more after the deadline, so the
            // result reflects the final state.
            DateTime end = DateTime.Now.AddMilliseconds(iMilliseconds);
            while (!condition() && DateTime.Now < end) {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        [Fact]
        public void StartOpensATabPerFileWithItsTextAndStatus() {
            TailSharpFile a = Open("a.log", "first\nlast\n");
            // The status is set synchronously by UpdateStatus at the end of OpenFile;
            // "first\nlast\n" is 5+1+4+1 = 11 bytes.
            Assert.StartsWith("File Opened: ", m_Form.statusLabel.Text);
            Assert.EndsWith(" - 11 Byte", m_Form.statusLabel.Text);
            TailSharpFile b = Open(Path.Combine("logs", "b.log"), "b line\n");
            // The missing file is opened with no text, so its tab stays empty until the file
            // appears.
            TailSharpFile missing = Open("missing.log", null);
            // Show is called only after opening, so the window has a handle when the missing file
            // later changes.
            m_Form.Show();

            Assert.Equal(new[] { "a.log", "b.log", "missing.log" }, m_Form.tabControl.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("first\nlast\n", Shown(a));
            Assert.Equal(Shown(a).Length, a.GetTextBox().SelectionStart);
            Assert.Equal("b line\n", Shown(b));
            Assert.Equal("", Shown(missing));
            // The last tab opened is still selected, so the status describes the missing file.
            Assert.Equal("File does not exist - 0 Byte", m_Form.statusLabel.Text);

            Append(missing, "now here\n");
            Assert.True(WaitFor(() => Shown(missing) == "now here\n"));
            // A poll that finds nothing new is no change.
            WaitFor(() => false, 1200);
            m_Form.tabControl.SelectedIndex = 0;
            Assert.StartsWith("File Opened: ", m_Form.statusLabel.Text);
        }

        [Fact]
        public void FollowShowsGrowthAndRereadsAFileRewrittenShorter() {
            // Show is called before opening, so growth callbacks can post status updates right
            // away.
            m_Form.Show();
            TailSharpFile file = Open("f.log", "one\n");
            Append(file, "two\n");
            Assert.True(WaitFor(() => Shown(file) == "one\ntwo\n"), "grew: " + Shown(file));
            // "one\ntwo\n" is 4+4 = 8 bytes.
            Assert.True(WaitFor(() => m_Form.statusLabel.Text.StartsWith("Last Change: ") && m_Form.statusLabel.Text.EndsWith(" - 8 Byte")));

            // The new content is 4 bytes against the 8 already shown, so the view is expected to
            // reload instead of appending.
            File.WriteAllText(file.GetFileName(), "new\n");
            Assert.True(WaitFor(() => Shown(file) == "new\n"), "shorter: " + Shown(file));
        }

        [Fact]
        public void BareFileNameOpensInTheCurrentFolderAndIsWatched() {
            string sOld = Environment.CurrentDirectory;
            // Changing the process's current directory affects every test, so the finally block
            // always restores it.
            Environment.CurrentDirectory = m_Dir;
            try {
                File.WriteAllText("bare.log", "bare\n");
                m_Form.OpenFile("bare.log");
                Assert.Equal("bare\n", Shown(m_Form.GetSelectedFile()));
                Assert.True(m_Form.GetSelectedFile().GetObservationActive());
            } finally {
                Environment.CurrentDirectory = sOld;
            }
        }

        [Fact]
        public void CloseRemovesTheSelectedTabAndStopsFollowing() {
            TailSharpFile a = Open("a.log", "a\n");
            TailSharpFile b = Open("b.log", "b\n");
            // Close acts on the selected tab, b; after the tab is disposed, a becomes the selected
            // file.
            m_Form.closeItem.PerformClick();
            Assert.Same(a, m_Form.GetSelectedFile());
            Assert.Equal(1, m_Form.tabControl.TabCount);
            Assert.False(b.GetObservationActive());
        }

        [Fact]
        public void CommandsDoNothingWithNoTabOpen() {
            // A phrase is set so the find branch would run if the missing-file check did not
            // return first.
            m_Form.phraseBox.Text = "x";
            foreach (ToolStripItem item in new ToolStripItem[] { m_Form.closeItem, m_Form.truncateItem, m_Form.followItem, m_Form.clearItem,
                    m_Form.wordWrapItem, m_Form.fontItem, m_Form.topItem, m_Form.endItem, m_Form.findItem, m_Form.addHighlightItem }) {
                item.PerformClick();
            }
            SetOption(m_Form.maxLengthBox, "5");
            Assert.Equal("", m_Form.statusLabel.Text);
            // The option set while no tab was open was ignored, so the later file shows all 10
            // characters instead of 5.
            Assert.Equal("abcdefghij", Shown(Open("later.log", "abcdefghij")));
        }

        [Fact]
        public void FollowItemPausesAndResumes() {
            TailSharpFile file = Open("p.log", "one\n");
            // Opened files start out followed, so the first click pauses following.
            m_Form.followItem.PerformClick();
            // Checked marks are refreshed only when a menu drops down, so the test calls that
            // handler directly.
            m_Form.menu_DropDownOpening(m_Form.viewMenu, EventArgs.Empty);
            Assert.False(m_Form.followItem.Checked);
            Append(file, "two\n");
            // 1500 ms covers more than one 1000 ms poll while following is paused.
            Assert.False(WaitFor(() => Shown(file) != "one\n", 1500));

            m_Form.followItem.PerformClick();
            m_Form.menu_DropDownOpening(m_Form.viewMenu, EventArgs.Empty);
            Assert.True(m_Form.followItem.Checked);
            Assert.True(WaitFor(() => Shown(file) == "one\ntwo\n"));
        }

        [Fact]
        public void ClearEmptiesTheViewAndTruncateTheFile() {
            TailSharpFile file = Open("t.log", "one\n");
            // Clear empties only the view; afterwards only appended text is shown, and a rewrite
            // shorter than the 8 bytes read so far reloads the view.
            m_Form.clearItem.PerformClick();
            Assert.Equal("", Shown(file));
            Assert.Equal("one\n", File.ReadAllText(file.GetFileName()));
            Append(file, "two\n");
            Assert.True(WaitFor(() => Shown(file) == "two\n"));
            File.WriteAllText(file.GetFileName(), "2\n");
            Assert.True(WaitFor(() => Shown(file) == "2\n"));

            // Truncate empties both the file on disk and the view, and following continues from
            // offset 0.
            m_Form.truncateItem.PerformClick();
            Assert.Equal(0, new FileInfo(file.GetFileName()).Length);
            Assert.Equal("", Shown(file));
            Append(file, "after\n");
            Assert.True(WaitFor(() => Shown(file) == "after\n"));
        }

        [Fact]
        public void WordWrapToggles() {
            TailSharpFile file = Open("w.log", "text\n");
            // The starting state is read first, so the test checks the toggle and does not depend
            // on the initial value.
            bool bWrap = file.GetTextBox().WordWrap;
            m_Form.wordWrapItem.PerformClick();
            m_Form.menu_DropDownOpening(m_Form.viewMenu, EventArgs.Empty);
            Assert.Equal(!bWrap, file.GetTextBox().WordWrap);
            Assert.Equal(!bWrap, m_Form.wordWrapItem.Checked);
        }

        [Fact]
        public void GoToTopAndEndMoveTheCaret() {
            TailSharpFile file = Open("g.log", "one\ntwo\nthree\n");
            m_Form.topItem.PerformClick();
            Assert.Equal(0, file.GetTextBox().SelectionStart);
            m_Form.endItem.PerformClick();
            Assert.Equal(file.GetTextBox().TextLength, file.GetTextBox().SelectionStart);
        }

        [Fact]
        public void FindReportsOnlyAPhraseThatIsNotThere() {
            Open("s.log", "Alpha beta\ngamma\n");
            // Successful finds leave the status alone, so it must still equal this value.
            string sStatus = m_Form.statusLabel.Text;
            m_Form.phraseBox.Text = "gamma";
            m_Form.findItem.PerformClick();
            m_Form.findNextItem.PerformClick();
            m_Form.findPreviousItem.PerformClick();
            m_Form.phraseBox.Text = "ALPHA";
            // With Match case off, "ALPHA" matches "Alpha".
            m_Form.findItem.PerformClick();
            Assert.Equal(sStatus, m_Form.statusLabel.Text);

            // CheckOnClick turns Match case on, so the same search now fails.
            m_Form.matchCaseItem.PerformClick();
            m_Form.findItem.PerformClick();
            Assert.Equal("\"ALPHA\" not found", m_Form.statusLabel.Text);
            m_Form.phraseBox.Text = "delta";
            m_Form.findPreviousItem.PerformClick();
            Assert.Equal("\"delta\" not found", m_Form.statusLabel.Text);
        }

        [Fact]
        public void HighlightsSortLongestLastAndAreRemovedByPhrase() {
            TailSharpFile file = Open("h.log", "ERROR at start\nERROR again\n");
            // Phrases are added longest first, but the count loop expects shortest first. The
            // empty phrase is dropped by AddHighlight's length check.
            m_Form.AddHighlight("ERROR again", Color.Yellow);
            m_Form.AddHighlight("ERROR", Color.Red);
            m_Form.AddHighlight("", Color.Blue);
            Assert.Equal(new[] { "ERROR", "ERROR again" }, Enumerable.Range(0, file.GetHighlighterCount()).Select(n => file.GetHighlighter(n).GetPhrase()));

            m_Form.menu_DropDownOpening(m_Form.highlightMenu, EventArgs.Empty);
            // Opening the menu rebuilds the Remove items in highlighter order, so item 0 is
            // "ERROR", and removal goes by the item's text.
            m_Form.removeHighlightMenu.DropDownItems[0].PerformClick();
            Assert.Equal(new[] { "ERROR again" }, new[] { file.GetHighlighter(0).GetPhrase() });
            Assert.Equal(1, file.GetHighlighterCount());
            Assert.Equal("ERROR at start\nERROR again\n", Shown(file));
        }

        [Fact]
        public void CapCutsTheShownTextAndAppliesToFilesOpenedLater() {
            TailSharpFile file = Open("c.log", "0123456789abcdefghij");
            // int.TryParse fails on this text, so nothing changes.
            SetOption(m_Form.maxLengthBox, "not a number");
            Assert.Equal("0123456789abcdefghij", Shown(file));
            SetOption(m_Form.maxLengthBox, "15");
            // With a cap of 15, the last 15 of the 20 characters are kept and a marker line is put
            // in front.
            Assert.Equal("- truncated -\n56789abcdefghij", Shown(file));

            // The cap is kept for later files: of 25 characters, the last 15 ("abcdefghijklmno")
            // are shown.
            Assert.Equal("- truncated -\nabcdefghijklmno", Shown(Open("later.log", "0123456789abcdefghijklmno")));
        }

        [Fact]
        public void CapMarksGrowthBeyondIt() {
            string sOld = new string('o', 80);
            string sNew = new string('n', 50);
            TailSharpFile file = Open("m.log", sOld);
            // 80 characters fit under a cap of 100. After appending 50, the total is 130, so the
            // first 30 old characters are cut.
            SetOption(m_Form.maxLengthBox, "100");
            Assert.Equal(sOld, Shown(file));
            Append(file, sNew);
            Assert.True(WaitFor(() => Shown(file) == "- truncated -\n" + sOld.Substring(30) + sNew));
        }

        [Fact]
        public void CapOfZeroShowsTheWholeFile() {
            Open("z.log", "z\n");
            // A cap of 0 is kept for the next file and means the whole text is shown, not nothing.
            SetOption(m_Form.maxLengthBox, "0");
            string sText = new string('x', 2000);
            Assert.Equal(sText, Shown(Open("whole.log", sText)));
        }

        [Fact]
        public void CapOnTheTabOfAMissingFileKeepsFollowingIt() {
            // Setting the cap on a tab whose file does not exist yet must not stop it from being
            // followed.
            TailSharpFile file = Open("later.log", null);
            SetOption(m_Form.maxLengthBox, "50");
            Assert.Equal(50, file.GetMaxTextLength());
            Append(file, "arrived\n");
            Assert.True(WaitFor(() => Shown(file) == "arrived\n"));
        }

        [Fact]
        public void PollIntervalZeroFollowsByWatcherEvents() {
            TailSharpFile first = Open("first.log", "1\n");
            // Text that is not a number leaves the default interval in place.
            SetOption(m_Form.pollIntervalBox, "x");
            Assert.NotEqual(0, first.GetCacheTime());
            // An interval of 0 is applied to the open file and kept for files opened afterwards;
            // growth must still appear.
            SetOption(m_Form.pollIntervalBox, "0");
            Assert.Equal(0, first.GetCacheTime());

            TailSharpFile file = Open("events.log", "one\n");
            Assert.Equal(0, file.GetCacheTime());
            Append(file, "two\n");
            Assert.True(WaitFor(() => Shown(file) == "one\ntwo\n"));
        }
    }
}
