using System.Drawing;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

public partial class EditionsForm
{
    #region Instance Variables

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelNoEditionsAvailable;
    private System.Windows.Forms.Panel panelEditions;
    private System.Windows.Forms.Label label2;
    private Controls.Metro.MetroHeader metroHeader1;
    System.Windows.Forms.Label labEditionUltimate;
    System.Windows.Forms.Label labEditionEnterprise;
    System.Windows.Forms.Label labEditionHome;
    System.Windows.Forms.Label labEditionFree;
    private FeatureGrid featureGrid;

    #endregion Instance Variables

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Both panels sit at (0, 0) at full client size and start hidden. PopulateEditions docks and
    /// shows exactly one of them.
    /// </summary>
    private void InitializeComponent()
    {
        this.panelNoEditionsAvailable = new System.Windows.Forms.Panel();
        this.label2 = new System.Windows.Forms.Label();
        this.metroHeader1 = new Velberex.Windows.Forms.Controls.Metro.MetroHeader();
        this.panelEditions = new System.Windows.Forms.Panel();
        this.featureGrid = new FeatureGrid();
        this.labEditionUltimate = new System.Windows.Forms.Label();
        this.labEditionEnterprise = new System.Windows.Forms.Label();
        this.labEditionHome = new System.Windows.Forms.Label();
        this.labEditionFree = new System.Windows.Forms.Label();
        this.panelNoEditionsAvailable.SuspendLayout();
        this.panelEditions.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelNoEditionsAvailable
        // 
        this.panelNoEditionsAvailable.Controls.Add(this.label2);
        this.panelNoEditionsAvailable.Controls.Add(this.metroHeader1);
        this.panelNoEditionsAvailable.Location = new System.Drawing.Point(0, 0);
        this.panelNoEditionsAvailable.Name = "panelNoEditionsAvailable";
        this.panelNoEditionsAvailable.Size = new System.Drawing.Size(748, 570);
        this.panelNoEditionsAvailable.TabIndex = 0;
        this.panelNoEditionsAvailable.Visible = false;
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(57, 69);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(601, 61);
        this.label2.TabIndex = 1;
        this.label2.Text = "There does not appear to be any Editions available.\r\nEnsure that the App.Informat" +
    "ion.Editions collection contains all available Edition information.";
        // 
        // metroHeader1
        // 
        this.metroHeader1.BackColor = System.Drawing.Color.Transparent;
        this.metroHeader1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.metroHeader1.HeaderSize = Velberex.Windows.Forms.HeaderSize.Header1;
        this.metroHeader1.ImageRefString = null;
        this.metroHeader1.Location = new System.Drawing.Point(25, 28);
        this.metroHeader1.Name = "metroHeader1";
        this.metroHeader1.Size = new System.Drawing.Size(229, 36);
        this.metroHeader1.TabIndex = 0;
        this.metroHeader1.Text = "No Editions Available";
        // 
        // panelEditions
        // 
        this.panelEditions.Controls.Add(featureGrid);
        this.panelEditions.Controls.Add(this.labEditionUltimate);
        this.panelEditions.Controls.Add(this.labEditionEnterprise);
        this.panelEditions.Controls.Add(this.labEditionHome);
        this.panelEditions.Controls.Add(this.labEditionFree);
        this.panelEditions.Location = new System.Drawing.Point(0, 0);
        this.panelEditions.Name = "panelEditions";
        this.panelEditions.Size = new System.Drawing.Size(748, 570);
        this.panelEditions.TabIndex = 1;
        this.panelEditions.Visible = false;
        // 
        // featureGrid
        // 
        featureGrid.BorderColor = System.Drawing.Color.Black;
        featureGrid.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        featureGrid.Location = new System.Drawing.Point(122, 178);
        featureGrid.Name = "featureGrid";
        featureGrid.Size = new System.Drawing.Size(500, 330);
        featureGrid.TabIndex = 6;
        // 
        // labEditionUltimate
        // 
        this.labEditionUltimate.BackColor = System.Drawing.Color.Black;
        this.labEditionUltimate.ForeColor = System.Drawing.Color.White;
        this.labEditionUltimate.Location = new System.Drawing.Point(542, 39);
        this.labEditionUltimate.Name = "labEditionUltimate";
        this.labEditionUltimate.Size = new System.Drawing.Size(107, 45);
        this.labEditionUltimate.TabIndex = 5;
        this.labEditionUltimate.Text = "Ultimate";
        this.labEditionUltimate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.labEditionUltimate.Visible = false;
        // 
        // labEditionEnterprise
        // 
        this.labEditionEnterprise.BackColor = System.Drawing.Color.SteelBlue;
        this.labEditionEnterprise.ForeColor = System.Drawing.Color.White;
        this.labEditionEnterprise.Location = new System.Drawing.Point(429, 39);
        this.labEditionEnterprise.Name = "labEditionEnterprise";
        this.labEditionEnterprise.Size = new System.Drawing.Size(107, 45);
        this.labEditionEnterprise.TabIndex = 4;
        this.labEditionEnterprise.Text = "Enterprise";
        this.labEditionEnterprise.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.labEditionEnterprise.Visible = false;
        // 
        // labEditionHome
        // 
        this.labEditionHome.BackColor = System.Drawing.Color.LimeGreen;
        this.labEditionHome.Location = new System.Drawing.Point(316, 39);
        this.labEditionHome.Name = "labEditionHome";
        this.labEditionHome.Size = new System.Drawing.Size(107, 45);
        this.labEditionHome.TabIndex = 3;
        this.labEditionHome.Text = "Home";
        this.labEditionHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.labEditionHome.Visible = false;
        // 
        // labEditionFree
        // 
        this.labEditionFree.BackColor = System.Drawing.Color.Gold;
        this.labEditionFree.Location = new System.Drawing.Point(203, 39);
        this.labEditionFree.Name = "labEditionFree";
        this.labEditionFree.Size = new System.Drawing.Size(107, 45);
        this.labEditionFree.TabIndex = 2;
        this.labEditionFree.Text = "Free";
        this.labEditionFree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.labEditionFree.Visible = false;
        // 
        // EditionsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.ClientSize = new System.Drawing.Size(748, 570);
        this.Controls.Add(this.panelEditions);
        this.Controls.Add(this.panelNoEditionsAvailable);
        this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EditionsForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Editions";
        this.MaterialRendererChanged += new System.EventHandler<Velberex.Windows.Forms.Controls.Material.RendererChangedEventArgs>(this.EditionsForm_MaterialRendererChanged);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Editions_FormClosing);
        this.Load += new System.EventHandler(this.Editions_Load);
        this.panelNoEditionsAvailable.ResumeLayout(false);
        this.panelEditions.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
