/*
 * Provides the designer panel that edits a ProcessActionSettings object, with fields for the
 * process name, the terminate options, the file to run and its parameters. SettingsToGui copies
 * the bound settings into the controls. Each change handler returns early unless UserFired is
 * true; otherwise it writes its control's value into the same settings object, calls
 * SettingsChanged and sets IsModified. The List and Browse buttons fill the text boxes from a
 * running process or a file dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Velberex;
using Velberex.Windows.Forms;
using NT.Common;

namespace NT.Core.Actions; 

/// <summary>
/// A settings editor for <see cref="ProcessActionSettings"/>.
/// </summary>
[ToolboxItem(false)]
public class ProcessActionEditor : Forms.Editors.BaseSettingsEditor {

    /// <summary>
    /// Creates a new <see cref="ProcessActionEditor"/> and binds it to the specified
    /// <paramref name="settings"/> object.
    /// </summary>
    /// <param name="settings"></param>
    public ProcessActionEditor(ProcessActionSettings settings) {
        // Builds the controls and wires their event handlers before the settings object is
        // assigned.
        InitializeComponent();

        // The editor keeps this reference for its lifetime and writes user edits straight into it,
        // so the caller's object is modified in place.
        this.settings = settings;
    }

    #region Implementation

    #region Fields

    // The settings object we are bound to.
    private readonly ProcessActionSettings settings;

    #endregion

    #region Events

    // Process Action settings dialog is opening.
    private void processActionEditor_Opening() { }

    // Process name has changed.
    private void txtProcessName_TextChanged(object sender, EventArgs e) {
        // When the change was not marked UserFired, such as when SettingsToGui assigns the text,
        // the settings are not written back and IsModified is not set.
        if (!UserFired) return;

        settings.ProcessName = txtProcessName.Text;
        settings.SettingsChanged();
        IsModified = true;
    }

    // Terminate checkmark
    private void chkTerminateIfAlreadyRunning_CheckedChanged(object sender, EventArgs e) {
        if (!UserFired) return;

        settings.TerminateIfAlreadyRunning = chkTerminateIfAlreadyRunning.Checked;
        settings.SettingsChanged();
        IsModified = true;
    }

    // Forcefully Terminate Process checkmark checked changed.
    private void chkForcefullyTerminate_CheckedChanged(object sender, EventArgs e) {
        if (!UserFired) return;

        settings.ForceTerminate = chkForcefullyTerminate.Checked;
        settings.SettingsChanged();
        IsModified = true;
    }

    // Executable value text changed.
    private void txtExecutable_TextChanged(object sender, EventArgs e) {
        if (!UserFired) return;

        settings.Executable = txtExecutable.Text;
        settings.SettingsChanged();
        IsModified = true;
    }

    // Browse for Exe button click.
    private void cmdBrowseForExecutable_Click(object sender, EventArgs e) {
        // "All Files" is the first of the two filter pairs, so it is the filter the dialog opens
        // with.
        dlgOpen.Filter = @"All Files (*.*)|*.*|Executables (*.exe;*.cmd;*.bat)|*.exe;*.cmd;*.bat";

        if (dlgOpen.ShowDialog(this) != DialogResult.OK) return;

        // Assigning the text raises txtExecutable_TextChanged, which copies it into
        // settings.Executable only when UserFired is true.
        txtExecutable.Text = dlgOpen.FileName;

        // These two calls run for every confirmed file choice, whatever the UserFired state.
        settings.SettingsChanged();
        IsModified = true;
    }

    // Process execution parameters changed.
    private void txtParameters_TextChanged(object sender, EventArgs e) {
        if (!UserFired) return;

        settings.Arguments = txtParameters.Text; 
        settings.SettingsChanged();
        IsModified = true;
    }

    #endregion

    #region Functions

    /// <summary>
    /// Assigns our implementation by reading values out of the <see cref="Actions.ProcessActionSettings"/>
    /// object and placing them into the various GUI controls on this window.
    /// </summary>
    public override void SettingsToGui() {
        // Each assignment raises that control's changed event, and the handlers' UserFired check
        // decides whether anything is written back.
        txtProcessName.Text = settings.ProcessName;
        chkTerminateIfAlreadyRunning.Checked = settings.TerminateIfAlreadyRunning;
        chkForcefullyTerminate.Checked = settings.ForceTerminate;
        txtExecutable.Text = settings.Executable;
        txtParameters.Text = settings.Arguments;
    }

    private void cmdListProcesses_Click(object sender, EventArgs e) {
        // Passes the current text box value to ShowProcessList along with ProcessOptions.None.
        var process = Common.Forms.ShowProcessList(Forms.ProcessOptions.None, txtProcessName.Text);

        // If the returned process is not Populated, both text boxes are left unchanged.
        if (process.Populated()) {
            txtProcessName.Text = process.ProcessName;

            // Reading MainModule of another process can throw, for example when access is denied.
            // The empty catch leaves the Filename box unchanged while keeping the process name
            // already set.
            try {
                if (process.MainModule != null && process.MainModule.FileName.Populated()) {
                    txtExecutable.Text = process.MainModule.FileName;
                }
            }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        // Disposing the container also disposes toolTipEx, which was created inside it.
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Designer

    private System.ComponentModel.IContainer components;
    private Velberex.Windows.Forms.ButtonEx cmdListProcesses;
    private System.Windows.Forms.TextBox txtProcessName;
    private Velberex.Windows.Forms.LabelEx labProcessName;
    private Velberex.Windows.Forms.LabelEx labProcessName_Information;
    private Velberex.Windows.Forms.CheckBoxEx chkTerminateIfAlreadyRunning;
    private Velberex.Windows.Forms.LabelEx labExecutable_Information;
    private Velberex.Windows.Forms.LabelEx labExecutable;
    private System.Windows.Forms.TextBox txtExecutable;
    private Velberex.Windows.Forms.ButtonEx cmdBrowseForExecutable;
    private Velberex.Windows.Forms.LabelEx labParameters_Information;
    private Velberex.Windows.Forms.LabelEx labParameters;
    private System.Windows.Forms.TextBox txtParameters;
    private System.Windows.Forms.OpenFileDialog dlgOpen;
    private Velberex.Windows.Forms.CheckBoxEx chkForcefullyTerminate;
    private Velberex.Windows.Forms.ToolTipEx toolTipEx;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessActionEditor));
        cmdListProcesses = new Velberex.Windows.Forms.ButtonEx();
        txtProcessName = new System.Windows.Forms.TextBox();
        labProcessName = new Velberex.Windows.Forms.LabelEx();
        labProcessName_Information = new Velberex.Windows.Forms.LabelEx();
        chkTerminateIfAlreadyRunning = new Velberex.Windows.Forms.CheckBoxEx();
        labExecutable_Information = new Velberex.Windows.Forms.LabelEx();
        labExecutable = new Velberex.Windows.Forms.LabelEx();
        txtExecutable = new System.Windows.Forms.TextBox();
        cmdBrowseForExecutable = new Velberex.Windows.Forms.ButtonEx();
        labParameters_Information = new Velberex.Windows.Forms.LabelEx();
        labParameters = new Velberex.Windows.Forms.LabelEx();
        txtParameters = new System.Windows.Forms.TextBox();
        dlgOpen = new System.Windows.Forms.OpenFileDialog();
        chkForcefullyTerminate = new Velberex.Windows.Forms.CheckBoxEx();
        toolTipEx = new Velberex.Windows.Forms.ToolTipEx(components);
        SuspendLayout();
        // 
        // cmdListProcesses
        // 
        cmdListProcesses.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        cmdListProcesses.Location = new System.Drawing.Point(413, 11);
        cmdListProcesses.Name = "cmdListProcesses";
        cmdListProcesses.Size = new System.Drawing.Size(71, 28);
        cmdListProcesses.TabIndex = 2;
        cmdListProcesses.Text = "&List...";
        toolTipEx.SetToolTip(cmdListProcesses, "Display a list of all currently-running processes so one can be picked and inserted into the Process Name textbox.");
        toolTipEx.SetTTEXTitle(cmdListProcesses, "Process &List");
        cmdListProcesses.UseVisualStyleBackColor = true;
        cmdListProcesses.Click += cmdListProcesses_Click;
        // 
        // txtProcessName
        // 
        txtProcessName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        txtProcessName.Location = new System.Drawing.Point(105, 12);
        txtProcessName.Name = "txtProcessName";
        txtProcessName.Size = new System.Drawing.Size(305, 25);
        txtProcessName.TabIndex = 1;
        toolTipEx.SetToolTip(txtProcessName, "The name of the process to be terminated if already running and the Terminate if Running option is enabled.\r\n\r\nThis can be left blank.");
        toolTipEx.SetTTEXTitle(txtProcessName, "Process &Name");
        txtProcessName.TextChanged += txtProcessName_TextChanged;
        // 
        // labProcessName
        // 
        labProcessName.Image = null;
        labProcessName.Location = new System.Drawing.Point(-2, 16);
        labProcessName.Name = "labProcessName";
        labProcessName.Size = new System.Drawing.Size(101, 23);
        labProcessName.TabIndex = 0;
        labProcessName.Text = "Process &Name";
        labProcessName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        toolTipEx.SetToolTip(labProcessName, "The name of the process to be terminated if already running and the Terminate if Running option is enabled.\r\n\r\nThis can be left blank.");
        toolTipEx.SetTTEXTitle(labProcessName, "Process &Name");
        // 
        // labProcessName_Information
        // 
        labProcessName_Information.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        labProcessName_Information.ForeColor = System.Drawing.SystemColors.HotTrack;
        labProcessName_Information.Image = null;
        labProcessName_Information.Location = new System.Drawing.Point(103, 42);
        labProcessName_Information.Name = "labProcessName_Information";
        labProcessName_Information.Size = new System.Drawing.Size(398, 72);
        labProcessName_Information.TabIndex = 4;
        labProcessName_Information.Text = "The process name of the application. If it is running and Terminate is checkmarked, it will be terminated before Filename is run.\r\nThis value can be left blank, if required.";
        // 
        // chkTerminateIfAlreadyRunning
        // 
        chkTerminateIfAlreadyRunning.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        chkTerminateIfAlreadyRunning.Location = new System.Drawing.Point(497, 15);
        chkTerminateIfAlreadyRunning.Name = "chkTerminateIfAlreadyRunning";
        chkTerminateIfAlreadyRunning.Size = new System.Drawing.Size(162, 21);
        chkTerminateIfAlreadyRunning.TabIndex = 3;
        chkTerminateIfAlreadyRunning.Text = "&Terminate if Running";
        toolTipEx.SetToolTip(chkTerminateIfAlreadyRunning, "If a Process Name has been specified, enabling this option will terminate it if it is found to be running.\r\n\r\nThe process is \"politely\" asked to shutdown.");
        chkTerminateIfAlreadyRunning.UseVisualStyleBackColor = true;
        chkTerminateIfAlreadyRunning.CheckedChanged += chkTerminateIfAlreadyRunning_CheckedChanged;
        // 
        // labExecutable_Information
        // 
        labExecutable_Information.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        labExecutable_Information.ForeColor = System.Drawing.SystemColors.HotTrack;
        labExecutable_Information.Image = null;
        labExecutable_Information.Location = new System.Drawing.Point(103, 147);
        labExecutable_Information.Name = "labExecutable_Information";
        labExecutable_Information.Size = new System.Drawing.Size(381, 37);
        labExecutable_Information.TabIndex = 9;
        labExecutable_Information.Text = "The full path and file name of the application to run.\r\nThis can be an executable, a data file, a website, etc.";
        // 
        // labExecutable
        // 
        labExecutable.Image = null;
        labExecutable.Location = new System.Drawing.Point(8, 121);
        labExecutable.Name = "labExecutable";
        labExecutable.Size = new System.Drawing.Size(91, 23);
        labExecutable.TabIndex = 5;
        labExecutable.Text = "&Filename";
        labExecutable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        labExecutable.Themed = true;
        toolTipEx.SetToolTip(labExecutable, resources.GetString("labExecutable.ToolTip"));
        toolTipEx.SetTTEXTitle(labExecutable, "&Filename");
        // 
        // txtExecutable
        // 
        txtExecutable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        txtExecutable.Location = new System.Drawing.Point(105, 118);
        txtExecutable.Name = "txtExecutable";
        txtExecutable.Size = new System.Drawing.Size(305, 25);
        txtExecutable.TabIndex = 6;
        toolTipEx.SetToolTip(txtExecutable, resources.GetString("txtExecutable.ToolTip"));
        toolTipEx.SetTTEXTitle(txtExecutable, "&Filename");
        txtExecutable.TextChanged += txtExecutable_TextChanged;
        // 
        // cmdBrowseForExecutable
        // 
        cmdBrowseForExecutable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        cmdBrowseForExecutable.Image = (System.Drawing.Image)resources.GetObject("cmdBrowseForExecutable.Image");
        cmdBrowseForExecutable.ImageRefString = "16;Folder";
        cmdBrowseForExecutable.Location = new System.Drawing.Point(413, 117);
        cmdBrowseForExecutable.Name = "cmdBrowseForExecutable";
        cmdBrowseForExecutable.Size = new System.Drawing.Size(71, 28);
        cmdBrowseForExecutable.TabIndex = 7;
        toolTipEx.SetToolTip(cmdBrowseForExecutable, "Use a file browser to select a file to run, view, or launch...");
        toolTipEx.SetTTEXTitle(cmdBrowseForExecutable, "File Browser");
        cmdBrowseForExecutable.UseVisualStyleBackColor = true;
        cmdBrowseForExecutable.Click += cmdBrowseForExecutable_Click;
        // 
        // labParameters_Information
        // 
        labParameters_Information.ForeColor = System.Drawing.SystemColors.HotTrack;
        labParameters_Information.Image = null;
        labParameters_Information.Location = new System.Drawing.Point(101, 236);
        labParameters_Information.Name = "labParameters_Information";
        labParameters_Information.Size = new System.Drawing.Size(342, 22);
        labParameters_Information.TabIndex = 13;
        labParameters_Information.Text = "Any optional parameters to pass to the executable.";
        // 
        // labParameters
        // 
        labParameters.Image = null;
        labParameters.Location = new System.Drawing.Point(6, 210);
        labParameters.Name = "labParameters";
        labParameters.Size = new System.Drawing.Size(91, 23);
        labParameters.TabIndex = 8;
        labParameters.Text = "&Parameters";
        labParameters.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        toolTipEx.SetToolTip(labParameters, "Any optional parameters that should be passed to the specified Executable.\r\n\r\nThese parameters only take effect of the Executable is an actual executable application.");
        toolTipEx.SetTTEXTitle(labParameters, "&Parameters");
        // 
        // txtParameters
        // 
        txtParameters.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        txtParameters.Location = new System.Drawing.Point(103, 206);
        txtParameters.Name = "txtParameters";
        txtParameters.Size = new System.Drawing.Size(381, 25);
        txtParameters.TabIndex = 9;
        toolTipEx.SetToolTip(txtParameters, "Any optional parameters that should be passed to the specified Executable.\r\n\r\nThese parameters only take effect of the Executable is an actual executable application.");
        toolTipEx.SetTTEXTitle(txtParameters, "&Parameters");
        txtParameters.TextChanged += txtParameters_TextChanged;
        // 
        // dlgOpen
        // 
        dlgOpen.AddExtension = false;
        // 
        // chkForcefullyTerminate
        // 
        chkForcefullyTerminate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        chkForcefullyTerminate.Location = new System.Drawing.Point(515, 42);
        chkForcefullyTerminate.Name = "chkForcefullyTerminate";
        chkForcefullyTerminate.Size = new System.Drawing.Size(103, 21);
        chkForcefullyTerminate.TabIndex = 4;
        chkForcefullyTerminate.Text = "&Forcefully";
        toolTipEx.SetToolTip(chkForcefullyTerminate, resources.GetString("chkForcefullyTerminate.ToolTip"));
        toolTipEx.SetTTEXTitle(chkForcefullyTerminate, "Forcefully Terminate Process if Running");
        chkForcefullyTerminate.UseVisualStyleBackColor = true;
        chkForcefullyTerminate.CheckedChanged += chkForcefullyTerminate_CheckedChanged;
        // 
        // toolTipEx
        // 
        toolTipEx.AutoPopDelay = 32766;
        toolTipEx.EndColor = System.Drawing.Color.Gainsboro;
        toolTipEx.InitialDelay = 500;
        toolTipEx.OwnerDraw = true;
        toolTipEx.ReshowDelay = 100;
        toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
        // 
        // ProcessActionEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(labProcessName);
        Controls.Add(txtParameters);
        Controls.Add(txtProcessName);
        Controls.Add(cmdListProcesses);
        Controls.Add(txtExecutable);
        Controls.Add(chkForcefullyTerminate);
        Controls.Add(labExecutable);
        Controls.Add(cmdBrowseForExecutable);
        Controls.Add(labParameters_Information);
        Controls.Add(labExecutable_Information);
        Controls.Add(labProcessName_Information);
        Controls.Add(chkTerminateIfAlreadyRunning);
        Controls.Add(labParameters);
        Name = "ProcessActionEditor";
        Size = new System.Drawing.Size(662, 417);
        Opening += processActionEditor_Opening;
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion

    #endregion

    #endregion

}
