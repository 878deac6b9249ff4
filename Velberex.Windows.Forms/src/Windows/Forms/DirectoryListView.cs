/*
 * Shows a folder tree on the left, with a "This PC" node holding one node per logical drive, and
 * on the right a list of the current directory's subfolders and files, under a path combo box and
 * an up button. Every way of moving goes through the Path setter: tree selection, Enter in the
 * combo box, activating a folder item, Backspace, the up button and the mouse back button. The
 * setter syncs the combo text and then calls ListDirectory, which reads the disk again and refills
 * the list. Initialize must run after InitializeComponent, and the tree is filled only at Load,
 * using the "This PC" node that Initialize registered. Renaming and folder creation act on disk
 * first and then update the affected items.
 */
#region Using Directives

using System.ComponentModel;
using System.IO;
using Velberex;
using Velberex.Windows.Forms;

#endregion

namespace Velberex.Windows.Forms;

/// <inheritdoc />
public partial class DirectoryListView : UserControl
{
    /// <summary>
    /// Initialize adds the ThisPc entry and PopulateFolderTree reads it back, so Initialize must
    /// run before Load; Dictionary.Add throws on a repeated key, so Initialize may run only once.
    /// </summary>
    private readonly Dictionary<FolderNodeId, TreeNode> FolderTreeNodes = new(16);

    /// <summary>
    /// ListDirectory reads this field directly rather than going through Path.
    /// </summary>
    private DirectoryRef _path          = ""; // backing field for property.
    private bool         showTransportControls = true;
    private FileObjectOptions _FileOptions;
    private bool _ShowFolderTree = true;
    private bool _ShowTransportControls = true;

    /// <summary>
    /// Cleared only while the Path setter writes the combo text, so TextChanged can tell that write
    /// apart from typing; it stays false until the setter's first write.
    /// </summary>
    private bool userFired;

    /// <inheritdoc />
    public DirectoryListView()
    {
        InitializeComponent();

        // Initialize fills imlImages, which exists only once InitializeComponent has created it.
        Initialize();
    }

    /// <summary>The current directory location. If no location is set, the path will be empty.</summary>
    [Browsable( true ), DefaultValue( null ), Category( "Behavior" ),
     Description( "The current directory location." )]
    public DirectoryRef Path {
        get => _path;
        set {
            _path = value;

            // The case-insensitive compare leaves the combo text alone when only casing differs,
            // e.g. "c:\data" against "C:\Data", so the user's typed text is not overwritten.
            if ( !string.Equals( cboTransport_Path.Text, _path, StringComparison.CurrentCultureIgnoreCase ) )
            {
                userFired        = false;
                cboTransport_Path.Text = _path;
                userFired        = true;
            }

            // Runs on every assignment, even of the same value, so setting Path also refreshes the
            // listing.
            ListDirectory();
        }
    }

