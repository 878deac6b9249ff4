/*
 * Edits a SystemPowerActionSettings instance through one combo box and three check boxes.
 * PopulateOptions fills the combo with one item per power action, each carrying its PowerAction
 * value as item data. SettingsToGui then copies the settings into the controls, so
 * SelectItemByData can only match once those items are present. Each change handler writes its
 * control's value straight into the settings object, calls SettingsChanged and sets IsModified,
 * but returns first when UserFired is false.
 */
using Velberex.Win32;
using NT.Forms.Editors;
using System;
using System.ComponentModel;

namespace NT.Core.Actions
{
    [ToolboxItem(false)]
    public class SystemPowerActionEditor : BaseSettingsEditor
    {
        /// <summary>
        /// The instance passed to the constructor; the handlers write into it directly, so the
        /// caller's object sees each edit at once.
        /// </summary>
        private readonly SystemPowerActionSettings settings;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private Velberex.Windows.Forms.Controls.Metro.MetroComboBox cboShutdownAction;
        private Velberex.Windows.Forms.LabelEx labShutdownAction;
        private Velberex.Windows.Forms.CheckBoxEx chkUseShutdownTool;
        private Velberex.Windows.Forms.CheckBoxEx chkForceShutdown;
        private Velberex.Windows.Forms.ToolTipEx toolTipEx;
        private Velberex.Windows.Forms.CheckBoxEx chkUseShutdownTool_Immediate;

        public SystemPowerActionEditor(SystemPowerActionSettings settings)
        {
            InitializeComponent();
            this.settings = settings;
        }

        private void systemPowerActionEditor_Opening()
        {
            
        }

        private void cboShutdownModeAction_SelectedItemChanged(object sender, Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs e)
        {
            // A null NewItem, as when the selection is cleared, is ignored; otherwise the item
            // data is cast back to PowerAction, which holds for the items PopulateOptions adds.
            if (!UserFired || e.NewItem == null) return;
            settings.PowerAction = (PowerAction)e.NewItem.Data;
            settings.SettingsChanged();
            IsModified = true;
        }

        private void chkForceShutdown_CheckedChanged(object sender, EventArgs e)
        {
            if (!UserFired) return;
            settings.ForcePowerAction = chkForceShutdown.Checked;
            settings.SettingsChanged();
            IsModified = true;
        }

        private void chkUseShutdownTool_CheckedChanged(object sender, EventArgs e)
        {
            // Runs before the UserFired check, so the Immediate box is enabled or disabled even
            // when this box is set programmatically; it starts disabled in InitializeComponent.
            chkUseShutdownTool_Immediate.Enabled = chkUseShutdownTool.Checked;

            if (!UserFired) return;
            settings.UseShutdownTool = chkUseShutdownTool.Checked;
            settings.SettingsChanged();
            IsModified = true;
        }

        private void chkUseShutdownTool_Immediate_CheckedChanged(object sender, EventArgs e)
        {
            if (!UserFired) return;
            settings.ShutdownToolImmediate = chkUseShutdownTool_Immediate.Checked;
            settings.SettingsChanged();
            IsModified = true;
        }

        public override void PopulateOptions()
        {
            // The adds run inside the lock taken by EditingLock, which is released when the using
            // block disposes it.
            using (cboShutdownAction.EditingLock(true))
            {
                cboShutdownAction.Items.Add("Log-Off", null, null, PowerAction.LogOff);
                cboShutdownAction.Items.Add("Restart", null, null, PowerAction.Restart);
                cboShutdownAction.Items.Add("Restart + Start Apps", null, null, PowerAction.RestartApps);
                cboShutdownAction.Items.Add("Sleep", null, null, PowerAction.Sleep);
                cboShutdownAction.Items.Add("Hibernate", null, null, PowerAction.Hibernate);
                cboShutdownAction.Items.Add("Shutdown", null, null, PowerAction.Shutdown);
            }
        }

        public override void SettingsToGui()
        {
            // Selects the combo item whose data equals the stored PowerAction; the three check
            // boxes copy their booleans directly.
            cboShutdownAction.SelectItemByData(settings.PowerAction);
            chkForceShutdown.Checked = settings.ForcePowerAction;
            chkUseShutdownTool.Checked = settings.UseShutdownTool;
            chkUseShutdownTool_Immediate.Checked = settings.ShutdownToolImmediate;
        }

