/*
 * Shows a text file in a RichTextBox and keeps adding text as the file grows, like tail. OpenFile
 * reads the file, or only its last m_MaxLength bytes when a limit is set. It then starts a
 * FileSystemWatcher, plus a poll timer when the cache time is positive. Both call RefreshFile,
 * which reads what was written since the last read and passes it to AppendText on the UI thread
 * through Invoke. AppendText trims the box to the limit, appends the text, colours matches of the
 * registered phrases and notifies the change callback. CloseFile stops both sources and releases
 * the stream. Truncate empties the file and reopens it.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace TailSharp {
    class TailSharpFile {
        /// <summary>
        /// Win32 message and scroll-bar codes. The class uses them to suspend redraw, to save and
        /// restore the rich edit event mask, and to move the scroll bars.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        private const int WM_USER = 1024;
        private const int WM_HSCROLL = 276;
        private const int WM_VSCROLL = 277;
        private const int EM_GETEVENTMASK = WM_USER + 59;
        private const int EM_SETEVENTMASK = WM_USER + 69;
        private const int SB_HORZ = 0x0;
        private const int SB_VERT = 0x1;
        private const int SB_THUMBPOSITION = 4;

        [DllImport("user32", CharSet = CharSet.Auto)]
        private extern static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int GetScrollPos(IntPtr hWnd, int nBar);
        [DllImport("user32.dll")]
        static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        [DllImport("user32.dll")]
        static extern bool PostMessageA(IntPtr hWnd, int msg, int wParam, int lParam);

        private string m_FileName;
        private string m_LastInfo;
        private RichTextBox m_TextBox;
        private FileStream m_FileStream;
        private StreamReader m_Reader;
        /// <summary>
        /// AddHighlight keeps this list sorted by phrase length, shortest first. Longer phrases are
        /// therefore coloured last and win where matches overlap.
        /// </summary>
        private List<TailSharpHightlight> m_Highlighters = new List<TailSharpHightlight>();
        /// <summary>
        /// File size in bytes at the last read, shown by GetSizeString.
        /// </summary>
        private ulong m_FileSize;
        private System.Timers.Timer m_Timer = new System.Timers.Timer();
        /// <summary>
        /// Called with null at the end of OpenFile, and asynchronously after every AppendText.
        /// </summary>
        private AsyncCallback m_ChangeCallback;
        private FileSystemWatcher m_fsWatcher;
        /// <summary>
        /// Zero means no limit. OpenFile treats the limit as a byte count in the file, and
        /// AppendText treats it as a character count in the box.
        /// </summary>
        private int m_MaxLength;
        /// <summary>
        /// Poll interval of m_Timer in milliseconds. Zero turns polling off and leaves only the
        /// watcher.
        /// </summary>
        private int m_CacheTime;
        /// <summary>
        /// Stays true until the first OpenFile has finished, and keeps ApplyHighlighters from
        /// restoring the scroll position during the initial load.
        /// </summary>
        private bool m_bOpening = true;

        public delegate void ClearTextDelegate();

        public struct TailSharpFileInit {
            public string sFileName;
            public AsyncCallback asyncCallback;
            public RichTextBox textBox;
            public int iCacheTime;
            public int iMaxLength;
            public bool bWordWrap;
            public Font font;
        };

        /// <summary>
        /// The timer starts here, before OpenFile. A tick can make RefreshFile open the file on its
        /// own once the file exists.
        /// </summary>
        public TailSharpFile(TailSharpFileInit init) {
            m_FileName = init.sFileName;
            m_ChangeCallback = init.asyncCallback;
            m_TextBox = init.textBox;
            m_MaxLength = init.iMaxLength;
            m_CacheTime = init.iCacheTime;
            m_TextBox.Font = init.font;

            m_LastInfo = "File does not exist";
            m_FileSize = 0L;
            if (m_CacheTime > 0) {
                m_Timer.Interval = m_CacheTime;
                m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(m_Timer_Elapsed);
                m_Timer.Start();
            } else {
                m_Timer.Enabled = false;
            }
            m_TextBox.HideSelection = false;
            EnableWordWrap(init.bWordWrap);
        }

        /// <summary>
        /// Returns false only when reading throws, and then no watcher is created. A missing file
        /// returns true and leaves the box untouched.
        /// </summary>
        public bool OpenFile() {
            try {
                if (File.Exists(m_FileName)) {
                    // FileShare.ReadWrite lets the writing process keep the file open and go on
                    // appending while it is shown.
                    m_FileStream = File.Open(m_FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    m_Reader = new StreamReader(m_FileStream);
                    if (m_MaxLength > 0 && m_FileStream.Length > m_MaxLength) {
                        m_FileStream.Seek(-1*m_MaxLength, SeekOrigin.End);
                    }

                    string s = "";
                    // With a 10,000-byte file and a limit of 4,000, reading starts at byte 6,000
                    // and the text is prefixed with the truncation marker.
                    if (m_MaxLength > 0 && m_FileStream.Length > m_MaxLength) {
                        s = "- truncated -\n";
                        m_FileStream.Position = m_FileStream.Length - m_MaxLength;
                    }

                    // ReadToEnd leaves the stream at the end of the file. RefreshFile reads on
                    // from that position and compares it with the file length to notice shrinking.
                    s += m_Reader.ReadToEnd();

                    m_TextBox.Clear();
                    // noHighlight is false, so the registered phrases are coloured in the initial
                    // text as well.
                    AppendText(s, false);
                    
                    m_FileSize = (ulong)(m_FileStream.Length);
                    ScrollToEnd();

                    m_LastInfo = "File Opened: ";
                    m_LastInfo += DateTime.Now.ToString("F", DateTimeFormatInfo.InvariantInfo);

                }
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
                return false;
            }

            // Reopening after CloseFile, as Truncate does, replaces the old watcher and restarts
            // the poll timer.
            if (m_fsWatcher != null) {
                m_fsWatcher.Dispose();
            }
            // CloseFile switched the timer off, so it is switched back on here, but only for a
            // positive cache time.
            m_Timer.Enabled = m_CacheTime > 0;
            try {
                // Watches only this file name inside its folder. An unusable folder raises
                // ArgumentException, and the error is then shown in the box.
                m_fsWatcher = new FileSystemWatcher(this.GetPath(), GetTitle());
                m_fsWatcher.Changed += new FileSystemEventHandler(m_fsWatcher_Changed);
                m_fsWatcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
                m_fsWatcher.EnableRaisingEvents = true;
            } catch (ArgumentException ex) {
                // Both catches replace the box contents with the exception text, yet OpenFile
                // still returns true.
                m_TextBox.Text = "Cannot open the file.\nException Detail:\n\n" + ex.ToString();
            } catch (Exception ex) {
                m_TextBox.Text = "Fatal Error. Please Report:\n" + ex.ToString();
            }
            
            // Passes null as the IAsyncResult, so a listener gets no AsyncState from this call.
            if (m_ChangeCallback != null) {
                this.m_ChangeCallback(null);
            }

            ScrollToEnd();
            m_bOpening = false;

            return true;
        }

        /// <summary>
        /// Runs on the watcher and timer threads, one call at a time, so text box changes go
        /// through Invoke.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RefreshFile() {
            try {
                if (File.Exists(m_FileName)) {
                    if (m_FileStream != null) {
                        int attempt = 0;
                        FileInfo fi = new FileInfo(m_FileName);
                        // A zero length is read again up to 20 times, with no delay, before it is
                        // believed.
                        while (fi.Length == 0 && attempt++ < 20) {
                            fi.Refresh();
                        }
                        // A file shorter than the read position was truncated or replaced.
                        // Example: read up to 5,000, now 1,200 bytes; the box is cleared and all
                        // 1,200 bytes are read again from the start. Closing the reader also
                        // closes the stream.
                        if (fi.Length < m_FileStream.Position) {
                            m_TextBox.Invoke(new ClearTextDelegate(this.ClearText));
                            m_Reader.Close();
                            m_FileStream = null;
                            m_Reader = null;
                        }
                    }
                  
                    // This also covers a file that did not exist when OpenFile ran, so no stream
                    // was created then.
                    if (m_FileStream == null) {
                        m_FileStream = File.Open(m_FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    }

                    if (m_Reader == null) {
                        m_Reader = new StreamReader(m_FileStream);
                    }

                    // The stream position survives between calls, so only bytes added since the
                    // previous read come back.
                    string s = m_Reader.ReadToEnd();
                    if (s.Length > 0) {
                        m_LastInfo = "Last Change: " + DateTime.Now.ToString("F", System.Globalization.DateTimeFormatInfo.CurrentInfo);
                        // Invoke blocks this thread until the UI thread has run AppendText.
                        m_TextBox.Invoke(new AppendTextDelegate(this.AppendText), s, false);
                    }
                }
            }
            catch (Exception ) {
                // Errors are swallowed. The next watcher or timer event tries again with the state
                // as it was left.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the folder including its trailing separator, or the current folder when the name
        /// has no separator.
        /// </summary>
        public string GetPath() {
            // A backslash is searched for first, and a forward slash only when there is none.
            // Example: "logs/app.log" gives "logs/".
            int l = m_FileName.LastIndexOf("\\");
            if (l == -1) {
                l = m_FileName.LastIndexOf("/");
            }
            if (l != -1) {
                return m_FileName.Substring(0, l + 1);
            }

            return ".";
        }

        internal void SetFont(Font fontToUse) {
            m_TextBox.Font = fontToUse;
        }

        private delegate void AppendTextDelegate(string text, bool noHighlight);

        /// <summary>
        /// Runs on the UI thread. Redraw and the event mask are suspended around the trim, append
        /// and highlight steps, then restored in reverse order.
        /// </summary>
        public void AppendText(string text, bool noHighlight) {

            IntPtr pt = IntPtr.Zero;
            
            SendMessage(m_TextBox.Handle, WM_SETREDRAW, 0, IntPtr.Zero);
            pt = SendMessage(m_TextBox.Handle, EM_GETEVENTMASK, 0, IntPtr.Zero);


            int len = m_MaxLength;
            // Example: a limit of 1,000, 900 characters in the box and 300 new ones. The first 200
            // characters are replaced by the 14-character marker, so the box ends with 714 + 300
            // characters.
            if (len > 0 && m_TextBox.TextLength + text.Length > len) {
                m_TextBox.SelectionStart = 0;
                int sellen = m_TextBox.TextLength + text.Length - len;
                // When the new text alone exceeds the limit, the marker replaces the whole box.
                if (sellen > m_TextBox.TextLength) {
                    sellen = m_TextBox.TextLength;
                }
                m_TextBox.SelectionLength = sellen;
                m_TextBox.SelectedText = "- truncated -\n";
            }
            string ntext = "";
            // Only the last len characters of oversized text are kept.
            if (len > 0 && text.Length > len) {
                ntext = text.Substring(text.Length - len);
            } else {
                ntext = text;
            }
          
            // The start of the new text, so highlighting searches only the appended part.
            int iStart = m_TextBox.TextLength;
            m_TextBox.AppendText(ntext);
            // Clearing undo keeps the control from holding every append in its undo buffer.
            m_TextBox.ClearUndo();
            
            // Before the file exists there is no stream, and the size stays as it is.
            if (m_FileStream != null) {
                m_FileSize = (ulong)(m_FileStream.Length);
            }
            if (m_ChangeCallback != null) {
                // The callback runs once, asynchronously on the thread pool, with this file as the
                // result's AsyncState, so a listener that touches the UI has to marshal back itself.
                new MethodInvoker(delegate { }).BeginInvoke(m_ChangeCallback, this);
            }

            // Highlighting is skipped for empty appends and when the caller asks for it, as
            // SetMaxTextLength does.
            if(ntext.Length>0 && !noHighlight) {
                ApplyHighlighters(iStart);
            }

            SendMessage(m_TextBox.Handle, EM_SETEVENTMASK, 0, pt);
            SendMessage(m_TextBox.Handle, WM_SETREDRAW, 1, IntPtr.Zero);
            m_TextBox.Invalidate();
        }

        public void ClearText() {
            m_TextBox.Clear();
            m_TextBox.ClearUndo();
        }

        public int GetTextLength() {
            return m_TextBox.Text.Length;
        }
        
        public void ScrollToEnd() {
            m_TextBox.Select(m_TextBox.TextLength, 0);
            m_TextBox.ScrollToCaret();
        }

        public void ScrollToBegin() {
            m_TextBox.Select(0, 0);
            m_TextBox.ScrollToCaret();
        }

        /// <summary>
        /// Returns the part after the last separator, chosen the same way as in GetPath, or the
        /// whole name when there is no separator.
        /// </summary>
        public String GetTitle() {
            int l = m_FileName.LastIndexOf("\\");
            if (l==-1) {
                l = m_FileName.LastIndexOf("/");
            }
            if (l != -1) {
                return m_FileName.Substring(l + 1);
            }

            return m_FileName;
        }

        public string GetFileName() {
            return m_FileName;
        }

        /// <summary>
        /// The watcher object is kept, only muted. OpenFile disposes it when it reopens, and the
        /// box keeps its text.
        /// </summary>
        public void CloseFile() {
            if (m_Timer != null) {
                m_Timer.Enabled = false;
            }

            if (m_fsWatcher != null) {
                m_fsWatcher.EnableRaisingEvents = false;
            }
            
            if (m_Reader != null) {
                m_Reader.Close();
            }
            m_Reader = null;

            if (m_FileStream != null ) {
                m_FileStream.Close();
            }
            m_FileStream = null;
        }

        public RichTextBox GetTextBox() {
            return m_TextBox;
        }

        /// <summary>
        /// Returns the previous state. The timer runs only with a positive cache time. Without a
        /// watcher the timer is still switched, but the result is false.
        /// </summary>
        public bool SetObservationActive(bool bOn) {
            bool bWasActive = GetObservationActive();
            if (bOn && m_CacheTime > 0) {
                m_Timer.Interval = m_CacheTime;
                m_Timer.Enabled = true;
                m_Timer.Start();
            } else {
                m_Timer.Enabled = false;
            }

            if (m_fsWatcher == null) {
                return false;
            }
            m_fsWatcher.EnableRaisingEvents = bOn;
            return bWasActive;
        }

        /// <summary>
        /// Counts as active when either the watcher raises events or the timer runs. It is false
        /// until a watcher exists.
        /// </summary>
        public bool GetObservationActive() {
            if (m_fsWatcher == null) {
                return false;
            }
            return m_fsWatcher.EnableRaisingEvents || m_Timer.Enabled ;
        }

        public string GetInfoString() {
            return m_LastInfo + " - " + GetSizeString();
        }
       
        /// <summary>
        /// Each step divides by 1024 with integer truncation. 4,000 gives "4000 Byte", 300,000
        /// gives "292 KiByte", and 10,000,000 gives 9765, then about 9.54 MiByte.
        /// </summary>
        public string GetSizeString() {
            ulong size = m_FileSize;
            
            if (size > 5000) {
                size /= 1024;
                if (size > 5000) {
                    double dsize = size / 1024.0;
                    return String.Format("{0:f} MiByte", dsize);
                }
                return size + " KiByte";
            }
            
            return size + " Byte";
        }

        public void ClearView() {
            m_TextBox.Clear();
            m_TextBox.ClearUndo();
        }

        /// <summary>
        /// Duplicate phrases are accepted. Text already in the box is not coloured until the next
        /// append or re-apply.
        /// </summary>
        public void AddHighlight(string phrase, Color clr) {
            TailSharpHightlight th = new TailSharpHightlight(phrase, clr);
            m_Highlighters.Add(th);

            m_Highlighters.Sort(delegate(TailSharpHightlight a, TailSharpHightlight b) {
                return a.ToString().Length.CompareTo(b.ToString().Length);
            });
        }

        public int GetHighlighterCount() {
            return m_Highlighters.Count;
        }

        /// <summary>
        /// Returns null for an index out of range instead of throwing.
        /// </summary>
        public TailSharpHightlight GetHighlighter(int idx) {
            TailSharpHightlight th = null;
            try {
                th = m_Highlighters[idx];
            } catch (Exception) { }

            return th;
        }

        /// <summary>
        /// Exact, case-sensitive comparison. The first match wins.
        /// </summary>
        public int GetHighlighterIndex(string sPhrase) {
            for (int n = 0; n < m_Highlighters.Count; n++) {
                if (m_Highlighters[n].GetPhrase() == sPhrase) {
                    return n;
                }
            }

            return -1;
        }

        public void RemoveHighlighter(int idx, bool removeHighlight) {
            try {
                RemoveHighlighter(GetHighlighter(idx), removeHighlight);
            } catch (Exception) { }
        }

        public void RemoveHighlighter(TailSharpHightlight th, bool removeHighlight) {
            try {
                m_Highlighters.Remove(th);
                if (removeHighlight) {
                    // Assigning the text to itself drops all RTF background colours. The remaining
                    // phrases are then applied again over the whole text.
                    m_TextBox.Text = m_TextBox.Text;
                    ApplyHighlighters(0);
                }
            } catch (Exception) { }
        }

        public void RemoveHighlighter(string sPhrase, bool removeHighlight) {
            int idx = GetHighlighterIndex(sPhrase);

            if (idx > -1) {
                RemoveHighlighter(GetHighlighter(idx), removeHighlight);
            }
        }

        public bool IsWordWrapEnabled() {
            return m_TextBox.WordWrap;
        }

        public bool EnableWordWrap(bool bOn) {
            bool bOld = IsWordWrapEnabled();
            m_TextBox.WordWrap = bOn;
            return bOld;
        }

        /// <summary>
        /// A negative value is clamped to 0, which means no limit. A nonzero limit trims the
        /// current text right away through an empty, unhighlighted append. Returns the old limit.
        /// </summary>
        public int SetMaxTextLength(int len) {
            int oldlen = m_MaxLength;
            m_MaxLength = len;
            if (m_MaxLength < 0) {
                m_MaxLength = 0;
            }
            if (m_MaxLength != 0) {
                AppendText("", true);
            }

            return oldlen;
        }

        public int GetMaxTextLength() {
            return m_MaxLength;
        }

        /// <summary>
        /// Negative values are clamped to 0, which stops the timer. Returns the old interval.
        /// </summary>
        public int SetCacheTime(int time) {
            int oldtime = m_CacheTime;
            m_CacheTime = time;
            if (m_CacheTime < 0) {
                m_CacheTime = 0;
            }
            if (m_CacheTime > 0) {
                m_Timer.Interval = m_CacheTime;
                m_Timer.Enabled = true;
                m_Timer.Start();
            } else {
                m_Timer.Enabled = false;
            }
            return oldtime;
        }

        public int GetCacheTime() {
            return m_CacheTime;
        }

        /// <summary>
        /// Find selects each match, so setting SelectionBackColor colours exactly that match. The
        /// vertical position is restored only after the first open and only while observation is
        /// off.
        /// </summary>
        public void ApplyHighlighters(int iStart) {
            int scrollPos = this.VScrollPos;
            int txtlen = m_TextBox.TextLength;
            
            if (txtlen == 0) {
                return;
            }

            IntPtr pt = IntPtr.Zero;

            SendMessage(m_TextBox.Handle, WM_SETREDRAW, 0, IntPtr.Zero);
            pt = SendMessage(m_TextBox.Handle, EM_GETEVENTMASK, 0, IntPtr.Zero);

            foreach (TailSharpHightlight th in m_Highlighters) {
                string s = th.GetPhrase();

                // The first search starts at iStart, and each later one starts one character after
                // the previous match, so overlapping matches are found. Example: "aa" in "aaa" is
                // found at 0 and at 1.
                int findPos = (iStart - 1);
                while ((findPos = m_TextBox.Find(s, findPos + 1, RichTextBoxFinds.None)) != -1) {
                    m_TextBox.SelectionBackColor = th.GetColor();
                    if (findPos > txtlen) {
                        break;
                    }
                }

                // Collapses the selection to the end of the last match, so the last match does not
                // stay selected.
                if (m_TextBox.SelectionLength > 0) {
                    m_TextBox.SelectionStart = m_TextBox.SelectionStart + m_TextBox.SelectionLength;
                    m_TextBox.SelectionLength = 0;
                }
            }

            if (!m_bOpening && !this.GetObservationActive()) {
                this.VScrollPos = scrollPos;
            }

            SendMessage(m_TextBox.Handle, EM_SETEVENTMASK, 0, pt);
            SendMessage(m_TextBox.Handle, WM_SETREDRAW, 1, IntPtr.Zero);
            m_TextBox.Invalidate();
        }

        /// <summary>
        /// When continuing, the search starts one position after or before the current selection,
        /// so the same match is not found again. It wraps: past the end goes to 0, and below 0 goes
        /// to the end. With no match the caret moves to the end and false is returned.
        /// </summary>
        public bool FindText(string text, bool matchCase, bool bContinue, bool bReverse) {
            int start = 0;

            if (bContinue) {
                if (bReverse) {
                    start = (m_TextBox.SelectionStart - 1);
                } else {
                    start = (m_TextBox.SelectionStart + 1);
                }
            }

            if (start > m_TextBox.TextLength) {
                start = 0;
            }

            if (start < 0) {
                start = m_TextBox.TextLength;
            }

            RichTextBoxFinds flags = RichTextBoxFinds.None;
            if (matchCase) {
                flags |= RichTextBoxFinds.MatchCase;
            }
            if (bReverse) {
                flags |= RichTextBoxFinds.Reverse;
            }

            int pos = -1;

            if (bReverse) {
                // A reverse search covers only the range from 0 to start.
                pos = m_TextBox.Find(text, 0, start, flags);
            } else {
                pos = m_TextBox.Find(text, start, flags);
            }
            
            if (pos == -1) {
                m_TextBox.SelectionStart = m_TextBox.TextLength;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves the thumb, then posts a thumb-position scroll so the control moves its content
        /// too. The position goes in the high word, e.g. value 3 gives wParam 0x30004.
        /// </summary>
        internal int HScrollPos {
            private get {
                return GetScrollPos(m_TextBox.Handle, SB_HORZ);
            }
            set {
                SetScrollPos(m_TextBox.Handle, SB_HORZ, value, true);
                PostMessageA(m_TextBox.Handle, WM_HSCROLL, SB_THUMBPOSITION + 0x10000 * value, 0);
            }
        }

        internal int VScrollPos {
            private get {
                return GetScrollPos(m_TextBox.Handle, SB_VERT);
            }
            set {
                SetScrollPos(m_TextBox.Handle, SB_VERT, value, true);
                PostMessageA(m_TextBox.Handle, WM_VSCROLL, SB_THUMBPOSITION + 0x10000 * value, 0);
            }
        }

        /// <summary>
        /// Watcher and timer both go through the synchronized RefreshFile, so their reads never
        /// overlap.
        /// </summary>
        private void m_fsWatcher_Changed(object sender, FileSystemEventArgs e) {
            RefreshFile();
        }

        private void m_Timer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e) {
            RefreshFile();
        }

        /// <summary>
        /// Text that is already coloured keeps its colours.
        /// </summary>
        internal void ClearHighlighters() {
            m_Highlighters.Clear();
        }

        /// <summary>
        /// File.Create empties the existing file in place. If anything fails, the fallback deletes
        /// and recreates it, which leaves a new file that processes holding the old one do not see.
        /// </summary>
        internal void Truncate() {
            try {
                CloseFile();
                File.Create(m_FileName).Close();
                OpenFile();
            } catch (Exception ) {
                try {
                    File.Delete(m_FileName);
                    File.Create(m_FileName).Close();
                    OpenFile();
                    m_TextBox.AppendText("INFO: File was truncated but processes accessing it will usually need to be restarted.\r\n");
                } catch (Exception ) {
                    m_TextBox.AppendText("ERROR: cannot truncate this file. Maybe it is opened exclusively by some other task?\r\n");
                }
            }
        }
    }
}
