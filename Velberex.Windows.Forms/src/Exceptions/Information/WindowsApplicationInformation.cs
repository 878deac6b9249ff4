/*
 * Snapshots application state at construction: the framework's release date, the active form if
 * there is one, and every open form, ordered by SortNatural.
 */
namespace Velberex.Exceptions.Information;

public class WindowsApplicationInformation : ApplicationExceptionInformation
{
    public List<Form> OpenForms { get; init; } = new List<Form>();

    public WindowsApplicationInformation()
    {
        this.ReleaseDate = Velberex.Windows.Forms.WindowsFramework.Instance.Information.ReleaseDate;

        if( Form.ActiveForm != null )
            this.ActiveForm = Form.ActiveForm;

        // Application.OpenForms is not generic, so each item is type-checked before it is added.
        foreach( object item in Application.OpenForms )
        {
            if( item is not Form form ) continue;
            else this.OpenForms.Add( form );
        }

        this.OpenForms.SortNatural( true );
    }

    public Form? ActiveForm { get; init; }
}