    /// <summary>Occurs when the <see cref="ShowTransportControls">ShowTransportControls</see> property has changed.</summary>
    public event EventHandler? ShowTransportControlsChanged;
    /// <summary>Raises the <see cref="ShowTransportControlsChanged">ShowTransportControlsChanged</see> event.</summary>
    protected virtual void OnShowTransportControlsChanged()
    {
        ShowTransportControlsChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Whether the transport controls panel (Location, Up a Directory, etc) at the top of the control is shown. Default: <see langword="true" />.
    /// </summary>
    [Browsable( true ), DefaultValue( true ), Category( "Appearance" ),
     Description(
         "Whether the transport controls panel (Location, Up a Directory, etc) at the top of the control is shown. Default: True" )]
    public bool ShowTransportControls {
        get => _ShowTransportControls;
        set {
            // The early return means the Changed event is raised only on a real change; the same
            // pattern is used in ShowFolderTree.
            if ( _ShowTransportControls == value )
                return;

            _ShowTransportControls     = value;
            panelTransportControls.Visible = _ShowTransportControls;

            OnShowTransportControlsChanged();
        }
    }

    /// <summary>Occurs when the <see cref="ShowFolderTree">ShowFolderTree</see> property has changed.</summary>
    public event EventHandler? ShowFolderTreeChanged;
    /// <summary>Raises the <see cref="ShowFolderTreeChanged">ShowFolderTreeChanged</see> event.</summary>
    protected virtual void OnShowFolderTreeChanged()
    {
        ShowFolderTreeChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Whether the Folder Tree is shown. Default: <see langword="true" />.</summary>
    [Browsable( true ), DefaultValue( null ), Category( "Appearance" ),
     Description( "Whether the Folder Tree is shown. Default: True" )]
    public bool ShowFolderTree {
        get => _ShowFolderTree;
        set {
            if ( _ShowFolderTree == value )
                return;

            _ShowFolderTree          = value;
            // Collapsing Panel1 hides the tree and lets the list fill the whole width.
            splitContainer.Panel1Collapsed = !_ShowFolderTree;

            OnShowFolderTreeChanged();
        }
    }

    /// <summary>The options for the file list. Default: <see cref="FileObjectOptions.None">None</see>.</summary>
    [Browsable( true ), DefaultValue( FileObjectOptions.None ), Category( "Behavior" ),
     Description( "The options for the file list. Default: None" )]
    public FileObjectOptions FileOptions {
        get => _FileOptions;
        set {
            _FileOptions = value;

            // Only the AllowFolderCreation bit decides whether the menu item is enabled; other
            // flags have no effect here.
            ctxItems_CreateFolder.Enabled = ( _FileOptions & FileObjectOptions.AllowFolderCreation ) ==
                                            FileObjectOptions.AllowFolderCreation;
        }
    }

    private void DirectoryListView_Load( object sender, EventArgs e )
    {
        // Drives are enumerated when the control loads, not in the constructor.
        PopulateFolderTree();
    }

    private void cboTransport_Path_TextChanged( object sender, EventArgs e )
    {
        if ( userFired )
            return;
    }

    private void cboTransport_Path_KeyUp( object sender, KeyEventArgs e )
    {
        // Enter commits the typed text; assigning Path relists the directory.
        if ( e.KeyCode == Keys.Enter ) Path = (DirectoryRef)cboTransport_Path.Text;
    }

    private void cmdTransport_DirectoryUp_Click( object sender, EventArgs e )
    {
        GoUpDirectory();
    }

    private void tvwFolders_AfterSelect( object sender, TreeViewEventArgs e )
    {
        if ( e.Node == null ) return;

        // A drive node navigates to its root, e.g. "C:\", and a folder node to its own path; the
        // ThisPc node matches neither case, so selecting it leaves Path unchanged.
        if ( e.Node is DriveNode driveNode )
            Path = driveNode.DriveInfo.RootDirectory.FullName;
        else if ( e.Node is FolderNode folderNode ) Path = folderNode.Path;
    }

    private void lvwItems_BeforeLabelEdit( object sender, LabelEditEventArgs e )
    {
        ( (BaseListViewItem)lvwItems.Items[e.Item] ).IsBeingRenamed = true;
    }

    private void lvwItems_AfterLabelEdit( object sender, LabelEditEventArgs e )
    {
        // The edit is refused when the cleaned name is empty or when the item was not marked by
        // BeforeLabelEdit.
        if ( !e.Label.ToValidOsFileName().Populated() ||
            lvwItems.Items[e.Item] is not BaseListViewItem {IsBeingRenamed: true} item )
        {
            e.CancelEdit = true;
            return;
        }

        // The item shows the cleaned name through its Path, or keeps its old one when the disk
        // refuses the rename (e.g. the name is taken).
        item.IsBeingRenamed = false;
        e.CancelEdit        = true;
        if ( item is FileListViewItem fileListViewItem )
        {
            // The rename uses the cleaned name, not the raw label; the item's Path is replaced
            // only when the result is populated.
            FileRef renamed = fileListViewItem.Path.Rename( e.Label.ToValidOsFileName(), false );
            if ( renamed.Populated() ) fileListViewItem.Path = renamed;
        }
        else if ( item is DirectoryListViewItem directoryListViewItem )
        {
            DirectoryRef renamed = directoryListViewItem.Path.Rename( e.Label.ToValidOsFileName() );
            if ( renamed.Populated() ) directoryListViewItem.Path = renamed;
        }
    }

    private void lvwItems_MouseUp( object sender, MouseEventArgs e )
    {
        // XButton1, the mouse back button, is routed through PerformClick so that it acts exactly
        // like the up button.
        if ( e.Button == MouseButtons.XButton1 )
            cmdTransport_DirectoryUp.PerformClick();
    }

    private void lvwItems_KeyUp( object sender, KeyEventArgs e )
    {
        switch ( e.KeyCode )
        {
            // Backspace goes up one level, while F5 and BrowserRefresh relist the current
            // directory without changing Path.
            case Keys.Back:
            {
                GoUpDirectory();
                break;
            }
            case Keys.F5:
            case Keys.BrowserRefresh:
            {
                ListDirectory();
                break;
            }
            default:
            {
                break;
            }
        }
    }

    private void lvwItems_ItemDoubleClicked( object sender, ItemDoubleClickedEventArgs e )
    {
        // A double-click reuses the activation handler, so both gestures behave the same way.
        lvwItems_ItemActivate( lvwItems, EventArgs.Empty );
    }

    private void lvwItems_ItemActivate( object sender, EventArgs e )
    {
        // MultiSelect is off, so at most one item is selected.
        if ( lvwItems.SelectedItems.Count == 0 ) return;

        var item = lvwItems.SelectedItems[0];

        // A folder item navigates into the folder, and a file item is opened through the shell
        // only when its path is populated.
        if ( item is DirectoryListViewItem directoryListViewItem ) Path = directoryListViewItem.Path;
        else if ( item is FileListViewItem fileListViewItem )
            if ( fileListViewItem.Path.Populated() )
                fileListViewItem.Path.ShellExecute();
    }

    private void ctxItems_CreateFolder_Click( object sender, EventArgs e )
    {
        // The first free name of "New Folder", "New Folder (2)" … in the listed directory.
        DirectoryRef folder = Path + "New Folder";
        // Tries "New Folder", then "New Folder (2)", "(3)" and so on; if the first two already
        // exist, "New Folder (3)" is chosen.
        for ( int n = 2; folder.Exists; n++ ) folder = Path + $"New Folder ({n})";
        // If creation fails, the listing and selection are left as they were.
        if ( !folder.Create() ) return;

        // The listing is refreshed first so that the new folder's item exists before it is put
        // into rename mode.
        ListDirectory();
        lvwItems.Items.OfType<DirectoryListViewItem>().First( item => item.Path == folder ).BeginEdit();
    }

    /// <summary>Goes up however many directory levels.</summary>
    /// <returns>The new path.</returns>
    public string GoUpDirectory( int levels = 1 )
    {
        // An empty path is returned unchanged and nothing is relisted.
        if ( !Path.Populated() ) return Path;

        var separator = System.IO.Path.DirectorySeparatorChar;
        var occurrences = Path._Location.Count( s => s == separator );

        // Caps levels at the number of separators; for "C:\Data\Projects\App", levels 1 gives the
        // parts C:, Data, Projects and App, keeps 3 of them and yields "C:\Data\Projects", while
        // levels 5 is capped at 3 and yields "C:\".
        levels = Math.Min( levels, occurrences );

        var parts = Path._Location.Split( separator );
        var length = parts.Length - levels;
        string newPath = "";

        for ( int p = 0; p < length; p++ ) newPath += parts[p] + separator;

        // The length test keeps the trailing separator on a drive root such as "C:\" and trims it
        // from longer paths.
        if ( newPath.Length > 3 && newPath.EndsWith( separator ) )
            newPath = newPath[..^1];

        // Assigning Path also relists the new directory.
        Path = newPath;
        return newPath;
    }

    private void Initialize()
    {
        // "blank" is added first so that ImageIndex 0, which the designer sets on the tree, shows
        // a blank image; the list uses the same image list.
        imlImages.Images.Add( "blank", IconographyCache.GetBlankImage() );
        imlImages.Images.Add( "harddrive", IconographyCache.GetImage( "HardDrive" ) );
        imlImages.Images.Add( "removabledrive", IconographyCache.GetImage( "MemoryStick" ) );
        imlImages.Images.Add( "cd", IconographyCache.GetImage( "Cd" ) );
        imlImages.Images.Add( "networkdrive", IconographyCache.GetImage( "HardDriveNetwork" ) );
        imlImages.Images.Add( "ram", IconographyCache.GetImage( "Dram" ) );
        imlImages.Images.Add( "driveunused", IconographyCache.GetCompositedImage( "16;HardDrive:C.1,O.2" ) );
        imlImages.Images.Add( "thispc", IconographyCache.GetImage( "Monitor" ) );
        imlImages.Images.Add( "folder", IconographyCache.GetImage( "Folder" ) );
        imlImages.Images.Add( "file", IconographyCache.GetImage( "DocumentEmpty" ) );
        imlImages.Images.Add( "error", IconographyCache.GetCompositedImage( "16;Error:C.4,O.4" ) );

        // The node is created here but added to the tree only in PopulateFolderTree.
        var thisPcNode = new ThisPcNode();
        FolderTreeNodes.Add( FolderNodeId.ThisPc, thisPcNode );
    }

    private void PopulateFolderTree()
    {
        var thisPcNode = FolderTreeNodes[FolderNodeId.ThisPc];

        // Each logical drive string, e.g. "C:\", becomes one DriveNode under This PC.
        foreach ( var drive in Directory.GetLogicalDrives() )
        {
            var driveNode = new DriveNode( new DriveInfo( drive ) );

            thisPcNode.Nodes.Add( driveNode );
        }

        // Begin/EndUpdate wrap the addition of the root and all its drive children into a single
        // redraw.
        tvwFolders.BeginUpdate();
        tvwFolders.Nodes.Add( thisPcNode );
        tvwFolders.EndUpdate();
    }

    private async Task ListDirectoryAsync()
    {
        // Runs ListDirectory on a thread-pool thread through Task.Run.
        await Task.Run( () =>
                        {
                            ListDirectory();
                        } );
    }

    private void ListDirectory()
    {
        IEnumerable<string>? dirs  = null;
        IEnumerable<string>? files = null;

        try
        {
            // A missing, inaccessible or empty path makes the call throw; the exception is
            // swallowed, so dirs stays null and no folders are listed.
            dirs = Directory.GetDirectories( _path, "*" );
        }
        catch ( Exception )
        {
        }

        try
        {
            // Failures are handled the same way here, so an unreadable directory shows an empty
            // list rather than raising an error.
            files = Directory.GetFiles( _path, "*.*" );
        }
        catch ( Exception )
        {
        }

        // The lock clears the previous listing first.
        using ( lvwItems.EditingLock( true ) )
        {
            // Directories are added before files, so folders appear first in the list.
            if ( dirs != null && dirs.Any() )
            {
                foreach ( var dir in dirs )
                {
                    var directoryListViewItem = new DirectoryListViewItem( dir );

                    lvwItems.Items.Add( directoryListViewItem );
                }
            }

            if ( files != null && files.Any() )
            {
                foreach ( var file in files )
                {
                    var fileListViewItem = new FileListViewItem( file );
                    // The friendly size fills the second column, Size.
                    fileListViewItem.SubItems.Add( fileListViewItem.Path.FriendlyFileSize );

                    lvwItems.Items.Add( fileListViewItem );
                }

                // Icons are loaded only when the LiveFileIcons flag is set, and only if at least
                // one file was listed.
                if ( ( FileOptions & FileObjectOptions.LiveFileIcons ) == FileObjectOptions.LiveFileIcons )
                    PopulateFileIcons();
            }
        }
    }

    private async Task PopulateFileIcons()
    {
    }
}
