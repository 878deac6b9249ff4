/*
 * Shows the update-available form for an update catalog, lets the user download and run the
 * installer or save it elsewhere, and offers a changelog view. The load handler fills the version
 * labels and wires the changelog link handler. The download button and menu go through
 * downloadFile, which reports progress to the bar through UpdateDownloadProgress and then checks
 * the file's size and SHA-512. The changelog link either renders a supplied preview changelog or
 * fetches one, then PopulateChangelog writes the rich text and fills the version list. The version
 * list stores character offsets that later scroll the text. Two full-size panels share the client
 * area, and BringToFront decides which one is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using Velberex.Update;

namespace Velberex.Windows.Forms.Framework.Update
{
    public partial class UpdateAvailable : MaterialForm
    {
        /// <summary>
        /// Preview mode is set only when a changelog is passed in. It then skips fetching, and the
        /// load handler opens the changelog view straight away.
        /// </summary>
        public UpdateAvailable(UpdateCatalog catalog, Changelog? changelogForPreviewing = null)
        {
            this.InitializeComponent();
            this.updateCatalog = catalog;

            if (changelogForPreviewing is not null)
            {
                this.changelogForPreviewing = changelogForPreviewing;
                this.previewingMode = true;
            }
        }

        /// <summary>
        /// Read by nearly every handler and never reassigned after construction. The label,
        /// download and changelog code all take their data from it.
        /// </summary>
        private readonly UpdateCatalog updateCatalog;
        private readonly Changelog? changelogForPreviewing;
        /// <summary>
        /// Stays false unless the constructor received a non-null changelog.
        /// </summary>
        private readonly bool previewingMode;

        #region Form Loading and Unloading
            private void UpdateAvailable_Load(object sender, EventArgs e)
            {
                // Keys "blank" and "currentversion" must match the ImageKey strings set on list
                // items in PopulateChangelog. Otherwise the current-version row would show no
                // icon.
                this.imlImages.Images.Add("blank", IconographyCache.GetBlankImage(16, 16));
                this.imlImages.Images.Add("currentversion", IconographyCache.GetCompositedImage("16;NavigateRight:Y3,C0,O.6"));

                // Both panels cover the whole client area, so raising this one hides the changelog
                // panel until the view-changes link is used.
                this.panelUpdateAvailable.BringToFront();

                this.rtbChangelog.BackColor = SystemColors.Window;

                // An app name ending in "Editor" (case-insensitive) is used bare; any other name
                // gets a "Updater - " prefix. For example, "SampleEditor" gives "SampleEditor",
                // while "Sample" gives "Updater - Sample". Both forms get " [PREVIEWING MODE]"
                // appended in preview.
                this.Text = WindowsFramework.Instance.Information.Name.EndsWith("Editor", StringComparison.InvariantCultureIgnoreCase) ? WindowsFramework.Instance.Information.Name + (this.previewingMode ? " [PREVIEWING MODE]" : "") : "Updater - " + WindowsFramework.Instance.Information.Name + (this.previewingMode ? " [PREVIEWING MODE]" : "");

                // Fills the "{app}" placeholder that the designer put in the notice text.
                this.labUpdateNotice.Text = this.labUpdateNotice.Text.Replace("{app}", WindowsFramework.Instance.Information.Name);

                if (this.previewingMode) { this.labPreviewMode.Visible = true; }

                // Copies TopMost from the main form so this dialog is not hidden behind a topmost
                // main window.
                if (WindowsFramework.Instance is not null && WindowsFramework.Instance.Forms.MainForm is not null && WindowsFramework.Instance.Forms.MainForm.TopMost)
                { this.TopMost = true; }

                // If there is no framework instance, the label shows "???".
                this.labCurrentVersion.Text = WindowsFramework.Instance?.Information.FileVersion.ToString() ?? "???";
                this.labNewVersion.Text = this.updateCatalog.AppVersion.ToString();

                // Must run after the designer set the default captions, because it may overwrite
                // them.
                this.PopulateDownloadOptions();

                // The link handler is attached only when a changelog URL exists. The closing
                // handler tests the same condition, so the attach and detach stay paired.
                if (this.updateCatalog.ChangelogUrl.Populated())
                {
                    this.rtbChangelog.RichTextBox.LinkClicked += RichTextBox_LinkClicked;
                }
                else
                {
                    // Hiding the link also stops the preview auto-open below, because that check
                    // needs the link to be visible.
                    this.lnkViewChangelog.Visible = false;
                }

                // In preview mode the changelog opens at once by calling the link handler directly
                // with the first link of the label.
                if (this.previewingMode && this.lnkViewChangelog.Visible && this.lnkViewChangelog.Links.Count > 0)
                { this.lnkViewChangelog_LinkClicked(this.lnkViewChangelog, new LinkLabelLinkClickedEventArgs(this.lnkViewChangelog.Links[0], MouseButtons.Left)); }
            }

            private void UpdateAvailable_FormClosing(object sender, FormClosingEventArgs e)
            {
                if (this.updateCatalog.ChangelogUrl.Populated())
                {
                    this.rtbChangelog.RichTextBox.LinkClicked -= RichTextBox_LinkClicked;
                }
            }
        #endregion

        #region Button Clicks
            /// <summary>
            /// The method is async void because it is an event handler. The fetch is awaited on the
            /// UI thread, so the code after it can touch controls directly.
            /// </summary>
            private async void lnkViewChangelog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                this.panelChangelog.BringToFront();

                if (this.previewingMode)
                {
                    // A preview changelog is rendered as if it were a successful fetch, and the
                    // error message is null.
                    this.PopulateChangelog(true, this.changelogForPreviewing, null);
                }
                else
                {
                    // The "downloading changelog" overlay sits inside the rich text box. It stays
                    // raised while the fetch is awaited and is hidden once rendering finishes.
                    this.graDownloadingChangelog.Visible = true;
                    this.graDownloadingChangelog.BringToFront();

                    var fetch = await WindowsFramework.Instance!.Update.FetcherService!.GetChangelogInformation(this.updateCatalog!);
                    // A failed fetch still goes to PopulateChangelog, which writes the error text
                    // in place of the entries.
                    this.PopulateChangelog(fetch.success, fetch.changelog, fetch.errorMessage);

                    this.graDownloadingChangelog.Visible = false;
                }
            }

            private void lvwVersions_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Changing the selection raises this event once with nothing selected, and that
                // call is ignored here.
                if (this.lvwVersions.SelectedItems.Count == 0) { return; }

                // The Tag holds the caret offset that PopulateChangelog recorded before writing
                // the entry. Moving the caret there and scrolling puts that release's text in
                // view.
                Int32 position = (Int32)this.lvwVersions.SelectedItems[0].Tag;
                this.rtbChangelog.RichTextBox.SelectionStart = position;
                this.rtbChangelog.RichTextBox.ScrollToCaret();
            }

            private void RichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
            {
                // Empty link text is ignored.
                if (!e.LinkText.Populated()) { return; }

                UrlRef reference;

                // Converting the link text to a UrlRef can throw. Each failure gets its own
                // message, and the method stops before trying to open anything.
                try { reference = e.LinkText!; }
                catch (Exception ex)
                {
                    Alerts.Error("There was an error with the selected link:" + Environment.NewLine + Environment.NewLine + "  " + ex.Message);
                    return;
                }

                try { reference.OpenInBrowser(); }
                catch (Exception ex)
                {
                    Alerts.Error("There was a problem launching the selected link:" + Environment.NewLine + Environment.NewLine + "  " + ex.Message);
                }
            }

            private void rtbChangelog_LinkClicked(object sender, LinkClickedEventArgs e)
            {
            }

            private async void ctxDownloadInstall_Default_Click(object sender, EventArgs e)
            {
                // Picks the distribution through the catalog's own rule. A null result, or a null
                // catalog, takes the fallback branch.
                Distribution? distro = this.updateCatalog?.GetAppropriateDistribution();

                this.prgDownload.Value = 0;

                if (distro is null)
                {
                    // With no usable distribution, the catalog's download page is opened in the
                    // browser. The status text is set only when no page URL exists either.
                    if (this.updateCatalog is not null && this.updateCatalog.DistributionPageUrl.Populated())
                    {
                        // OpenInBrowser here returns a tuple whose second item describes the
                        // failure. It is not null when the launch failed.
                        var (_, failure) = ((UrlRef)this.updateCatalog.DistributionPageUrl!).OpenInBrowser();
                        if (failure is not null) { Alerts.Error("There was a problem launching the download page:" + Environment.NewLine + Environment.NewLine + "  " + failure); }
                        return;
                    }

                    this.prgDownload.Text = "No distro found!";
                    return;
                }

                this.prgDownload.Text = "Downloading: %percent%";
                this.prgDownload.Visible = true;

                // Progress updates reach the bar through UpdateDownloadProgress while this await
                // is pending.
                var download = await downloadFile(distro);
                FileRef localFile = download.localFile!;

                // A failed download or failed verification leaves its message on the progress bar.
                // Clicking the bar shows that text in an alert.
                if (!download.success)
                {
                    this.prgDownload.Text = download.errorMessage ?? "Error downloading!";
                    return;
                }

                // A downloaded file that is not executable is never launched. The user is only
                // offered to have its folder opened.
                if (!localFile.IsExecutable)
                {
                    if (Alerts.Question("Non-Installer", "Downloaded a non-executable file. Can't do anything with that, yet!\r\n\r\nWant to show it in Explorer?"))
                    { localFile.Explore(); }

                    return;
                }

                if (!Alerts.Question("Update Downloaded", "The update has downloaded successfully and is ready to be installed.\r\n\r\n" + WindowsFramework.Instance.Information.Name + " will exit and the installer will run - continue?"))
                { return; }

                // The installer is launched with the distribution's arguments and with runAs set
                // to true.
                var execution = localFile.ShellExecute(distro.Arguments, runAs: true);
                if (!execution.success)
                {
                    Alerts.Error("There was an error launching the installer."
                        + "\r\n\r\n" + "The folder containing the installer will be automatically opened after dismissing this dialog; you can then run it directly."
                        + "\r\n\r\n  Error: " + execution.errorMessage
                        + "\r\n\r\n  Path: " + localFile);

                    // If the launch fails, the folder holding the file is opened so the user can
                    // run the installer by hand.
                    localFile.Explore();
                    return;
                }

                // Reached only after the installer has started. The app then exits at once with
                // the update-installed exit code.
                WindowsFramework.Instance.Exit(ExitCodes.UpdateInstalled, immediate: true);
            }

            private async void ctxDownloadInstall_DownloadToFile_Click(object sender, EventArgs e)
            {
                if (this.updateCatalog is not null && this.updateCatalog.Distributions.Count > 0)
                {
                    Distribution? distro = this.updateCatalog.GetAppropriateDistribution();
                    if (distro is null) { return; }

                    String fileName;

                         // The suggested save name prefers the distribution's LocalFile and falls
                         // back to the file-name part of ServerFile. If neither is set, nothing
                         // happens.
                         if (distro.LocalFile.Populated())  { fileName = distro.LocalFile!;                       }
                    else if (distro.ServerFile.Populated()) { fileName = Path.GetFileName(distro.ServerFile)!;    }
                    else { return; }

                    if (!fileName.Populated()) { return; }
                    this.dlgSave.FileName = fileName;

                    if (this.dlgSave.ShowDialog(this) != DialogResult.OK) { return; }

                    this.prgDownload.Value = 0;

                    if (distro is null)
                    {
                        this.prgDownload.Text = "No distro found!";
                        return;
                    }

                    this.prgDownload.Text = "Downloading: %percent%";
                    this.prgDownload.Visible = true;

                    // The path the user chose takes precedence over every other destination in
                    // downloadFile. No install step follows a save.
                    var download = await downloadFile(distro, this.dlgSave.FileName);
                    if (!download.success)
                    {
                        this.prgDownload.Text = download.errorMessage ?? "Error downloading!";

                        Alerts.Error("There was an error downloading the update file." + "\r\n\r\n  " + download.errorMessage);
                        return;
                    }
                }
                else { Alerts.Error("There doesn't seem to be an UpdateCatalog downloaded."); }
            }

            private void prgDownload_Click(object sender, EventArgs e)
            {
                // Shows the bar's current text in an alert, so the full status or error can be
                // read.
                Alerts.Information(this.prgDownload.Text);
            }
        #endregion

        #region Label Link Clicks
            private void lnkBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                this.panelUpdateAvailable.BringToFront();
            }
        #endregion

        private void cmdDownloadInstall_Click(object sender, EventArgs e)
        {
            // Sends the button through the default menu item's click handler, so both entry points
            // run the same download-and-install path.
            this.ctxDownloadInstall_Default.PerformClick();
        }

        #region File download
            /// <summary>
            /// Returns whether the transfer succeeded and where the file was written, plus an error
            /// message. If verification fails, the path is still returned so the caller can refer
            /// to the file.
            /// </summary>
            private async Task<(Boolean success, String? localFile, String? errorMessage)> downloadFile(Distribution distro, String? localFile = null)
            {
                if (!distro.ServerFile.Populated()) { return (false, null, "Distribution file does not contain a ServerFile value."); }

                FileRef destinationFile;

                // The destination is chosen in this order: the explicit path, then the
                // distribution's LocalFile passed through Updater.EncodeLocationCodes, then the
                // system temp folder plus the file name from ServerFile.
                if (localFile.Populated())        { destinationFile = localFile!;                                                                                         }
                else if (distro.LocalFile.Populated())  { destinationFile = Updater.EncodeLocationCodes(distro.LocalFile!);                                                                    }
                else                                    { destinationFile = Path.GetTempPath() + Path.GetFileName(distro!.ServerFile!);                                        }

                // If the chosen path is still empty, a temp-folder name ending in "-Installer.exe"
                // is built from the app name.
                if (!destinationFile.Populated()) { destinationFile = (Path.GetTempPath() + (WindowsFramework.Instance.Information.Name ?? "VelberexApp") + "-Installer.exe"); }

                var prog = new TransferProgress(UpdateDownloadProgress);
                var download = await distro.ServerFile!.DownloadFileAsync(destinationFile!, progressReporter: prog);

                // This custom message replaces the percentage on the bar while the file is
                // checked.
                prog.Report("Verifying...");

                if (download.Successful)
                {
                    Int64 fileSize = destinationFile.Size;
                    // The size check runs only when the catalog gives a positive size. For
                    // example, an expected 1048576 against 1048000 bytes on disk returns "Filesize
                    // mismatch!".
                    if (distro.FileSize > 0 && distro.FileSize != fileSize) { return (false, destinationFile, "Filesize mismatch!"); }

                    var sha512 = Cryptography.HashFile(destinationFile, HashAlgorithm.Sha512);
                    if (!sha512.Populated()) { return (false, destinationFile, "Couldn't get hash!"); }
                    // The hash must always compute, but it is compared only when the catalog
                    // supplies one. The comparison ignores case, so uppercase and lowercase hex
                    // digests match.
                    if (distro.Sha512.Populated() && !distro.Sha512!.Equals(sha512, StringComparison.OrdinalIgnoreCase)) { return (false, destinationFile, "Hash mismatch!"); }

                    prog.Report("Download complete!");
                }

                // If the transfer itself failed, the message comes from its exception. If that
                // exception is null, the message is null too.
                return (download.Successful, destinationFile, download.Exception?.Message);
            }

            /// <summary>
            /// Progress may be reported off the UI thread, so every update is run on the UI thread
            /// through Invoke before the bar is touched.
            /// </summary>
            private void UpdateDownloadProgress(TransferProgress progress)
            {
                this.Invoke((Action)(() =>
                {
                    // A custom message such as "Verifying..." replaces the bar text. Refresh
                    // repaints it at once rather than waiting for the next paint.
                    if (progress.CustomMessage.Populated())
                    {
                        this.prgDownload.Text = progress.CustomMessage;
                        this.prgDownload.Refresh();
                    }
                    else
                    {
                        if (progress.ProgressException is null)
                        {
                            // Only the percentage is updated here. The "%percent%" token set by
                            // the click handlers in the bar text is left in place.
                            this.prgDownload.Value = progress.CurrentWholePercentage;
                        }
                        else
                        {
                            this.prgDownload.Text = "Error!";
                            Alerts.Error("There was an error downloading the update:" + "\r\n\r\n      Error: " + progress.ProgressException.Message);
                        }
                    }
                } ));
            }

        #endregion

        private void PopulateDownloadOptions()
        {
            // When the catalog has no distributions but does have a download page, both captions
            // are changed to match the browser fallback in the default click handler.
            if (!this.updateCatalog.Distributions.Populated()) 
            {
                if (this.updateCatalog.DistributionPageUrl.Populated())
                {
                    this.cmdDownloadInstall.Text = "&Visit Download page...";
                    this.ctxDownloadInstall_Default.Text = "&Visit Download page...";
                }

                return;
            }
        }

        #region Populate the Changelog

            private void PopulateChangelog(Boolean success, Changelog? changelog, String? errorMessage)
            {
                // Drawing is suspended while the text is rebuilt. Both exits resume it; without
                // that, the box would stay frozen.
                this.rtbChangelog.SuspendDrawing();
                this.rtbChangelog.Clear();

                if (!success || changelog is null)
                {
                    // On failure the box shows the changelog URL, then the error message in red
                    // beneath it, instead of any entries.
                    this.rtbChangelog.WriteLine("There was an error fetching the changelog: " + this.updateCatalog.ChangelogUrl, Color.Firebrick)
                        .WriteLine()
                        .WriteLine("    ")
                        .Write(errorMessage, Color.Red);
                    this.rtbChangelog.ResumeDrawing();
                    return;
                }

                // Sorts the supplied changelog's entries in place, in the order their own
                // comparison defines. Rich text and list items are then written in that order.
                changelog.Entries.Sort();

                using (this.lvwVersions.EditingLock(true))
                {
                    this.rtbChangelog.WriteTitle("What's New");

                    // Version labels are trimmed only when every populated version can be trimmed,
                    // so all entries share one format. For example, if the second of three entries
                    // cannot be trimmed, the loop stops there and all three use ToString().
                    Boolean allZeroesCanBeTrimmed = true;
                    
                    foreach (var entry in changelog.Entries)
                    {
                        if (entry.Version.Populated() && !entry.Version.ZeroesCanBeTrimmed()) { allZeroesCanBeTrimmed = false; break; }
                    }

                    foreach (var entry in changelog.Entries)
                    {
                        ListViewItem li = new ListViewItem(entry.Version.Populated() ? (allZeroesCanBeTrimmed ? entry.Version.TrimZeroes()! : entry.Version.ToString()) : "v?.??");
                        // The Tag records the text position before this entry is written, so
                        // selecting the item scrolls to this release's start.
                        li.Tag = this.rtbChangelog.RichTextBox.SelectionStart;

                        if (entry.ReleaseDate.HasValue)
                        { li.ToolTipText = "Released " + entry.ReleaseDate.Value.ToReadableDate(); }

                        this.lvwVersions.Items.Add(li);

                        this.rtbChangelog.WriteLine();

                        if (entry.Notice.Populated())
                        {
                            if (entry.NoticeUrl.Populated())
                            {
                                this.rtbChangelog.AddLink(entry.NoticeUrl!, entry.Notice!)
                                    .WriteLine();
                            }
                            else
                            {
                                this.rtbChangelog.WriteLine(entry.Notice, Color.SteelBlue);
                            }
                            this.rtbChangelog.WriteLine();
                        }

                        String version;
                        Boolean isCurrent = false;
                        
                        if (entry.Version.Populated())
                        {
                            version = allZeroesCanBeTrimmed ? entry.Version.TrimZeroes()! : entry.Version.ToString();

                            // An entry is marked current only when there is more than one entry
                            // and its version equals the running file version. That row becomes
                            // bold, gets the icon, and has a note added to its tooltip.
                            if (changelog.Entries.Count > 1 && entry.Version == WindowsFramework.Instance.Information.FileVersion)
                            {
                                isCurrent = true;

                                li.Font = new Font(li.Font, FontStyle.Bold);
                                li.ImageKey = "currentversion";

                                if (li.ToolTipText.Populated()) { li.ToolTipText += "\r\n\r\n"; }
                                li.ToolTipText += "This is the version you're currently using; all versions above are newer than this version.";
                            }
                        }
                        else { version = "?.??";   }

                        // A bookmark named after the version comes before the release header. The
                        // date is shown only when IncludeReleaseDates is on and the entry has a
                        // date.
                        this.rtbChangelog.WriteBookmark(version)
                            .WriteHeader(
                                "Release v" + version, SystemColors.ControlDarkDark,
                                WindowsFramework.Instance.Update.IncludeReleaseDates && entry.ReleaseDate.HasValue ? entry.ReleaseDate!.Value.ToReadableDate() : null
                                );

                        if (isCurrent && changelog.Entries.Count > 1)
                        { this.rtbChangelog.WriteLine("  This is the version you are currently using; all versions above are newer.", Color.Gray).WriteLine(); }

                        foreach (var change in entry.Items)
                        {
                            // Generic changes get a bare bullet, and only when they have text.
                            // Other non-section types get a bullet with their type name in bold,
                            // followed by a colon.
                            if (change.ChangeType == ChangeType.Generic)
                            {
                                if (change.Text.Populated()) { this.rtbChangelog.WriteBullet(); }
                            }
                            else if (change.ChangeType == ChangeType.CustomSection)
                            {
                                // A custom section turns bullets off and indents its sub-header to
                                // 30. Text after it is indented to 40, so items in the section sit
                                // under the heading.
                                this.rtbChangelog.RichTextBox.SelectionBullet = false;
                                this.rtbChangelog.WriteLine();

                                this.rtbChangelog.RichTextBox.SelectionIndent = 30;
                                this.rtbChangelog.WriteSubHeader(change.CustomSection ?? "No Custom Section", Color.DimGray);
                                this.rtbChangelog.RichTextBox.SelectionIndent = 40;
                            }
                            else
                            {
                                this.rtbChangelog.WriteBullet()
                                .Write(change.ChangeType.ToString(), style: FontStyle.Bold)
                                .Write(": ");
                            }

                            // Only the first line follows the bullet. Each later line starts a new
                            // paragraph with no bullet and an indent of 40, so it lines up under
                            // the first.
                            var lines = (change.Text ?? String.Empty).SplitLines();

                            if (lines.Count > 0) { this.rtbChangelog.Write(lines[0]); }
                            for (Int32 l = 1; l < lines.Count; l++)
                            {
                                this.rtbChangelog.WriteLine();
                                this.rtbChangelog.RichTextBox.SelectionBullet = false;
                                this.rtbChangelog.RichTextBox.SelectionIndent = 40;
                                this.rtbChangelog.RichTextBox.AppendText(lines[l]);
                            }

                            if (change.MoreInfoUrl.Populated())
                            {
                                this.rtbChangelog.Write(" [", SystemColors.ScrollBar)
                                    .AddLink(change.MoreInfoUrl!, change.MoreInfoText ?? "more info")
                                    .Write("]", SystemColors.ScrollBar); ;
                            }

                            this.rtbChangelog.WriteLine(SystemColors.ScrollBar);
                        }

                        // Bullet and indent are reset at the end of each entry, so formatting from
                        // one release does not carry into the next.
                        this.rtbChangelog.RichTextBox.SelectionBullet = false;
                        this.rtbChangelog.RichTextBox.SelectionIndent = 0;
                    }
                }

                this.rtbChangelog.ResumeDrawing();
            }
        #endregion
    }
}
