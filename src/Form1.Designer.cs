namespace TailSharp {
    partial class Form1 {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.truncateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.findItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findNextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findPreviousItem = new System.Windows.Forms.ToolStripMenuItem();
            this.matchCaseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.followItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wordWrapItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.addHighlightItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeHighlightMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.maxLengthMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.maxLengthBox = new System.Windows.Forms.ToolStripTextBox();
            this.pollIntervalMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.pollIntervalBox = new System.Windows.Forms.ToolStripTextBox();
            this.phraseBox = new System.Windows.Forms.ToolStripTextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.editMenu,
            this.viewMenu,
            this.highlightMenu,
            this.optionsMenu,
            this.phraseBox});
            this.menuStrip.Name = "menuStrip";
            //
            // fileMenu
            //
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openItem,
            this.closeItem,
            this.truncateItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            //
            // openItem
            //
            this.openItem.Name = "openItem";
            this.openItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openItem.Text = "&Open...";
            this.openItem.Click += new System.EventHandler(this.openItem_Click);
            //
            // closeItem
            //
            this.closeItem.Name = "closeItem";
            this.closeItem.Text = "&Close";
            this.closeItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // truncateItem
            //
            this.truncateItem.Name = "truncateItem";
            this.truncateItem.Text = "&Truncate";
            this.truncateItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // editMenu
            //
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findItem,
            this.findNextItem,
            this.findPreviousItem,
            this.matchCaseItem});
            this.editMenu.Name = "editMenu";
            this.editMenu.Text = "&Edit";
            //
            // findItem
            //
            this.findItem.Name = "findItem";
            this.findItem.Text = "&Find";
            this.findItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // findNextItem
            //
            this.findNextItem.Name = "findNextItem";
            this.findNextItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.findNextItem.Text = "Find &next";
            this.findNextItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // findPreviousItem
            //
            this.findPreviousItem.Name = "findPreviousItem";
            this.findPreviousItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F3)));
            this.findPreviousItem.Text = "Find &previous";
            this.findPreviousItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // matchCaseItem
            //
            this.matchCaseItem.CheckOnClick = true;
            this.matchCaseItem.Name = "matchCaseItem";
            this.matchCaseItem.Text = "&Match case";
            //
            // viewMenu
            //
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.followItem,
            this.clearItem,
            this.wordWrapItem,
            this.fontItem,
            this.topItem,
            this.endItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Text = "&View";
            this.viewMenu.DropDownOpening += new System.EventHandler(this.menu_DropDownOpening);
            //
            // followItem
            //
            this.followItem.Name = "followItem";
            this.followItem.Text = "&Follow";
            this.followItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // clearItem
            //
            this.clearItem.Name = "clearItem";
            this.clearItem.Text = "&Clear";
            this.clearItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // wordWrapItem
            //
            this.wordWrapItem.Name = "wordWrapItem";
            this.wordWrapItem.Text = "&Word wrap";
            this.wordWrapItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // fontItem
            //
            this.fontItem.Name = "fontItem";
            this.fontItem.Text = "F&ont...";
            this.fontItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // topItem
            //
            this.topItem.Name = "topItem";
            this.topItem.Text = "Go to &top";
            this.topItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // endItem
            //
            this.endItem.Name = "endItem";
            this.endItem.Text = "Go to &end";
            this.endItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // highlightMenu
            //
            this.highlightMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addHighlightItem,
            this.removeHighlightMenu});
            this.highlightMenu.Name = "highlightMenu";
            this.highlightMenu.Text = "&Highlight";
            this.highlightMenu.DropDownOpening += new System.EventHandler(this.menu_DropDownOpening);
            //
            // addHighlightItem
            //
            this.addHighlightItem.Name = "addHighlightItem";
            this.addHighlightItem.Text = "&Add...";
            this.addHighlightItem.Click += new System.EventHandler(this.fileCommand_Click);
            //
            // removeHighlightMenu
            //
            this.removeHighlightMenu.Name = "removeHighlightMenu";
            this.removeHighlightMenu.Text = "&Remove";
            //
            // optionsMenu
            //
            this.optionsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.maxLengthMenu,
            this.pollIntervalMenu});
            this.optionsMenu.Name = "optionsMenu";
            this.optionsMenu.Text = "&Options";
            this.optionsMenu.DropDownOpening += new System.EventHandler(this.menu_DropDownOpening);
            //
            // maxLengthMenu
            //
            this.maxLengthMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.maxLengthBox});
            this.maxLengthMenu.Name = "maxLengthMenu";
            this.maxLengthMenu.Text = "&Max length";
            //
            // maxLengthBox
            //
            this.maxLengthBox.Name = "maxLengthBox";
            this.maxLengthBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.optionBox_KeyUp);
            //
            // pollIntervalMenu
            //
            this.pollIntervalMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pollIntervalBox});
            this.pollIntervalMenu.Name = "pollIntervalMenu";
            this.pollIntervalMenu.Text = "&Poll interval (ms)";
            //
            // pollIntervalBox
            //
            this.pollIntervalBox.Name = "pollIntervalBox";
            this.pollIntervalBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.optionBox_KeyUp);
            //
            // phraseBox
            //
            this.phraseBox.Name = "phraseBox";
            this.phraseBox.ToolTipText = "Phrase to find or highlight";
            //
            // tabControl
            //
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            //
            // statusLabel
            //
            this.statusLabel.Name = "statusLabel";
            //
            // Form1
            //
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = "TailSharp";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.MenuStrip menuStrip;
        internal System.Windows.Forms.ToolStripMenuItem fileMenu;
        internal System.Windows.Forms.ToolStripMenuItem openItem;
        internal System.Windows.Forms.ToolStripMenuItem closeItem;
        internal System.Windows.Forms.ToolStripMenuItem truncateItem;
        internal System.Windows.Forms.ToolStripMenuItem editMenu;
        internal System.Windows.Forms.ToolStripMenuItem findItem;
        internal System.Windows.Forms.ToolStripMenuItem findNextItem;
        internal System.Windows.Forms.ToolStripMenuItem findPreviousItem;
        internal System.Windows.Forms.ToolStripMenuItem matchCaseItem;
        internal System.Windows.Forms.ToolStripMenuItem viewMenu;
        internal System.Windows.Forms.ToolStripMenuItem followItem;
        internal System.Windows.Forms.ToolStripMenuItem clearItem;
        internal System.Windows.Forms.ToolStripMenuItem wordWrapItem;
        internal System.Windows.Forms.ToolStripMenuItem fontItem;
        internal System.Windows.Forms.ToolStripMenuItem topItem;
        internal System.Windows.Forms.ToolStripMenuItem endItem;
        internal System.Windows.Forms.ToolStripMenuItem highlightMenu;
        internal System.Windows.Forms.ToolStripMenuItem addHighlightItem;
        internal System.Windows.Forms.ToolStripMenuItem removeHighlightMenu;
        internal System.Windows.Forms.ToolStripMenuItem optionsMenu;
        internal System.Windows.Forms.ToolStripMenuItem maxLengthMenu;
        internal System.Windows.Forms.ToolStripTextBox maxLengthBox;
        internal System.Windows.Forms.ToolStripMenuItem pollIntervalMenu;
        internal System.Windows.Forms.ToolStripTextBox pollIntervalBox;
        internal System.Windows.Forms.ToolStripTextBox phraseBox;
        internal System.Windows.Forms.TabControl tabControl;
        internal System.Windows.Forms.StatusStrip statusStrip;
        internal System.Windows.Forms.ToolStripStatusLabel statusLabel;
    }
}
