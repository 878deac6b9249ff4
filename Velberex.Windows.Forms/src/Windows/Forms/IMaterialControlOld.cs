namespace Velberex.Windows.Forms;

/// <summary>
/// A control that styles itself (and its children) with a <see cref="MaterialDesignScheme"/>.
/// </summary>
public interface IMaterialControlOld
{
    /// <summary>
    /// Applies the scheme; true when the control has styled itself and its subtree.
    /// </summary>
    bool SetMaterialDesignScheme(MaterialDesignScheme scheme);
}
