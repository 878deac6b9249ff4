/*
 * Wraps a Velberex.Utilities.Archiver as a designer component. The service is hidden from the
 * property grid and from designer serialization, while its Settings stay editable.
 */
using System.ComponentModel;

using Velberex.Utilities;

namespace Velberex.Windows.Forms;

public class Archiver : Component
{
    private IContainer components;

    /// <summary>
    /// The backing archiving service.
    /// </summary>
    [Browsable(false)]
    [Category("Behavior")]
    [Description("The backing archiving service.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Velberex.Utilities.Archiver ArchiverService { get; } = new Velberex.Utilities.Archiver();

    /// <summary>
    /// The settings for the <see cref="ArchiverService">ArchiverService</see>.
    /// </summary>
    [Browsable(true)]
    [Category("Behavior")]
    [Description("The settings for the ArchiverService.")]
    public ArchiverSettings Settings { get; set; } = new ArchiverSettings();

    // Constructors

    public Archiver()
    {
        this.InitializeComponent();
    }

    public Archiver( IContainer container )
    {
        // Registering with the container lets the container dispose this component when it is
        // disposed itself.
        container.Add( this );

        this.InitializeComponent();
    }

    // Called when resources are released

    protected override void Dispose( bool disposing )
    {
        // Only the designer-created components container is released here; ArchiverService is left
        // to the base Dispose path.
        if( disposing && this.components != null ) this.components.Dispose();
        base.Dispose( disposing );
    }

    // Required by Component Designer

    private void InitializeComponent() => this.components = new Container();
}