        #region Automatic Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTipEx, which was constructed with it, so disposing the container
            // releases the tooltip as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.cboShutdownAction = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
            this.labShutdownAction = new Velberex.Windows.Forms.LabelEx();
            this.chkUseShutdownTool = new Velberex.Windows.Forms.CheckBoxEx();
            this.chkForceShutdown = new Velberex.Windows.Forms.CheckBoxEx();
            this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
            this.chkUseShutdownTool_Immediate = new Velberex.Windows.Forms.CheckBoxEx();
            this.SuspendLayout();
            // 
            // dlgOpen
            // 
            this.dlgOpen.AddExtension = false;
            // 
            // cboShutdownAction
            // 
            this.cboShutdownAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cboShutdownAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboShutdownAction.DropDownHeight = 200;
            this.cboShutdownAction.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cboShutdownAction.FormattingEnabled = true;
            this.cboShutdownAction.IntegralHeight = false;
            this.cboShutdownAction.Location = new System.Drawing.Point(122, 22);
            this.cboShutdownAction.Name = "cboShutdownAction";
            this.cboShutdownAction.Size = new System.Drawing.Size(245, 23);
            this.cboShutdownAction.TabIndex = 1;
            this.toolTipEx.SetToolTip(this.cboShutdownAction, "The type of shutdown that should be performed when the Event is triggered.");
            this.toolTipEx.SetTTEXTitle(this.cboShutdownAction, "Shutdown Mode");
            this.cboShutdownAction.SelectedItemChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs>(this.cboShutdownModeAction_SelectedItemChanged);
            // 
            // labShutdownAction
            // 
            this.labShutdownAction.Image = null;
            this.labShutdownAction.Location = new System.Drawing.Point(5, 24);
            this.labShutdownAction.Name = "labShutdownAction";
            this.labShutdownAction.Size = new System.Drawing.Size(110, 23);
            this.labShutdownAction.TabIndex = 0;
            this.labShutdownAction.Text = "&Shutdown Mode";
            this.labShutdownAction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTipEx.SetToolTip(this.labShutdownAction, "The type of shutdown that should be performed when the Event is triggered.");
            this.toolTipEx.SetTTEXTitle(this.labShutdownAction, "Shutdown Mode");
            // 
            // chkUseShutdownTool
            // 
            this.chkUseShutdownTool.Location = new System.Drawing.Point(122, 129);
            this.chkUseShutdownTool.Name = "chkUseShutdownTool";
            this.chkUseShutdownTool.Size = new System.Drawing.Size(498, 63);
            this.chkUseShutdownTool.TabIndex = 3;
            this.chkUseShutdownTool.Text = "&Use the Shutdown commandline tool";
            this.chkUseShutdownTool.TextDescription = "Use the Windows Shutdown.exe command instead of directly calling the Windows API;" +
    " this may fix a compatiblity issue on some systems.";
            this.chkUseShutdownTool.UseVisualStyleBackColor = true;
            this.chkUseShutdownTool.CheckedChanged += new System.EventHandler(this.chkUseShutdownTool_CheckedChanged);
            // 
            // chkForceShutdown
            // 
            this.chkForceShutdown.Location = new System.Drawing.Point(122, 61);
            this.chkForceShutdown.Name = "chkForceShutdown";
            this.chkForceShutdown.Size = new System.Drawing.Size(516, 61);
            this.chkForceShutdown.TabIndex = 2;
            this.chkForceShutdown.Text = "&Force Shutdown";
            this.chkForceShutdown.TextDescription = "Force all applications to shutdown, even if they require your attention (eg. uns" +
    "aved data). Currently only applies to the Shutdown Tool option below.";
            this.chkForceShutdown.UseVisualStyleBackColor = true;
            this.chkForceShutdown.CheckedChanged += new System.EventHandler(this.chkForceShutdown_CheckedChanged);
            // 
            // toolTipEx
            // 
            this.toolTipEx.AutoPopDelay = 32766;
            this.toolTipEx.EndColor = System.Drawing.Color.Gainsboro;
            this.toolTipEx.InitialDelay = 500;
            this.toolTipEx.OwnerDraw = true;
            this.toolTipEx.ReshowDelay = 100;
            this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
            // 
            // chkUseShutdownTool_Immediate
            // 
            this.chkUseShutdownTool_Immediate.Enabled = false;
            this.chkUseShutdownTool_Immediate.Location = new System.Drawing.Point(142, 199);
            this.chkUseShutdownTool_Immediate.Name = "chkUseShutdownTool_Immediate";
            this.chkUseShutdownTool_Immediate.Size = new System.Drawing.Size(478, 76);
            this.chkUseShutdownTool_Immediate.TabIndex = 4;
            this.chkUseShutdownTool_Immediate.Text = "Disable the 30-second user notice";
            this.chkUseShutdownTool_Immediate.TextDescription = "Rather than displaying a 30-second notice to all logged-in users that the system" +
    " is going to shutdown/restart/etc, enable this to immediately perform the action" +
    ".";
            this.chkUseShutdownTool_Immediate.UseVisualStyleBackColor = true;
            this.chkUseShutdownTool_Immediate.CheckedChanged += new System.EventHandler(this.chkUseShutdownTool_Immediate_CheckedChanged);
            // 
            // SystemPowerActionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUseShutdownTool_Immediate);
            this.Controls.Add(this.chkForceShutdown);
            this.Controls.Add(this.chkUseShutdownTool);
            this.Controls.Add(this.labShutdownAction);
            this.Controls.Add(this.cboShutdownAction);
            this.Name = "SystemPowerActionEditor";
            this.Size = new System.Drawing.Size(662, 417);
            this.Opening += new NT.Forms.Editors.BaseSettingsEditor.OpeningEventHandler(this.systemPowerActionEditor_Opening);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
