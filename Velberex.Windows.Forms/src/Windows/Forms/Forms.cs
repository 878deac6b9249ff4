/*
 * Tracks the application's forms: the main form, the list of registered forms in Active, and
 * single instances of the tool windows it opens. Setting MainForm before launch subscribes to its
 * Load and Shown events for one firing each. On first Load the main form is registered unless it
 * is a MaterialForm, and on first Shown it may be hidden. Register adds a form to Active, applies
 * the theme and metrics, and hooks Shown and FormClosed, so closing a registered form unregisters
 * it. GetAllControls flattens a control tree for Metrics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Velberex.Windows.Forms;

public class Forms : WindowsFrameworkSubObject
{
    /// <summary>
    /// Raised once, from the main form's first Shown event, before the start-minimised check can
    /// hide it.
    /// </summary>
    public event EventHandler? MainFormShown;
    protected void OnMainFormShown()
    {
        MainFormShown?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raised once, at the end of the main form's first Load, after the form has been registered.
    /// </summary>
    public event EventHandler? MainFormFirstLoad;
    protected void OnMainFormFirstLoad()
    {
        MainFormFirstLoad?.Invoke(this, EventArgs.Empty);
    }

    private Form? _MainForm;
    public Form? MainForm
    {
        get => this._MainForm;
        set
        {
            // The main form can only be replaced before launch, because its Load and Shown
            // handlers must be attached before the form first appears.
            ThrowIf.Value.IsTrue(Framework.Launched, "this.Framework.Launched", "MainForm cannot be set once the application has been launched.");
            ThrowIf.Value.IsNull(value, "MainForm", "MainForm cannot be set to null (Nothing in Visual Basic).");
            this._MainForm = value;
            // Both handlers detach themselves on first call, so each fires once per form assigned
            // here.
            this._MainForm.Shown += MainForm_Shown;
            this._MainForm.Load += MainForm_Load;

            // The icon is only replaced when a non-empty logo exists and converts to an icon;
            // otherwise the form keeps its own icon.
            if (WindowsFramework.Instance.Information.Logo != null
                && !WindowsFramework.Instance.Information.Logo.Value.IsEmpty)
            {
                System.Drawing.Icon? img = WindowsFramework.Instance.Information.GetLogoAsIcon();
                if (img != null)
                {
                    this._MainForm.Icon = img;
                }
            }
        }
    }
    private void MainForm_Load(object? sender, EventArgs e)
    {
        if (this._MainForm is null)
        {
            return;
        }
        // Unsubscribing first keeps a later Load of the same form from registering it a second
        // time, which Register would reject with an exception.
        this._MainForm.Load -= MainForm_Load;

        // Hook up event handlers.
        if (typeof(MaterialForm).IsAssignableFrom(this._MainForm.GetType()) == false)
        {
            // MaterialForm instances are skipped here; every other main form gets both metrics and
            // theming through the same path as other registered forms.
            WindowsFramework.Instance.Forms.Register(MainForm, RegisterOptions.Metrics | RegisterOptions.Material);
        }

        this.OnMainFormFirstLoad();
    }

    private void MainForm_Shown(object? sender, EventArgs e)
    {
        if (this._MainForm is null)
        {
            return;
        }
        this._MainForm.Shown -= MainForm_Shown;
        OnMainFormShown();

        // When the application was started with Windows and the start-minimised option is on, the
        // form is hidden right after it is first shown.
        if (Velberex.Framework.Instance != null
            && Velberex.Framework.Instance.Statistics.StartedWithWindows
            && Velberex.Framework.Instance.Options.StartMinimisedWithWindows)
        {
            this._MainForm.Hide();
        }
    }

    public Framework.Diagnostics.DiagnosticsForm? DiagnosticsForm { get; private set; }

    public Framework.Log.LogViewer? LogForm { get; private set; }

    public MaterialThemes? MaterialThemesForm { get; private set; }

    public CompositeImageEditorForm? IconographyEditor { get; private set; }

    public Metrics Metrics { get; } = new();

    /// <summary>
    /// Forms currently registered; Register and Unregister use it to reject duplicate or unknown
    /// forms.
    /// </summary>
    public List<Form> Active { get; } = new List<Form>();

    /// <summary>
    /// Throws if the form is null, disposed or already in Active. The form is added to Active
    /// before theming and metrics are applied.
    /// </summary>
    public void Register(Form form, RegisterOptions options = RegisterOptions.Metrics | RegisterOptions.Material)
    {
        ThrowIf.Control.IsNullOrDisposed(form, "form");
        if (Active.Contains(form))
        {
            throw new InvalidOperationException("The form has already been registered; it will need to either be closed (which will automatically remove it), or manually removed using Unregister().");
        }
        Active.Add(form);
        WindowsFramework.Instance.Log.Write($"Registering {form.Name} form with the framework.");

        if (options.HasFlag(RegisterOptions.Material))
        {
            ApplyMaterial(form);
        }

        if (options.HasFlag(RegisterOptions.Metrics))
        {
            Metrics.GetMetrics(form);
        }

        // These handlers keep the form's TopMost in step with its owner and unregister it on
        // close, so callers need not call Unregister themselves.
        form.Shown += form_Shown;
        form.FormClosed += form_FormClosed;
    }

    /// <summary>
    /// The default options include Metrics, so the automatic call from FormClosed runs
    /// Metrics.SetMetrics on the form's control tree before it leaves Active.
    /// </summary>
    public void Unregister(Form form, RegisterOptions options = RegisterOptions.Metrics)
    {
        ThrowIf.Control.IsNullOrDisposed(form, "form");
        if (!Active.Contains(form))
        {
            throw new InvalidOperationException("The form either has already been unregistered or it was never registered in the first place. There is no need to manually call Unregister() if Register() was called to register it in the first place as it will be done automatically.");
        }

        form.Shown -= form_Shown;
        form.FormClosed -= form_FormClosed;

        if (options.HasFlag(RegisterOptions.Metrics))
        {
            WindowsFramework.Instance.Forms.Metrics.SetMetrics(form);
        }

        if (Active.Contains(form))
        {
            WindowsFramework.Instance.Log.Write($"Unregistering {form.Name} form from the framework.");
            WindowsFramework.Instance.Forms.Active.Remove(form);
        }
        else
        {
            WindowsFramework.Instance.Log.Write($"Tried to unregister {form.Name} form from the framework but it wasn't in the {nameof(Active)} collection.");
        }
    }

    public void ApplyMaterial(Form form)
    {
        ThrowIf.Control.IsNullOrDisposed(form);
        // With no renderer set, no theme is applied and nothing is logged.
        if (WindowsFramework.Instance.Options.MaterialManager.Renderer == null)
        {
            return;
        }

        WindowsFramework.Instance.Options.MaterialManager.Apply(form);
        Framework.Log.Write($"MaterialManager applied {WindowsFramework.Instance?.Options.MaterialManager.Renderer?.Theme?.Name ?? "<null>"} theme to {form.Name} form.");
    }

    /// <summary>
    /// Throws if MainForm is null or disposed; otherwise flips between ShowMainForm and
    /// HideMainForm by current visibility.
    /// </summary>
    public void ToggleMainForm()
    {
        ThrowIf.Control.IsNullOrDisposed(MainForm, "MainForm", "Cannot toggle the visibility of the main form if it's null or is disposed.");
        if (MainForm.Visible)
        {
            HideMainForm();
        }
        else
        {
            ShowMainForm();
        }
    }

    public void ShowMainForm()
    {
        ThrowIf.Control.IsNullOrDisposed(MainForm, "MainForm", "Cannot toggle the visibility of the main form if it's null or disposed.");
        if (MainForm.Visible == false)
        {
            MainForm.Show();
        }

        // BringToFront runs even when the form was already visible, so a visible but covered main
        // form is raised.
        MainForm.BringToFront();
    }

    public void HideMainForm()
    {
        ThrowIf.Control.IsNullOrDisposed(MainForm, "MainForm", "Cannot toggle the visibility of the main form if it's null or disposed.");
        // The main form is only hidden while the tray icon is visible; with no tray icon the call
        // does nothing.
        if (WindowsFramework.Instance.SystemTray.IsVisible && MainForm.Visible == true)
        {
            MainForm.Hide();
        }
    }

    /// <summary>
    /// Defaults the parent to the main form. A single diagnostics window is kept: a new one is
    /// created and shown modelessly only when IsAvailable reports false, else the existing one is
    /// raised.
    /// </summary>
    public Form? ShowDiagnostics(Form? parent = null)
    {
        if (parent is null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }
        if (DiagnosticsForm.IsAvailable() == false)
        {
            this.DiagnosticsForm = new Framework.Diagnostics.DiagnosticsForm();
            this.DiagnosticsForm.Show(parent);
        }
        else
        {
            this.DiagnosticsForm!.BringToFront();
        }
        return DiagnosticsForm;
    }

    public Form? ShowMaterialThemes(Form? parent = null)
    {
        if (parent is null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }
        if (MaterialThemesForm.IsAvailable() == false)
        {
            MaterialThemesForm = new MaterialThemes();
            MaterialThemesForm.Show(parent);
        }
        else
        {
            MaterialThemesForm!.BringToFront();
        }
        return MaterialThemesForm;
    }

    /// <summary>
    /// Modal mode returns the edited image, its size-free form as a string, and the dialog result.
    /// Modeless mode reuses one editor window and returns the default tuple: two nulls and
    /// DialogResult.None.
    /// </summary>
    public (ImageRef? result, string? resultWithoutSize, DialogResult dialogResult) ShowIconographyEditor(ImageRef? image = null, Form? parent = null, bool modal = true, CompositeEditorOptions options = CompositeEditorOptions.None)
    {
        if (parent is null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }

        if (modal)
        {
            using CompositeImageEditorForm form = new CompositeImageEditorForm()
            {
                Result = image,
                EditorOptions = options,
                ShowInTaskbar = false
            };
            // IconographyEditor holds the modal form only while the dialog runs; the using
            // declaration disposes it when the method returns.
            IconographyEditor = form;
            var result = IconographyEditor.ShowDialog(parent);
            ImageRef? withoutSize = IconographyEditor.ResultWithoutSize;
            return (IconographyEditor.Result, withoutSize.HasValue ? (string)withoutSize.Value : null, result);
        }
        else
        {
            if (IconographyEditor.IsAvailable() == false)
            {
                IconographyEditor = new CompositeImageEditorForm()
                {
                    Result = image,
                    EditorOptions = options
                };
                // Clearing the reference on close lets the next modeless call create a fresh
                // editor.
                IconographyEditor.FormClosed += (sender, e) => IconographyEditor = null;
                IconographyEditor.Show(parent);
            }
            else
            {
                // A null image leaves the open editor's current result unchanged.
                if (image != null)
                {
                    IconographyEditor!.Result = image;
                }
                IconographyEditor!.BringToFront();
            }
            return new();
        }
    }

    public void ShowEditions(Form? parent = null)
    {
        if (parent is null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }

        using EditionsForm form = new EditionsForm();
        form.ShowDialog(parent);
    }

    public BackupRestoreResult ShowBackupRestore(Form? parent = null)
    {
        if (parent is null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }
        using BackupRestoreForm form = new BackupRestoreForm();
        form.ShowDialog(parent);
        // The result is read after ShowDialog returns but before the using declaration disposes
        // the form.
        return form.BackupRestoreResult;
    }

    public Form? ShowLog(Form? parent = null)
    {
        if (parent is null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }

        if (LogForm.IsAvailable() == false)
        {
            this.LogForm = new Framework.Log.LogViewer();
            this.LogForm.Show(parent);
        }
        else
        {
            this.LogForm!.BringToFront();
        }
        return LogForm;
    }

    public void ShowAbout(Form? parent = null)
    {
        if (parent is null && WindowsFramework.Instance.Forms.MainForm != null)
        {
            parent = WindowsFramework.Instance.Forms.MainForm;
        }
        using AboutForm form = new AboutForm();
        form.ShowDialog(parent);
    }

    /// <summary>
    /// Returns the start control and every descendant, each once, in the order first reached by a
    /// depth-first walk.
    /// </summary>
    public List<Control> GetAllControls(Control start)
    {
        List<Control> container = new List<Control>();

        FindControls(start, container);

        // Duplicates are expected: tab pages and split panels can be reached both through Controls
        // and through the typed branches below. Distinct keeps the first occurrence; for a
        // SplitContainer, each panel's subtree is walked twice but listed once.
        return container.Distinct().ToList();
    }

    private void FindControls(Control control, List<Control> container)
    {
        container.Add(control);

        foreach (Control child in control.Controls)
        {
            FindControls(child, container);
        }

        // VerticalTabControl pages are walked explicitly so pages that are not in Controls are
        // still included.
        if (control is VerticalTabControl vtc)
        {
            foreach (VerticalTabPage page in vtc.TabPages)
            {
                FindControls(page, container);
            }
        }

        if (control is TabControl tc)
        {
            foreach (TabPage page in tc.TabPages)
            {
                FindControls(page, container);
            }
        }


        if (control is SplitContainer sc)
        {
            FindControls(sc.Panel1, container);
            FindControls(sc.Panel2, container);
        }
    }

    /// <summary>
    /// A registered form whose owner is TopMost is made TopMost too, so it is not hidden behind its
    /// owner.
    /// </summary>
    private void form_Shown(object? sender, EventArgs e)
    {
        if (sender is Form form && form.Owner != null)
        {
            if (form.Owner.TopMost == true)
            {
                form.TopMost = true;
            }
        }
    }

    private void form_FormClosed(object? sender, FormClosedEventArgs e)
    {
        // Throws if the framework instance or sender is null.
        ThrowIf.Object.IsNull(WindowsFramework.Instance, "WindowsFramework.Instance");
        ThrowIf.Value.IsNull(sender);

        // Closing the main form marks the framework as shutting down before that form is
        // unregistered.
        if (MainForm == sender)
        {
            WindowsFramework.Instance.IsShuttingDown = true;
        }

        if (sender is not Form form)
        {
            return;
        }
        Unregister(form);
    }
}
