using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Controls.Metro;
using System.ComponentModel;

namespace NT.Core.Actions;

/// <summary>PARTIAL CLASS: Provides rudimentary control over the AppActionEditor class.</summary>
public partial class AppActionEditor
{
    #region Control Definitions

    private IContainer components = null!;

    private System.Windows.Forms.OpenFileDialog dlgOpen = null!;
    private ToolTipEx toolTipEx = null!;

    private System.Windows.Forms.Label labAction = null!;
    private MetroComboBox cboAction = null!;
    private System.Windows.Forms.ContextMenuStrip ctxMacId_Presets = null!;
    private LabelEx labAction_Notice = null!;

    #endregion

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
        this.toolTipEx = new Velberex.Windows.Forms.ToolTipEx(this.components);
        this.labAction = new System.Windows.Forms.Label();
        this.cboAction = new Velberex.Windows.Forms.Controls.Metro.MetroComboBox();
        this.ctxMacId_Presets = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.labAction_Notice = new Velberex.Windows.Forms.LabelEx();
        this.SuspendLayout();
        // 
        // dlgOpen
        // 
        this.dlgOpen.AddExtension = false;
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
        // labAction
        // 
        this.labAction.Location = new System.Drawing.Point(17, 12);
        this.labAction.Name = "labAction";
        this.labAction.Size = new System.Drawing.Size(63, 20);
        this.labAction.TabIndex = 0;
        this.labAction.Text = "&Action";
        this.labAction.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.toolTipEx.SetToolTip(this.labAction, "The Network Trigger action that should be performed when the Event is triggered.");
        this.toolTipEx.SetTTEXTitle(this.labAction, "&Action");
        // 
        // cboAction
        // 
        this.cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.cboAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.cboAction.CueBanner = "no action selected";
        this.cboAction.CueBannerIfNoItems = "no actions available";
        this.cboAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.cboAction.DropDownHeight = 200;
        this.cboAction.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.cboAction.FormattingEnabled = true;
        this.cboAction.IntegralHeight = false;
        this.cboAction.Location = new System.Drawing.Point(86, 9);
        this.cboAction.Name = "cboAction";
        this.cboAction.Size = new System.Drawing.Size(568, 23);
        this.cboAction.TabIndex = 1;
        this.toolTipEx.SetToolTip(this.cboAction, "The Network Trigger action that should be performed when the Event is triggered.");
        this.toolTipEx.SetTTEXTitle(this.cboAction, "&Action");
        this.cboAction.SelectedItemChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Metro.SelectedItemChangedEventArgs>(this.cboAction_SelectedItemChanged);
        // 
        // ctxMacId_Presets
        // 
        this.ctxMacId_Presets.Name = "ctxMacId_Presets";
        this.ctxMacId_Presets.Size = new System.Drawing.Size(61, 4);
        // 
        // labAction_Notice
        // 
        this.labAction_Notice.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.labAction_Notice.Image = null;
        this.labAction_Notice.Location = new System.Drawing.Point(86, 36);
        this.labAction_Notice.Name = "labAction_Notice";
        this.labAction_Notice.Size = new System.Drawing.Size(568, 36);
        this.labAction_Notice.TabIndex = 2;
        this.labAction_Notice.Text = "The Network Trigger action that should be performed.";
        // 
        // AppActionEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.labAction_Notice);
        this.Controls.Add(this.labAction);
        this.Controls.Add(this.cboAction);
        this.Name = "AppActionEditor";
        this.Size = new System.Drawing.Size(662, 417);
        this.Opening += new NT.Forms.Editors.BaseSettingsEditor.OpeningEventHandler(this.appActionEditor_Opening);
        this.Closing += new NT.Forms.Editors.BaseSettingsEditor.ClosingEventHandler(this.appActionEditor_Closing);
        this.ResumeLayout(false);

    }

    #endregion
}
