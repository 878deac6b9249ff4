/*
 * Builds a Windows Forms editing surface for any object. A structure is built from the object's
 * members and laid out as labels and typed edit controls, either directly on the control or, when
 * the structure has more than one tab, on horizontal or vertical tab pages. Each edit control
 * carries its ObjectStructureItem in Tag. Its handlers take a snapshot of the value on focus gain,
 * write the control's value into the item, and raise FieldChanged and FieldLostFocus unless a
 * rebuild is in progress. Values stay on the items until Save reads every enabled item and writes
 * it back to the selected object by reflection, optionally after ValidateStructure. Setting
 * SelectedObject or DisplayOptions, or calling Reset, tears down and rebuilds the whole layout
 * through SetupFromStructure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Velberex.Windows.Forms.Controls.Metro;

namespace Velberex.Windows.Forms {
  public class ObjectEditorControl : UserControl {
    #region Private Variables
    /// <summary>
    /// The structure currently laid out. It is replaced on every SetupFromStructure and destroyed
    /// before replacement and in Dispose. ValidateStructure, ReadValues and ChangePropertyInline
    /// walk it directly, so a structure must have been built before they are called.
    /// </summary>
    private ObjectStructure structure;
    /// <summary>
    /// The target of Save's reflection writes. It is also the object passed as selectedObject in
    /// every FieldChanged and FieldLostFocus event.
    /// </summary>
    private object memberSelectedObject;
    private ObjectOptions memberDisplayOptions = ObjectOptions.Properties;

    /// <summary>
    /// Backing field for AutoSaveOnPropertyChange. It is read only by OnFieldChanged.
    /// </summary>
    private bool memberAutoSaveOnPropertyChange;

    public delegate void FieldChangedEventHandler(object sender, ObjectEditorControlFieldChangedEventArgs e);
    public event FieldChangedEventHandler FieldChanged;

    /// <summary>
    /// Every edit handler calls this after writing into the item. Nothing is raised while building
    /// is set, so values assigned to controls during a rebuild stay silent. A change from null to
    /// null is also dropped. The caller picks the member info (PropertyInfo or FieldInfo) that is
    /// passed to listeners.
    /// </summary>
    protected void OnFieldChanged(ObjectStructureItem item, object fieldPropertyInfo, object selectedObject, object previousValue, object newValue) {
      if (!building) {
        if (previousValue == null && newValue == null) {
          return;
        }
              
        // Save() here skips validation and writes every enabled item, not only the one that
        // changed. This happens before FieldChanged is raised, so listeners see the object already
        // updated.
        if (memberAutoSaveOnPropertyChange) {
          Save();
        }
              
        this.FieldChanged?.Invoke(this, new ObjectEditorControlFieldChangedEventArgs(fieldPropertyInfo, selectedObject, previousValue, newValue));
      }
    }

    public delegate void FieldLostFocusEventHandler(object sender, ObjectEditorControlFieldChangedEventArgs e);
    public event FieldLostFocusEventHandler FieldLostFocus;

    /// <summary>
    /// Uses the same gating as OnFieldChanged but never saves. Text boxes raise it only from
    /// LostFocus. Check boxes, numeric boxes, dates, enum combos and string drop-downs also raise
    /// it on every value change. Flag lists and custom editors never raise it.
    /// </summary>
    protected void OnFieldLostFocus(ObjectStructureItem item, object fieldPropertyInfo, object selectedObject, object previousValue, object newValue) {
      if (this.FieldLostFocus != null && !building) {
        if (previousValue == null && newValue == null) {
          return;
        }
        this.FieldLostFocus(this, new ObjectEditorControlFieldChangedEventArgs(fieldPropertyInfo, selectedObject, previousValue, newValue));
      }
    }
    private Font memberTypewriterTextFont;
    private Font memberItalicFont;
    private int memberControlSpacing = 6;
    private Size memberSuggestedSize;
    /// <summary>
    /// Set for the whole of SetupFromStructure. While it is set, OnFieldChanged and
    /// OnFieldLostFocus raise nothing.
    /// </summary>
    private bool building;
    private IContainer components;
    #endregion
    #region Private Properties

    #region For Growing the Components when their content is updated.

    [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
    private static extern int LockWindowUpdate(IntPtr hwndLock);
    
    /// <summary>
    /// Wraps the user32 LockWindowUpdate call. Locking suspends drawing for this control's window
    /// and reading Handle creates that window if needed. Unlocking passes a zero handle, which
    /// releases whichever window is currently locked.
    /// </summary>
    public static void SetLockWindow(Control control, bool locked) {
      if (locked == false) {
        LockWindowUpdate(IntPtr.Zero);
      } else {
        LockWindowUpdate(control.Handle);
      }
    }
    
    #endregion
        
    private Control rootControl; // Either this, will be TabControl
    /// <summary>
    /// True only while rootControl is a tab control, which is created when the structure has more
    /// than one tab. It decides whether groups, labels and editors go onto tab pages or onto this
    /// control.
    /// </summary>
    private bool isTabbed;
    private const int TabPadding = 8;
    /// <summary>
    /// Twice TabPadding, so 16. It is the inset from a group box's top to its first row, and it is
    /// added into each editor's width estimate for SuggestedSize.
    /// </summary>
    private const int TabPaddingX2 = TabPadding * 2;
    /// <summary>
    /// The text of the tab that was showing before a rebuild. SetLastSelectedTab selects the tab
    /// with the same text afterwards.
    /// </summary>
    private string lastSelectedTab;
	
    #endregion
    #region Public Properties

    /// <summary>
    /// Read only by the SelectedObject setter. A DisplayOptions change rebuilds without locking.
    /// </summary>
    [Description("Whether to lock the window before updates are applied to the selected object. This may increase performance, but may cause odd effects on some operating systems.")]
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool LockWindowBeforeUpdate { get; set; } = true;

    [Description("Gets or sets whether or not [Focus()] attributes will be honoured, if not then no control gains focus when the SelectedObject is changed.")]
    [Category("Behavior")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool HonorFocus { get; set; } = true;

    /// <summary>
    /// For horizontal tabs, matching is by text and the first page with equal text wins.
    /// </summary>
    [Description("Gets or sets a value that indicates whether or not to remember the last tab that was active when the selected object was changed and then reselect the same named tab when the selected object has changed.")]
    [Category("Behavior")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool RememberLastTab { get; set; } = true;

    [Description("The object that is selected into the object editor.")]
    [Category("Behavior")]
    [Browsable(true)]
    [DefaultValue(null)]
    public object SelectedObject {
      get {
        return this.memberSelectedObject;
      }
      // The field is assigned before the rebuild so SetupFromObject sees the new object. For null,
      // the tab root or all child controls are removed, and SetupFromObject then returns without
      // building anything.
      set {
        this.memberSelectedObject = value;

        if (value == null) {
          if (this.isTabbed) {
            this.Controls.Remove(this.rootControl);
            this.rootControl.Dispose();
          } else {
            this.Controls.Clear();
          }
        }

        try {
          // The lock is released in the finally block, so an exception while building or
          // materializing does not leave the window locked.
          if (this.LockWindowBeforeUpdate) {
            SetLockWindow(this, true);
          }

          this.SetupFromObject(this.memberSelectedObject);

          // Material style gets a Materialize pass after every rebuild. The same pass also runs
          // whenever the active vertical tab changes.
          if (WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Material) {
            this.Materialize();
          }

        } finally {

          if (this.LockWindowBeforeUpdate) {
            SetLockWindow(this, false);
          }
        }
      }
    }

    [Description("The type of fields on the object which are displayed by the control.")]
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(ObjectOptions.Properties)]
    public ObjectOptions DisplayOptions {
      get {
        return this.memberDisplayOptions;
      }
      // Changing the member filter rebuilds from the current object at once. With no object,
      // SetupFromObject does nothing.
      set {
        this.memberDisplayOptions = value;
        this.SetupFromObject(this.memberSelectedObject);
      }
    }

    [Description("Whether or not the control should save properties on change.")]
    [Category("Behavior")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool AutoSaveOnPropertyChange {
      get {
        return this.memberAutoSaveOnPropertyChange;
      }
      set {
        this.memberAutoSaveOnPropertyChange = value;
      }
    }

    [Description("The spacing of controls between each other.")]
    [Category("Appearance")]
    [Browsable(true)]
    [DefaultValue(6)]
    public int ControlSpacing {
      get {
        return this.memberControlSpacing;
      }
      // Read during layout and by UpdateAllSpringyControls, so a change affects positions only at
      // the next rebuild or springy update.
      set {
        this.memberControlSpacing = value;
      }
    }

    internal Font TypewriterTextFont {
      get {
        // Created on first use and then shared by every multiline box with TypewriterText set.
        return this.memberTypewriterTextFont ?? (this.memberTypewriterTextFont = new Font("Courier New", 8.25f));
      }
    }

    internal Font ItalicFont {
      get {
        // Derived once from the control's Font on first use. A later change to Font does not alter
        // it.
        return this.memberItalicFont ?? (this.memberItalicFont = new Font(this.Font, FontStyle.Italic));
            }
        }

        [Description("A computed suggested size for the control based on it content, populated when SelectedObject is set.")]
        [Category("Appearance")]
        [Browsable(true)]
        public Size SuggestedSize {
            // Assigned at the end of each tab's layout pass in SetupFromStructure. The width is
            // the largest estimated editor extent, not a measurement of the real controls.
            get {
                return this.memberSuggestedSize;
            }
        }
    #endregion

    #region Constructor

    public ObjectEditorControl() {
      this.InitializeComponent();
    }

    #endregion
    #region Overrides

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
    }

    /// <summary>
    /// The method change the value of an input control using the related property displayed name.
    /// </summary>
    /// <param name="propertyName"></param>
    /// <param name="newValue"></param>
    public void ChangePropertyInline(string propertyName, object newValue) {
      // Finds the item by comparing item.Name while scanning every tab and group. If several items
      // share the name, the last one found is used, and if none matches nothing happens. For the
      // built-in control types, the assignment raises that control's own change handler. That
      // handler writes item.Value and raises FieldChanged, just as a user edit does.
      ObjectStructureItem item = null;

      foreach (ObjectStructureTab tab in structure.TabsList) {
        foreach (ObjectStructureGrouping group in tab.GroupsList) {
          foreach (ObjectStructureItem _item in group.Items) {
            if (_item.Name == propertyName) {
              item = _item;
            }
          }
        }
      }

      if (item != null) {
        // The value is converted per control type: text through ToString, DateTime and bool by
        // unboxing, and numbers through Convert.ToDecimal. NumericUpDown throws if the number lies
        // outside its Minimum..Maximum.
        if (item.EditControl is TextBox) {
          (item.EditControl as TextBox).Text = newValue.ToString();
        }
        else if (item.EditControl is FieldEditor) {
          (item.EditControl as FieldEditor).EditorValue = newValue;
        }
        else if (item.EditControl is DateTimePicker) {
          (item.EditControl as DateTimePicker).Value = (DateTime)newValue;
        }
        else if (item.EditControl is CheckBox) {
          (item.EditControl as CheckBox).Checked = (bool)newValue;
        }
        else if (item.EditControl is NumericUpDown) {
          (item.EditControl as NumericUpDown).Value = Convert.ToDecimal(newValue);
        }
        else if (item.EditControl is ComboBox) {
          var box = (item.EditControl as ComboBox);
          // An editable drop-down takes the text as is. A fixed list selects the first entry whose
          // ToString equals the value's, and keeps its selection when no entry matches.
          if (box.DropDownStyle == ComboBoxStyle.DropDown) {
            box.Text = newValue.ToString();
          } else {
                        for (int i = 0; i < box.Items.Count; i ++) {
                            if (box.Items[i].ToString() == newValue.ToString()) {
                                box.SelectedIndex = i;
                                break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// If setup to do so, the method will handle focus request coming from object properties and call the proper focus.
    /// </summary>
    public void SetAttributeFocus() {
      // Only the first item with Focused set, in tab, group and item order, receives focus, and
      // the method returns after it. With tabs, that item's page is made the selected page first.
      if (!this.HonorFocus) {
        return;
      }

      if (structure != null && structure.TabsList != null) {
        foreach (ObjectStructureTab tab in structure.TabsList) {
          if (tab.GroupsList != null) {
            foreach (ObjectStructureGrouping group in tab.GroupsList) {
              if (group.Items != null) {
                foreach (ObjectStructureItem item in group.Items) {
                  if (item.Focused) {
                    // When the control sits on a form, the form's ActiveControl is set. Otherwise
                    // Focus is called on the editor directly.
                    var container = this.FindForm();

                    if (this.isTabbed) {
                      // A horizontal root selects the page by its index. A vertical root is given
                      // the page object itself.
                      var tabbedTabs = this.rootControl as TabControlEx;
                      if (tabbedTabs != null) {
                        tabbedTabs.SelectedIndex = tabbedTabs.TabPages.IndexOf(tab.TabPageControl as TabPage);
                      } else {
                        var verticalTabs = this.rootControl as VerticalTabControl;
                        if (verticalTabs != null) {
                          verticalTabs.ActiveVerticalTabPage = tab.TabPageControl as VerticalTabPage;
                          verticalTabs.ActiveVerticalTabPageChanged += this.VertTabs_ActiveVerticalTabPageChanged;
                        }
                      }
                    }
                    
                    if (container != null) {
                      container.ActiveControl = item.EditControl as Control;
                    } else {
                      (item.EditControl as Control).Focus();
                    }
                    return;
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Springy heights depend on the parent page's height, so they are recomputed, and Materialize
    /// is re-applied, whenever the active vertical page changes.
    /// </summary>
    private void VertTabs_ActiveVerticalTabPageChanged(object sender, EventArgs e) {
      this.UpdateAllSpringyControls();
      this.Materialize();
    }

    /// <summary>
    /// If setup to do so, an attempt to select the prior tab is actioned.
    /// </summary>
    private void SetLastSelectedTab() {
      // Runs after SetAttributeFocus at the end of a rebuild. When RememberLastTab is on, the tab
      // selection made here is applied after the focus step.
      if (!this.RememberLastTab) {
        return;
      }

      if (this.isTabbed && this.rootControl != null && this.rootControl is TabControlEx) {
        // Normal tabs, 100%

        var tabs = (this.rootControl as TabControlEx);
        // Counts pages until the first one whose text equals lastSelectedTab. When none matches,
        // the count reaches TabPages.Count and that value is assigned, with any exception from the
        // assignment ignored.
        var selectedTabIndex = 0;

        foreach (var tabObject in tabs.TabPages) {
          if (((TabPage)tabObject).Text == lastSelectedTab) {
            break;
          }

          selectedTabIndex++;
        }
        
        try {
          tabs.SelectedIndex = selectedTabIndex;
        } catch {
          // Don't care
        }

      } else if (this.isTabbed &&this.rootControl != null && this.rootControl is VerticalTabControl) {

        var tabs = (this.rootControl as VerticalTabControl);

        tabs.SelectTabByText(lastSelectedTab, true);
      }
    }
    #endregion
    #region Private Methods

    /// <summary>
    /// Builds a structure from the object using the current DisplayOptions. It passes a resolver
    /// that maps a member's full type name to a default field editor. The seven names listed get
    /// their dedicated editors, and any other name yields null.
    /// </summary>
    private void SetupFromObject(object selectedObject) {
      if (selectedObject == null) {
        return;
      }

      this.SetupFromStructure(ObjectStructure.FromObject(selectedObject, this.memberDisplayOptions, (typeName) => {
        switch (typeName) {
          case "System.Drawing.Rectangle":
            return new FieldEditorAttribute(typeof(RectangleEditor));
          case "System.Drawing.Size":
            return new FieldEditorAttribute(typeof(SizeEditor));
          case "System.Drawing.Point":
            return new FieldEditorAttribute(typeof(PointEditor));
          case "System.Drawing.Image":
            return new FieldEditorAttribute(typeof(ImageEditor));
          case "System.Windows.Forms.Padding":
            return new FieldEditorAttribute(typeof(PaddingEditor));
          case "System.Drawing.Font":
            return new FieldEditorAttribute(typeof(FontEditor));
          case "System.Drawing.Color":
            return new FieldEditorAttribute(typeof(ColorEditor));
          default:
            return null;
        }
      }));
    }

    /// <summary>
    /// Rebuilds the whole UI from a structure in two passes. The first pass creates tab pages,
    /// group boxes and all labels off screen, and records each tab's widest label. The second pass
    /// creates the typed editors in a column just right of that width, right-aligns labels against
    /// it, stacks rows downward and accumulates SuggestedSize. After that it applies tab
    /// visibility, attribute focus, the remembered tab and springy heights, in that order.
    /// </summary>
    public void SetupFromStructure(ObjectStructure structure) {
      if (this.isTabbed && this.rootControl != null) {
        if (this.rootControl is TabControlEx) {
          // The current tab's text is read before the old tab root is disposed below, because
          // SetLastSelectedTab needs it once the new root exists.
          this.lastSelectedTab = (this.rootControl as TabControlEx)?.SelectedTab?.Text;
        } else {
          this.lastSelectedTab = (this.rootControl as VerticalTabControl)?.ActiveVerticalTabPage.Text;
        }
      }

      // Set before any control is created, so values assigned during construction raise no events.
      // It is cleared at the end, before DoTabVisibility and the focus steps run.
      this.building = true;

      if (this.isTabbed) {
        this.rootControl.Dispose();
      }

      this.rootControl = this;
      this.isTabbed = false;

      // The old structure is destroyed only when called on the UI thread. The reference is
      // replaced either way.
      if (this.structure != null && !this.InvokeRequired) {
        this.structure.Destroy();
            }
      this.structure = structure;
      this.Controls.Clear();
            
            int	maxControlBottom, maxRight;

            // ======================================
      // Tab Control and tabs...
      // ======================================
      foreach (ObjectStructureTab tab in this.structure.TabsList) {
        // Reset because the first pass recomputes it from scratch as the widest non-Boolean label
        // on this tab.
        tab.MaxLabelWidth = 0;

        // Tab pages are created only when there are at least two tabs. A single tab lays its
        // groups directly onto this control, and its TabPageControl is not assigned here.
        if (this.structure.TabsList.Count > 1) {
          if (!this.isTabbed) {

            // A horizontal TabControlEx is used only when TabOrientation is present and set to
            // Horizontal. A missing TabOrientation produces the vertical control. The root is
            // created once, on the first tab.
            if (structure.TabOrientation?.Orientation == TabOrientation.Horizontal) {
              var tabControl = new TabControlEx {
                Dock = DockStyle.Fill
              };

              tabControl.TabPages.Clear();
              this.Controls.Add(tabControl);
              this.rootControl = tabControl;
              this.isTabbed = true;
            } else {
              var tabControl = new VerticalTabControl() {
                Dock = DockStyle.Fill
              };
              this.Controls.Add(tabControl);
              this.rootControl = tabControl;
              this.isTabbed = true;
            }
                    }

          // Each page type follows the same orientation test as the root, so the cast to the
          // root's page collection always matches.
          if (structure.TabOrientation?.Orientation == TabOrientation.Horizontal) {
            tab.TabPageControl = new TabPage() {
              AutoScroll = true,
              Text = tab.TabName,
              UseVisualStyleBackColor = true,
            };
            (this.rootControl as TabControlEx).TabPages.Add(tab.TabPageControl as TabPage);
          } else {
            var vTab = new VerticalTabPage() {
              AutoScroll = true,
              Text = tab.TabName,
            };

            // Vertical pages copy the tab's image reference from its options. Horizontal pages get
            // no image.
            if (tab.Options != null && tab.Options.TabImageRef.Populated()) {
              vTab.ImageRef = (ImageRef)tab.Options.TabImageRef;
            }

            tab.TabPageControl = vTab;

            (this.rootControl as VerticalTabControl).TabPages.Add(tab.TabPageControl as VerticalTabPage);
          }
        }

        // ======================================
        // Grouping Boxes for Categories
        // ======================================
        foreach (ObjectStructureGrouping group in tab.GroupsList) {
          // Group boxes start at (-1000, -1000) with width 2000 and height 0. Their real bounds
          // are set once their rows are laid out in the second pass.
          if (group.ShowGroupBox) {
            group.GroupBoxControl = new GroupBox {
              Location = new Point(-1000, -1000),
              Size = new Size(2000, 0),
              Text = group.GroupName,
              Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top
            };
            
            if (this.isTabbed) {
              (tab.TabPageControl as Control).Controls.Add(group.GroupBoxControl as Control);
            } else {
              this.rootControl.Controls.Add(group.GroupBoxControl as Control);
            }
          }

          // ======================================================
          // Labels - All are placed offscreen
          // ======================================================

          foreach (ObjectStructureItem item in group.Items) {
            Label label;

            // Do the magic
            if (WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Material) {
              label = new MetroLabel();
            } else {
              label = new Label();
            }

            label.AutoSize = true;
            // Labels start at y = -1000. AutoSize gives them a width from their text, which the
            // second pass uses to right-align them once the column is known.
            label.Location = new Point(0, -1000);
            label.Font = this.Font;

            var labelText = item.DisplayName;

            label.Text = ((item.Accelerator != null) ? item.Accelerator.ApplyAccelerator(labelText) : labelText);
            item.LabelControl = label;

            // Boolean items keep a label object but never add it to a parent, and it never counts
            // toward MaxLabelWidth. Their check box shows the display name itself.
            if (item.MappedType != ObjectStructureItemType.Boolean) {
              if (group.ShowGroupBox) {
                (group.GroupBoxControl as GroupBox).Controls.Add(label);
              } else {
                if (this.isTabbed) {
                  (tab.TabPageControl as Control).Controls.Add(label);
                } else {
                  this.rootControl.Controls.Add(label);
                }
              }

              // Example: labels 54, 80 and 62 pixels wide leave MaxLabelWidth at 80. That sets the
              // edit column for every group on this tab.
              tab.MaxLabelWidth = Math.Max(label.Width, tab.MaxLabelWidth);
            }
          }
        }
      }
      
      // ======================================================
      // Edit valukes
      // ======================================================

      maxControlBottom = 1;
      // maxControlBottom and maxRight are declared outside the tab loop and grow across all tabs,
      // so SuggestedSize covers the largest tab.
      maxRight = 0;

      // Tabs Second Pass
      foreach (ObjectStructureTab tab in this.structure.TabsList) {
        int currentControlTop = 0;
        int currentBorderBottom = 0;
        // Tab indexes restart at 10000 on each tab and rise in the order label, editor, label,
        // editor. A group box takes the next index before its items.
        int tabOrder = 10000;
        int controlStart = 0;
        int low = 0;

        if (this.isTabbed) {
          currentControlTop = TabPadding;
        }

        // Without tabs, rows are added straight onto this control.
        Control addTo = (this.isTabbed ? (Control)tab.TabPageControl : this);

        foreach (ObjectStructureGrouping group in tab.GroupsList) {
          Control addGroupTo = addTo;
          // currentBorderBottom is the running y inside a group box. It is reset to 16 per group
          // so the first row sits below the caption. currentControlTop is the running y on the
          // page, and it moves past a box only once the box is closed below.
          currentBorderBottom = TabPaddingX2;
          low = 0;
          // Column example with MaxLabelWidth 80: a group box gives controlStart 84, which the Add
          // methods shift by 5 to x = 89. An ungrouped row on a tab page uses low = 8 for
          // controlStart 92. Ungrouped rows without tabs use 84.
          controlStart = tab.MaxLabelWidth + 4;

          // Add group to the position 
          if (group.ShowGroupBox) {
            
            addGroupTo = group.GroupBoxControl as Control;
            (group.GroupBoxControl as GroupBox).TabIndex = tabOrder;

            controlStart = tab.MaxLabelWidth + 4;
            low = 0;
            tabOrder++;
          } else {
            if (this.isTabbed) {
              low = TabPadding;
              controlStart = (tab.MaxLabelWidth + 4) + low;
            }
          }

          // Populate working area (whether that's addtotab or an inner group) with controls relating to fields.
          foreach (ObjectStructureItem item in group.Items) {

            if (item.LabelControl != null)
            {
              (item.LabelControl as Label).TabIndex = tabOrder;
              tabOrder++;
            }

            // ======================================================
            // Specifically build up the correct control type
            // ======================================================
            switch (item.MappedType)
            {
              // Each case builds its control through an Add method, which sets item.EditControl.
              // It then widens maxRight by an estimated editor width past the column: 240 for
              // drop-downs, 70 for chars, 400 for multiline, 300 for plain text, enums and custom
              // editors, 130 for numbers, 200 for dates, and the check box's real width. For
              // example, controlStart 92 with plain text gives 92 + 16 + 300 = 408.
              case ObjectStructureItemType.String:
                if (item.DropDown != null) {
                  this.AddStringDropDownControl(tab.MaxLabelWidth, ref currentControlTop, ref currentBorderBottom, controlStart, group, addGroupTo, item, low);
                  maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + 240);
                } else {
                  this.AddStringControl(tab.MaxLabelWidth, ref currentControlTop, ref currentBorderBottom, controlStart, group, addGroupTo, item, low);
                  if (item.IsChar) {
                    maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + 70);
                  } else if (item.Multiline != null) {
                    maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + 400);
                  } else {
                    maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + 300);
                  }
                }
                break;
              case ObjectStructureItemType.Enumeration:
                this.AddEnumerationControl(tab.MaxLabelWidth, ref currentControlTop, ref currentBorderBottom, controlStart, group, addGroupTo, item, low);
                maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + 300);
                break;

              case ObjectStructureItemType.SByte:
              case ObjectStructureItemType.Byte:
              case ObjectStructureItemType.Int16:
              case ObjectStructureItemType.UInt16:
              case ObjectStructureItemType.Int32:
              case ObjectStructureItemType.UInt32:
              case ObjectStructureItemType.Float:
              case ObjectStructureItemType.Double:
              case ObjectStructureItemType.Decimal:
                this.AddNumericControl(tab.MaxLabelWidth + low, ref currentControlTop, ref currentBorderBottom, controlStart, group, addGroupTo, item, low);
                maxRight = Math.Max(maxRight, controlStart + (TabPaddingX2) + 130);
                break;

              case ObjectStructureItemType.Boolean:
                this.AddBooleanControl(tab.MaxLabelWidth, ref currentControlTop, ref currentBorderBottom, controlStart, group, addGroupTo, item, low);
                maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + (item.EditControl as Control).Width);
                break;

              case ObjectStructureItemType.DateTime:
                this.AddDateTimeControl(tab.MaxLabelWidth, ref currentControlTop, ref currentBorderBottom, controlStart, group, addGroupTo, item, low);
                maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + 200);
                break;

              case ObjectStructureItemType.Custom:
                this.AddCustomControl(tab.MaxLabelWidth, ref currentControlTop, ref currentBorderBottom, controlStart, group, addGroupTo, item, low);
                maxRight = Math.Max(maxRight, controlStart + TabPaddingX2 + 300);
                break;

              // Item types without a case get no editor and skip everything below. Their label
              // keeps the off-screen position from the first pass.
              default:
                continue;
            }
            
            (item.EditControl as Control).TabIndex = tabOrder;
            tabOrder++;

            // ======================================================
            // Position the control and the data and then update the vars
            // ======================================================
            if (item.LabelControl != null) {
              // Labels are right-aligned to MaxLabelWidth. Inside a box, x = MaxLabelWidth - width
              // + 5 and y comes from the box's running bottom. Otherwise x = MaxLabelWidth - width
              // + low. Both sit 3 pixels below the row's top; for example, width 54, MaxLabelWidth
              // 80 and low 8 give x = 34.
              if (group.ShowGroupBox) {
                (item.LabelControl as Control).Location = new Point(tab.MaxLabelWidth - (item.LabelControl as Label).Width + 5, currentBorderBottom + 3);
              } else {
                (item.LabelControl as Control).Location = new Point(tab.MaxLabelWidth - (item.LabelControl as Label).Width + low, currentControlTop + 3);
              }
            }

            var controlShift = 0;
            // A check box advances the row by its height minus 6 plus spacing, so a 24-pixel box
            // with spacing 6 advances 24. Other editors advance by height plus spacing. An
            // EditorHeight attribute overrides and resizes the editor, while a FieldEditor's
            // positive requested height changes only the advance, not the control.
            if (item.MappedType == ObjectStructureItemType.Boolean) {
              controlShift += (item.EditControl as Control).Height - 6 + this.memberControlSpacing;
            }
            else {
              var controlHeight = (item.EditControl as Control).Height;

              if (item.EditorHeight != null) {
                controlHeight = item.EditorHeight.Height;
                (item.EditControl as Control).Height = controlHeight;
              } else {
                if (item.EditControl is FieldEditor) {
                  var height = (item.EditControl as FieldEditor).RequestCustomHeight();

                  if (height > 0) {
                    controlHeight = height;
                  }
                }
              }
              controlShift += controlHeight + this.memberControlSpacing;
            }

            // maxControlBottom holds the lowest bottom edge seen so far. It
            // becomes SuggestedSize.Height.
            maxControlBottom = Math.Max(maxControlBottom, (item.EditControl as Control).Bottom);

            // Inside a box the advance goes to the box's running bottom. Otherwise it goes to the
            // page's running top.
            if (group.ShowGroupBox) {
              currentBorderBottom += controlShift;
            } else {
              currentControlTop += controlShift;
            }

            // ======================================================
            // Additional Information Controls support
            // ======================================================
            if (item.AdditionalInformation != null && !string.IsNullOrWhiteSpace(item.AdditionalInformation.Information)) {
              // Material notes get a fixed width equal to the parent's client width minus the
              // column and 12. Plain notes size themselves to their text.
              Label additionalInformation;

              if (WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Material) {
                additionalInformation = new MetroLabel() {
                  Width = addGroupTo.ClientSize.Width - controlStart - 12
                };
              } else {
                additionalInformation = new Label {
                  AutoSize = true
                };
              }

              additionalInformation.Text = item.AdditionalInformation.Information;
              // The note is placed off screen first. Its final spot depends on its size and on the
              // editor, and both are settled only after the options below.
              additionalInformation.Location = new Point(-1000, -1000);
              additionalInformation.Font = this.Font;

              item.AdditionalInformationControl = additionalInformation;

              // In Material style only Accent and AccentSubtitle change the note's theme colour.
              // The plain style maps each named colour, and there Accent falls back to
              // MenuHighlight when no Metro theme is set.
              if (WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Material) {
                if (item.AdditionalInformation.TextColor == AdditionalInformationColor.Accent) {
                  (item.AdditionalInformationControl as MetroLabel).TextColorTheme = Windows.Forms.Metro.Themes.MetroColor.Accent;
                } else if (item.AdditionalInformation.TextColor == AdditionalInformationColor.AccentSubtitle) {
                  (item.AdditionalInformationControl as MetroLabel).TextColorTheme = Windows.Forms.Metro.Themes.MetroColor.AccentSubtitle;
                }
              } else {

                switch (item.AdditionalInformation.TextColor) {
                  case AdditionalInformationColor.Red:
                    (item.AdditionalInformationControl as Label).ForeColor = Color.FromArgb(0, 170, 25, 25);
                    break;
                  case AdditionalInformationColor.Blue:
                    (item.AdditionalInformationControl as Label).ForeColor = Color.FromArgb(0, 25, 25, 170);
                    break;
                  case AdditionalInformationColor.Green:
                    (item.AdditionalInformationControl as Label).ForeColor = Color.FromArgb(0, 25, 170, 25);
                    break;
                  case AdditionalInformationColor.AccentSubtitle:
                    (item.AdditionalInformationControl as Label).ForeColor = SystemColors.MenuHighlight;
                    break;
                  case AdditionalInformationColor.Accent:
                    (item.AdditionalInformationControl as Label).ForeColor = MetroDesignManager.Theme?.Accent.BackColor ?? SystemColors.MenuHighlight;
                    break;

                }
              }

              if (item.AdditionalInformation.Italic) {
                (item.AdditionalInformationControl as Label).Font = this.ItalicFont;
              }

              addGroupTo.Controls.Add(item.AdditionalInformationControl as Label);

              // Right placement: if the editor is anchored right, it is narrowed by the note's
              // width plus 6 and the note is anchored right with it. The note then sits 6 pixels
              // past the editor's right edge and 3 below its top, and the row advance is
              // unchanged.
              if (item.AdditionalInformation.Location == AdditionalInformationLocation.Right) {
                if (((item.EditControl as Control).Anchor & AnchorStyles.Right) == AnchorStyles.Right) {
                  (item.EditControl as Control).Width = (item.EditControl as Control).Width - ((item.AdditionalInformationControl as Control).Width + 6);
                  (item.AdditionalInformationControl as Label).Anchor = AnchorStyles.Top | AnchorStyles.Right;
                }
                (item.AdditionalInformationControl as Control).Location = new Point((item.EditControl as Control).Right + 6, (item.EditControl as Control).Top + 3);
              } else {
                // Below placement: a positive Height fixes the note to the column width minus 12
                // and stretches it with the parent. The note goes 3 pixels under the editor, and
                // the row advances by its height plus spacing plus 4, for example 13 + 6 + 4 = 23.
                if (item.AdditionalInformation.Height > 0) {
                  (item.AdditionalInformationControl as Control).AutoSize = false;
                  (item.AdditionalInformationControl as Control).Width = addGroupTo.ClientSize.Width - controlStart - 12;
                  (item.AdditionalInformationControl as Control).Height = item.AdditionalInformation.Height;
                  (item.AdditionalInformationControl as Control).Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                }
                (item.AdditionalInformationControl as Control).Location = new Point((item.EditControl as Control).Left, (item.EditControl as Control).Bottom + 3);

                if (group.ShowGroupBox) {
                  currentBorderBottom += (item.AdditionalInformationControl as Control).Height + this.memberControlSpacing + 4;
                } else {
                  currentControlTop += (item.AdditionalInformationControl as Control).Height + this.memberControlSpacing + 4;
                }
              }

              maxControlBottom = Math.Max(maxControlBottom, (item.AdditionalInformationControl as Control).Bottom);
            } else {
              // Without a note, the page's running top minus one spacing is folded into
              // maxControlBottom.
              maxControlBottom = Math.Max(maxControlBottom, (currentControlTop - this.memberControlSpacing));
            }

            // ======================================================
            // Tool tip support  (This must be last)
            // ======================================================
            if (item.ToolTip != null) {
              var editControl = item.EditControl as Control;
              var labelControl = item.LabelControl as Control;

              // The tip is set on the editor and, when it exists, on the label, so hovering either
              // one shows the same content.
              if (editControl != null) {
                this.toolTipEx.SetTTEXTitle(editControl, item.ToolTip.Title);
                this.toolTipEx.SetToolTip(editControl, item.ToolTip.Text);
                this.toolTipEx.SetTTEXSubTitle(editControl, item.ToolTip.Subtitle);
                this.toolTipEx.SetTTEXImage(editControl, item.ToolTip.ImageRef);
                this.toolTipEx.SetTTEXWatermarkImage(editControl, item.ToolTip.WatermarkImageRef);
                this.toolTipEx.SetTTEXWatermarkAlignment(editControl, item.ToolTip.WatermarkImageAlignment);
                this.toolTipEx.SetTTEXWatermark(editControl, item.ToolTip.Watermark);

                if (labelControl != null) {
                  this.toolTipEx.SetTTEXTitle(labelControl, item.ToolTip.Title);
                  this.toolTipEx.SetToolTip(labelControl, item.ToolTip.Text);
                  this.toolTipEx.SetTTEXSubTitle(labelControl, item.ToolTip.Subtitle);
                  this.toolTipEx.SetTTEXImage(labelControl, item.ToolTip.ImageRef);
                  this.toolTipEx.SetTTEXWatermarkImage(labelControl, item.ToolTip.WatermarkImageRef);
                  this.toolTipEx.SetTTEXWatermarkAlignment(labelControl, item.ToolTip.WatermarkImageAlignment);
                  this.toolTipEx.SetTTEXWatermark(labelControl, item.ToolTip.Watermark);
                }
              }
            }
          }

          // Closes a group box. Its width is the page's client width less 8 on each side, or this
          // control's full client width without tabs. Its top is the page's running y and its
          // height is the group's running bottom plus 6. For example, two 20-pixel text boxes with
          // spacing 6 bring the bottom to 16 + 26 + 26 = 68, so the box is 74 high and the next
          // group starts 80 pixels lower.
          if (group.ShowGroupBox) {
            int width = 0;

            if (this.isTabbed) {
              width = (tab.TabPageControl as Control).ClientSize.Width;
            } else {
              width = this.ClientSize.Width;
            }

            // Editors inside were sized against the box's initial 2000-pixel width. Those anchored
            // right have their right edges pulled in with the box by this resize.
            if (this.isTabbed) {
              (group.GroupBoxControl as GroupBox).SetBounds(TabPadding, currentControlTop, (width - (TabPaddingX2)), currentBorderBottom + 6);
            } else {
              (group.GroupBoxControl as GroupBox).SetBounds(0, currentControlTop, width, currentBorderBottom + 6);
            }
            currentControlTop += currentBorderBottom + 6 + this.memberControlSpacing;
            maxControlBottom = Math.Max(maxControlBottom, (group.GroupBoxControl as GroupBox).Bottom);
          }
        }

        if (this.isTabbed) {
          // On tabs, borderSize is the root's height minus the first page's client height.
          // SuggestedSize adds that and 8 to the lowest bottom seen. For example, root 300, page
          // client 274 and lowest bottom 180 give 180 + 8 + 26 = 214.
          var borderSize = rootControl.Height - (this.structure.TabsList[0].TabPageControl as Control).ClientSize.Height;
          memberSuggestedSize = new Size(maxRight, maxControlBottom + TabPadding + borderSize);
        } else {
          memberSuggestedSize = new Size(maxRight, maxControlBottom);
        }
      }
      this.building = false;
      // These steps run after building is cleared. SetLastSelectedTab follows SetAttributeFocus,
      // and springy heights are computed last, once all pages and positions are final.
      this.DoTabVisibility();
      this.SetAttributeFocus();
      this.SetLastSelectedTab();
            this.UpdateAllSpringyControls();
        }

    /// <summary>
    /// Created with the designer container in InitializeComponent, so it is disposed along with
    /// components in Dispose.
    /// </summary>
    private ToolTipEx toolTipEx;

    /// <summary>
    /// Stretches every springy editor down to its parent's bottom. The editor is anchored on all
    /// four sides and its height becomes parent height minus its top minus ControlSpacing; for
    /// example, parent 300, top 120 and spacing 6 give 174. Called after each rebuild, on load and
    /// on vertical tab changes.
    /// </summary>
    public void UpdateAllSpringyControls() {
      if (this.structure != null) {
        foreach (ObjectStructureTab tab in this.structure.TabsList) {
          if (tab.GroupsList != null) {
            foreach (ObjectStructureGrouping group in tab.GroupsList) {
              if (group.Items != null) {
                foreach (ObjectStructureItem item in group.Items) {
                  if (item.IsSpringy) {
                    (item.EditControl as Control).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    (item.EditControl as Control).Height = ((item.EditControl as Control)?.Parent?.Height ?? 0) - (item.EditControl as Control).Top - this.ControlSpacing;
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates the TextBox used for strings, chars and string arrays at the current row. It loads
    /// the value in the form that matches the item kind, applies any multiline options and wires
    /// the edit handlers. It also registers a CleanUp that removes those same handlers.
    /// </summary>
    private void AddStringControl(int maxLabelWidth, ref int rootYLocation, ref int groupYLocation, int xControlOffset, ObjectStructureGrouping group, Control addTo, ObjectStructureItem item, int padding) {
      var text = new TextBox();
      // A char editor defaults to 60 pixels wide when there is no EditorWidth. That attribute is
      // written onto the item itself.
      if (item.IsChar && item.EditorWidth == null) {
        item.EditorWidth = new EditorWidthAttribute(60, -1);
        }

      // ======================================================
      // Location & Dimensions
      // ======================================================
      if (group.ShowGroupBox) {
        text.Location = new Point(xControlOffset + 5, groupYLocation);
        // Inside a group box the editor moves 5 pixels right and keeps a 14-pixel right margin
        // plus padding. Every Add method repeats this sizing pattern.
        text.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding;
      } else {
        text.Location = new Point(xControlOffset, rootYLocation);
        text.Width = addTo.ClientSize.Width - xControlOffset - padding;                
    }

      // A positive EditorWidth fixes the width and anchors left only. Otherwise the box is
      // anchored right so it grows with its parent.
      if (item.EditorWidth?.Width > 0) {
        text.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        text.Width = item.EditorWidth.Width;
        } else {
        text.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
          }

      text.Tag = item;
      
      if (item.IsPassword) {
        text.PasswordChar = 'o';
        text.UseSystemPasswordChar = true;
      }

      // ======================================================
      // Test and Set String Data
      // ======================================================
      if (item.IsChar) {
        // Char items hold a boxed char. The box accepts one character, and any length range is
        // forced to 0..1.
        text.Text = ((char)item.Value).ToString();
        if (item.LengthRange != null) {
          item.LengthRange.Minimum = 0;
          item.LengthRange.Maximum = 1;
        }
        text.MaxLength = 1;
      } else if (item.IsStringArray) {
        if (item.Value != null) {
          // A string array is shown one element per line. When the item has no multiline setup, a
          // default one accepting return and tab, with both scroll bars and no word wrap, is
          // stored on the item. Length limits are lifted.
          var data = (string[])item.Value;
          text.Text = string.Join(Environment.NewLine, data);
          }

        if (item.LengthRange != null) {
          item.LengthRange.Minimum = 0;
          item.LengthRange.Maximum = int.MaxValue;
        }
        item.Multiline = item.Multiline ?? new MultilineAttribute(100, false, true, true, ScrollBars.None, false, false) {
          AcceptsReturn = true,
          AcceptsTab = true,
          Scrollbars = ScrollBars.Both,
          WordWrap = false
        };
        text.MaxLength = int.MaxValue;
      } else {
        // A non-string value shows as empty text, because the as-cast yields null. MaxLength comes
        // from LengthRange.Maximum, or 65535 when there is no range.
        text.Text = item.Value as string;
        
        if (item.LengthRange != null) {
          text.MaxLength = item.LengthRange.Maximum;
        } else {
          text.MaxLength = 65535;
        }
      }

      // ======================================================
      // Set Options
      // ======================================================
      text.Enabled = item.Enabled;

      // Multiline settings apply to any string item with a Multiline attribute, including the
      // default set for arrays above.
      if (item.Multiline != null) {
        text.Multiline = true;
        text.AcceptsReturn = item.Multiline.AcceptsReturn;
        text.AcceptsTab = item.Multiline.AcceptsTab;
        text.Height = item.Multiline.Height;
        text.WordWrap = item.Multiline.WordWrap;
        text.ScrollBars = (System.Windows.Forms.ScrollBars)item.Multiline.Scrollbars;
        text.ReadOnly = item.Multiline.ReadOnly;

        if (item.Multiline.TypewriterText) {
          text.Font = this.TypewriterTextFont;
          
        }
      }

      // ======================================================
      // Setup Editing | Focus events
      // ======================================================
      text.LostFocus += this.box_LostFocus;
      // GotFocus takes the snapshot used by Escape and reported as the previous value. TextChanged
      // writes the value and raises FieldChanged on every edit, and LostFocus writes it again and
      // also raises FieldLostFocus.
      text.GotFocus += this.box_GotFocus;
      text.KeyDown += this.box_KeyDown;
      text.TextChanged += this.box_TextChanged;

      // Typed characters from the invalid set are blocked only when an InvalidCharacters attribute
      // exists. Text that arrives any other way is filtered by TestInvalidCharacters.
      if (item.InvalidCharacters != null) {
        text.KeyPress += this.box_KeyPress;
      }

      // CleanUp mirrors the subscriptions above. It is stored on the item for whatever tears the
      // structure down.
      item.CleanUp = (System.IDisposable ctrl) => {
        var _ctrl = ctrl as Control;
        _ctrl.LostFocus -= this.box_LostFocus;
        _ctrl.GotFocus -= this.box_GotFocus;
        _ctrl.KeyDown -= this.box_KeyDown;
        _ctrl.TextChanged -= this.box_TextChanged;

        if (item.InvalidCharacters != null) {
          _ctrl.KeyPress -= this.box_KeyPress;
        }
      };
      addTo.Controls.Add(text);            
      item.EditControl = text;
    }

    /// <summary>
    /// Marking the key press handled stops the TextBox from inserting a character from the item's
    /// invalid set.
    /// </summary>
    private void box_KeyPress(object sender, KeyPressEventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;

      if (item.InvalidCharacters != null && item.InvalidCharacters.Characters.Contains(e.KeyChar)) {
        e.Handled = true;
      }
    }

    /// <summary>
    /// The snapshot is taken only when no edit session is open. Every write clears Editing, so the
    /// next focus gain takes a fresh snapshot.
    /// </summary>
    private void box_GotFocus(object sender, EventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;
      
      if (!item.Editing) {
        item.ValueBeforeEdit = item.Value;
        item.Editing = true;
      }
    }
    
    /// <summary>
    /// Escape restores the snapshot text. That assignment raises TextChanged, which writes the
    /// restored value to the item and raises FieldChanged.
    /// </summary>
    private void box_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Escape) {
        var textBox = sender as TextBox;
        var item = ((Control)sender).Tag as ObjectStructureItem;
        textBox.Text = (item.ValueBeforeEdit as string);
      }
    }

    private void box_LostFocus(object sender, EventArgs e) {
      this.TextBoxSetValue(sender as TextBox, true);
    }

    private void box_TextChanged(object sender, EventArgs e) {
      this.TextBoxSetValue(sender as TextBox, false);
    }

    /// <summary>
    /// Converts the box text to the item's value form and raises FieldChanged with the focus-time
    /// snapshot as the previous value. When called from LostFocus it also raises FieldLostFocus,
    /// then it closes the edit session.
    /// </summary>
    private void TextBoxSetValue(TextBox box, bool fireLostFocus) {
      var item = ((Control)box).Tag as ObjectStructureItem;

      TestInvalidCharacters(item, box);

      if (item.IsChar) {
        // An empty char box stores (char)0.
        if (box.TextLength == 0) {
          item.Value = (char)0;
        } else {
          item.Value = box.Text[0];
                }
      } else if (item.IsStringArray) {
        if (box.TextLength == 0) {
          item.Value = new String[0];
              } else {
                // Lines are split on \n and any \r is removed, so text joined with
                // Environment.NewLine round-trips: "a\r\nb" becomes ["a", "b"]. An empty box
                // stores an empty array.
                string[] data = box.Text.Split('\n');
                for (int i = 0; i < data.Length; i ++) {
            data[i] = data[i].Replace("\r", "");
          }
          item.Value = data;
        }
      } else {
        item.Value = box.Text;
      }

      // Fire change
      this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);

      if (fireLostFocus) {
        this.OnFieldLostFocus(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      }

      item.Editing = false;

    }

    /// <summary>
    /// Applies only when the item lists invalid characters. The text is passed through RemoveChars
    /// with that set, and only when the result differs is the box text replaced. The caret is then
    /// restored to its old index, clamped to the new length.
    /// </summary>
    private void TestInvalidCharacters(ObjectStructureItem item, TextBox box) {

      if (item?.InvalidCharacters?.Characters?.Populated() ?? false) {
        var backup = box.Text;
        var fixedBox = backup.RemoveChars(item.InvalidCharacters.Characters.ToCharArray());
        
        if (fixedBox != backup) {
          var selectionStart = box.SelectionStart;
          box.Text = fixedBox;
          box.SelectionStart = selectionStart.Clamp(0, fixedBox.Length);
        }
      }

    }

    /// <summary>
    /// Creates the editor type named by the item's FieldEditor attribute through Activator, and
    /// throws when the instance is not a FieldEditor. The editor receives the item, the current
    /// value, the member info and the selected object. It is then sized and wired like the other
    /// editors. Unlike the other kinds, ValueBeforeEdit is set at build time here.
    /// </summary>
    private void AddCustomControl(int maxLabelWidth, ref int rootYLocation, ref int groupYLocation, int xControlOffset, ObjectStructureGrouping group, Control addTo, ObjectStructureItem item, int padding) {
      var editor = Activator.CreateInstance(item.FieldEditor.FieldEditorType) as FieldEditor;
      
      if (editor == null) {
        throw new InvalidOperationException("The custom editor for field: " + item.Name + ", is not valid, make sure it inherits from FieldEditor.");
      }

      editor.EditorObjectStructureItem = item;

      item.ValueBeforeEdit = item.Value;
      editor.memberEditorValue = item.Value;
      editor.memberEditorPropertyField = (item.IsProperty ? ((object)item.Property) : ((object)item.Field));
      editor.memberEditorObject = this.memberSelectedObject;

      // ======================================================
      // Location & Dimensions
      // ======================================================
      if (group.ShowGroupBox) {
        editor.Location = new Point(xControlOffset + 5, groupYLocation);
        editor.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding;
      } else {
        editor.Location = new Point(xControlOffset, rootYLocation);
        editor.Width = addTo.ClientSize.Width - xControlOffset - padding;
      }

      if (item.EditorWidth != null && item.EditorWidth.Width > 0) {
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        editor.Width = item.EditorWidth.Width;
      } else {
        editor.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right ;
      }

      // ======================================================
      // Setup Editing Event
      // ======================================================

      editor.EditorValueChanged += this.customEditor_EditorValueChanged;
      item.CleanUp = (control) => {
        (control as FieldEditor).EditorValueChanged -= this.customEditor_EditorValueChanged;
      };

      editor.Tag = item;
      editor.Enabled = item.Enabled;
      addTo.Controls.Add(editor);            
      item.EditControl = editor;
    }

    /// <summary>
    /// Raises FieldChanged with the last accepted value as the previous value. The editor's value
    /// then becomes both the new baseline and item.Value, so edits from 5 to 7 to 9 report 5→7 and
    /// then 7→9. Custom editors raise no FieldLostFocus.
    /// </summary>
    private void customEditor_EditorValueChanged(object sender, EventArgs e) {
      var editor = sender as FieldEditor;      
      var item = ((Control)editor).Tag as ObjectStructureItem;

      this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, editor.memberEditorValue);
      item.ValueBeforeEdit = editor.memberEditorValue;
      item.Value = editor.memberEditorValue;
    }

    /// <summary>
    /// Creates a DateTimePicker whose range is either the fixed defaults below or taken from a
    /// DateRange attribute. The attribute also sets the display format.
    /// </summary>
    private void AddDateTimeControl(int maxLabelWidth, ref int rootYLocation, ref int groupYLocation, int xControlOffset, ObjectStructureGrouping group, Control addTo, ObjectStructureItem item, int padding) {
      var time = new DateTimePicker();

      
      // ======================================================
      // Location & Dimensions
      // ======================================================
      if (group.ShowGroupBox) {
        time.Location = new Point(xControlOffset + 5, groupYLocation);
        time.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding;
      } else {
        time.Location = new Point(xControlOffset, rootYLocation);
        time.Width = addTo.ClientSize.Width - xControlOffset - padding;
      }

      // item.Value must be a boxed DateTime, because this unboxing cast throws on null or on any
      // other type.
      var value = (DateTime)item.Value;
      var minimum = new DateTime(1753, 1, 1, 12, 0, 0);
      var maximum = new DateTime(9998, 12, 30, 12, 0, 0);
      
      if (item.DateRange != null) {
        minimum = item.DateRange.Minimum;
        maximum = item.DateRange.Maximum;

        if (item.DateRange.CustomFormat != null) {
          time.CustomFormat = item.DateRange.CustomFormat;
        }
        time.Format = item.DateRange.Format;
      }

      // The value is clamped into the range before assignment, because DateTimePicker rejects a
      // Value outside MinDate..MaxDate. item.Value itself is left unchanged until the user edits.
      if (value < minimum) {
        value = minimum;
      }

      if (value > maximum) {
        value = maximum;
      }

      time.MinDate = minimum;
      time.MaxDate = maximum;
      time.Value = value;

      if (item.EditorWidth != null && item.EditorWidth.Width > 0) {
        time.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        time.Width = item.EditorWidth.Width;
      } else {
        time.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
      }

      time.Tag = item;
      time.Enabled = item.Enabled;

      // ======================================================
      // Setup Editing Event
      // ======================================================
      time.LostFocus += this.dateTime_LostFocus;
      time.GotFocus += this.dateTime_GotFocus;
      // ValueChanged uses the lost-focus handler as well. Every value change therefore writes the
      // item and raises both FieldChanged and FieldLostFocus.
      time.ValueChanged += this.dateTime_LostFocus;

      item.CleanUp = (ctrl) => {
        (ctrl as Control).LostFocus -= this.dateTime_LostFocus;
        (ctrl as Control).GotFocus -= this.dateTime_GotFocus;
        ((ctrl as Control) as DateTimePicker).ValueChanged -= this.dateTime_LostFocus;
      };

      addTo.Controls.Add(time);
      item.EditControl = time;      
    }

    private void dateTime_GotFocus(object sender, EventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;

      if (!item.Editing) {
        item.ValueBeforeEdit = item.Value;
        item.Editing = true;
      }
    }

    private void dateTime_LostFocus(object sender, EventArgs e) {
      var time = sender as DateTimePicker;
      var item = ((Control)sender).Tag as ObjectStructureItem;

      item.Value = time.Value;
      this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      this.OnFieldLostFocus(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      item.Editing = false;
    }

    /// <summary>
    /// Creates a check box whose own text is the display name, so the row has no separate label. It
    /// sits 3 pixels (in a group box) or 2 pixels higher than other editors on the row.
    /// </summary>
    private void AddBooleanControl(int maxLabelWidth, ref int rootYLocation, ref int groupYLocation, int xControlOffset, ObjectStructureGrouping group, Control addTo, ObjectStructureItem item, int padding) {
      CheckBox checkBox;

      if (WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Material) {
        checkBox = new MetroCheckBox();
      } else {
        checkBox = new CheckBox();
      }

      // ======================================================
      // Location & Dimensions
      // ======================================================
      if (group.ShowGroupBox) {
          checkBox.Location = new Point(xControlOffset + 5, groupYLocation - 3);
          checkBox.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding;
      } else {
          checkBox.Location = new Point(xControlOffset, rootYLocation - 2);
          checkBox.Width = addTo.ClientSize.Width - xControlOffset - padding;
      }

      // item.Value must be a boxed bool.
      checkBox.Checked = (bool)item.Value;
      checkBox.Text = ((item.Accelerator != null) ? item.Accelerator.ApplyAccelerator(item.DisplayName) : item.DisplayName);


      if (item.EditorWidth != null && item.EditorWidth.Width > 0) {
        checkBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        checkBox.Width = item.EditorWidth.Width;
      } else {
        checkBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
      }

      checkBox.Tag = item;
      checkBox.Enabled = item.Enabled;

      // ======================================================
      // Setup Editing Event
      // ======================================================
      checkBox.LostFocus += this.checkBox_LostFocus;
      // CheckedChanged, Click and LostFocus all use one handler. A mouse click that toggles the
      // box raises both CheckedChanged and Click, so one click can produce two identical
      // FieldChanged notifications.
      checkBox.CheckedChanged += this.checkBox_LostFocus;
      checkBox.GotFocus += this.checkBox_GotFocus;
      checkBox.Click += this.checkBox_LostFocus;

      item.CleanUp = (ctrl) => {
        var _ctrl = ctrl as Control;
        var checkObj = _ctrl as CheckBox;
        checkObj.CheckedChanged -= this.checkBox_LostFocus;
        _ctrl.Click -= this.checkBox_LostFocus;
        _ctrl.LostFocus -= this.checkBox_LostFocus;
        _ctrl.GotFocus -= this.checkBox_GotFocus;
      };

      addTo.Controls.Add(checkBox);
      item.EditControl = checkBox;

    }

    private void checkBox_GotFocus(object sender, EventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;

      if (!item.Editing) {
        item.ValueBeforeEdit = item.Value;
        item.Editing = true;
      }
    }

    private void checkBox_LostFocus(object sender, EventArgs e) {
            var checkBox = sender as CheckBox;
      var item = ((Control)sender).Tag as ObjectStructureItem;

            item.Value = checkBox.Checked;
      this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      this.OnFieldLostFocus(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      item.Editing = false;
    }

    /// <summary>
    /// Creates a NumericUpDown whose range is the type's range, narrowed by any NumericRange.
    /// Optional preset links placed to its right jump to fixed values.
    /// </summary>
    private void AddNumericControl(int maxLabelWidth, ref int rootYLocation, ref int groupYLocation, int xControlOffset, ObjectStructureGrouping group, Control addTo, ObjectStructureItem item, int padding) {
      var numeric = new NumericUpDown();
      var maxLinkWith = 0;

      // ======================================================
      // Link Labels for presets
      // ======================================================
      List<PresetLink> links = new List<PresetLink>();

      if (item.Presets.Count > 0) {
        // Each preset's LinkLabel is measured in the control font plus 1 pixel, and the editor
        // reserves that width plus 8 per link. For example, presets measuring 30 and 40 reserve 39
        // + 49 = 88 pixels.
        using (var graphics = addTo.CreateGraphics()) {
          foreach (PresetAttribute attr in item.Presets) {
            var presetText = attr.Text;
            
            var label = new LinkLabel() {
              Text = presetText,
              AutoSize = true
            };

            var link = new PresetLink() {
              Attribute = attr,
              Item = item,
              Label = label,
              NumericControl = numeric,
              Width = (int)graphics.MeasureString(label.Text, this.Font).Width + 1,
            };

            label.Tag = link;
            label.Click += this.LinkLabelClick;
            maxLinkWith += link.Width + 8;
            links.Add(link);            
          }
        }
      }

      // ======================================================
      // Location & Dimensions
      // ======================================================
      if (group.ShowGroupBox) {
        numeric.Location = new Point(xControlOffset + 5, groupYLocation);
        numeric.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding - maxLinkWith;
      } else {
        numeric.Location = new Point(xControlOffset, rootYLocation);
        numeric.Width = addTo.ClientSize.Width - xControlOffset - padding - maxLinkWith;
      }

      if (item.EditorWidth != null && item.EditorWidth.Width > 0) {
        numeric.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        numeric.Width = item.EditorWidth.Width;
      } else {
        numeric.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
      }

      // ======================================================
      // Position links
      // ======================================================
      var linkStart = numeric.Left + numeric.Width + 8;

      foreach (PresetLink link in links) {
        link.Label.SetBounds(linkStart, numeric.Top + 4, 0, 0, BoundsSpecified.Location);
        linkStart += link.Width + 8;
      }

      numeric.Tag = item;

      // ======================================================
      // Set the values
      // ======================================================
      numeric.Minimum = this.GetMinimum(item);
      numeric.Maximum = this.GetMaximum(item);

      var value = Convert.ToDecimal(item.Value);
      if (value < numeric.Minimum) {
        value = numeric.Minimum;
      }
      if (value > numeric.Maximum) {
        value = numeric.Maximum;
      }
      numeric.Value = value;

      // ======================================================
      // Apply Additional Parameters
      // ======================================================
      if (item.NumericRange != null) {
        // DecimalPlaces and Increment are applied only when there is a NumericRange. Otherwise the
        // control's defaults apply, so Float and Double edits show no decimal places.
        numeric.DecimalPlaces = item.NumericRange.DecimalPlaces;
        numeric.Increment = item.NumericRange.Increment;
      }

      numeric.Enabled = item.Enabled;
      numeric.LostFocus += this.numeric_LostFocus;
      numeric.GotFocus += this.numeric_GotFocus;
      numeric.KeyUp += this.numeric_KeyUp;
      // KeyUp and ValueChanged also use the lost-focus handler. Typing and spinning therefore
      // update the item and raise both events at once.
      numeric.ValueChanged += this.numeric_LostFocus;

      // Besides detaching handlers, CleanUp removes each preset link from its parent.
      item.CleanUp = (ctrl) => {

        foreach (PresetLink link in links) {
          link.Label.Click -= this.LinkLabelClick;
          link.Label.Parent.Controls.Remove(link.Label);
        }
        (ctrl as Control).LostFocus -= this.numeric_LostFocus;
        (ctrl as Control).GotFocus -= this.numeric_GotFocus;
        (ctrl as Control).KeyUp -= this.numeric_KeyUp;
        ((ctrl as Control) as NumericUpDown).ValueChanged -= this.numeric_LostFocus;
      };

      addTo.Controls.Add(numeric);

      foreach (PresetLink link in links) {
        addTo.Controls.Add(link.Label);
      }

      item.EditControl = numeric;
    }

    /// <summary>
    /// Sets the preset value on the numeric box, whose ValueChanged then updates the item. The
    /// preset must lie inside the box's range, or the assignment throws.
    /// </summary>
    private void LinkLabelClick(object sender, EventArgs e) {
      var link = ((Control)sender as LinkLabel).Tag as PresetLink;
      link.NumericControl.Value = link.Attribute.Value;
    }

    /// <summary>
    /// Lower bound per mapped type, as a decimal. Unsigned types get zero and signed integers get
    /// their MinValue. Float, Double and Decimal get decimal's own limit, since the control works
    /// in decimal. Any other type gets 0.
    /// </summary>
    private decimal GetMinimumFromType(ObjectStructureItemType type) {
      switch (type) {
        case ObjectStructureItemType.Byte:
          return (decimal)0;
        case ObjectStructureItemType.SByte:
          return (decimal)sbyte.MinValue;
        case ObjectStructureItemType.Int16:
          return (decimal)Int16.MinValue;
        case ObjectStructureItemType.UInt16:
          return (decimal)0;
        case ObjectStructureItemType.Int32:
          return (decimal)Int32.MinValue;
        case ObjectStructureItemType.UInt32:
          return (decimal)0;
        case ObjectStructureItemType.Float:
          return Decimal.MinValue;
        case ObjectStructureItemType.Double:
          return Decimal.MinValue;
        case ObjectStructureItemType.Decimal:
          return (decimal)Decimal.MinValue;
        default:
          return (decimal)0;
      }
    }

    /// <summary>
    /// Upper bounds mirror GetMinimumFromType. Any other type also gets 0, which gives a 0..0
    /// range.
    /// </summary>
    private decimal GetMaximumFromType(ObjectStructureItemType type) {
      switch (type) {
        case ObjectStructureItemType.Byte:
          return (decimal)Byte.MaxValue;
        case ObjectStructureItemType.SByte:
          return (decimal)SByte.MaxValue;
        case ObjectStructureItemType.Int16:
          return (decimal)Int16.MaxValue;
        case ObjectStructureItemType.UInt16:
          return (decimal)UInt16.MaxValue;
        case ObjectStructureItemType.Int32:
          return (decimal)Int32.MaxValue;
        case ObjectStructureItemType.UInt32:
          return (decimal)UInt32.MaxValue;
        case ObjectStructureItemType.Float:
          return Decimal.MaxValue;
        case ObjectStructureItemType.Double:
          return Decimal.MaxValue;
        case ObjectStructureItemType.Decimal:
          return (decimal)Decimal.MaxValue;
        default:
          return (decimal)0;
      }
    }

    /// <summary>
    /// Takes the larger of the type floor and NumericRange.Minimum, so a range can narrow but never
    /// widen the type. A Byte with range minimum -5 keeps 0, and with minimum 10 it gets 10.
    /// </summary>
    private decimal GetMinimum(ObjectStructureItem item) {
      var minimum = this.GetMinimumFromType(item.MappedType);

      if (item.NumericRange != null) {
        if (item.NumericRange.Minimum > minimum) {
          minimum = item.NumericRange.Minimum;
        }
      }

      return minimum;
    }

    /// <summary>
    /// Takes the smaller of the type ceiling and NumericRange.Maximum. An SByte with range maximum
    /// 500 stays at 127.
    /// </summary>
    private decimal GetMaximum(ObjectStructureItem item) {
      var maximum = this.GetMaximumFromType(item.MappedType);

      if (item.NumericRange != null) {
        if (item.NumericRange.Maximum < maximum) {
          maximum = item.NumericRange.Maximum;
        }
      }

      return maximum;
    }

    /// <summary>
    /// KeyUp reuses the commit path with null event args, which that handler never reads.
    /// </summary>
    private void numeric_KeyUp(object sender, KeyEventArgs e) {
      this.numeric_LostFocus(sender, null);
    }

    private void numeric_GotFocus(object sender, EventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;

      if (!item.Editing) {
        item.ValueBeforeEdit = item.Value;
        item.Editing = true;
      }
    }

    /// <summary>
    /// Parses the control's Text rather than Value, so typed input is seen before the control
    /// commits it. Text that does not parse, such as an empty box, changes nothing and raises no
    /// event. The decimal is narrowed to the item's exact type so that Save writes a value matching
    /// the member.
    /// </summary>
    private void numeric_LostFocus(object sender, EventArgs e) {
      var box = (Control)sender as NumericUpDown;
      var item = ((Control)sender).Tag as ObjectStructureItem;

      decimal value;
      if (Decimal.TryParse(box.Text, out value)) {
        // Decimal-to-integer casts throw OverflowException when the value is out of range, for
        // example 300 for a Byte, and that case lands in the catch.
        try {
          switch (item.MappedType) {
            case ObjectStructureItemType.Byte:
              item.Value = (byte)value;
              break;
            case ObjectStructureItemType.SByte:
              item.Value = (sbyte)value;
              break;
            case ObjectStructureItemType.Int16:
              item.Value = (Int16)value;
              break;
            case ObjectStructureItemType.UInt16:
              item.Value = (UInt16)value;
              break;
            case ObjectStructureItemType.Int32:
              item.Value = (Int32)value;
              break;
            case ObjectStructureItemType.UInt32:
              item.Value = (UInt32)value;
              break;
            case ObjectStructureItemType.Float:
              item.Value = (float)value;
              break;
            case ObjectStructureItemType.Double:
              item.Value = (double)value;
              break;
            case ObjectStructureItemType.Decimal:
              item.Value = (decimal)value;
              break;
          }

        }
        catch {
          // On a failed cast, a zero of the member's own type is stored.
          item.Value = Convert.ChangeType(0, item.GetVariableType());
        }

        // Fire change and lost focus
        this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
        this.OnFieldLostFocus(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
        item.Editing = false;
      }
    }

    /// <summary>
    /// Flags enums get a checked list with one box per nonzero named value. Other enums get a
    /// drop-down list of all names, in Metro or plain style.
    /// </summary>
    private void AddEnumerationControl(int maxLabelWidth, ref int rootYLocation, ref int groupYLocation, int xControlOffset, ObjectStructureGrouping group, Control addTo, ObjectStructureItem item, int padding) {
      var type = item.GetVariableType();

      if (item.IsFlags)
      {
        var list = new CheckedListBox();

        // ======================================================
        // First Pass - Get the Min/Max Sizes and build the lists.
        // ======================================================
        foreach (var op in Enum.GetNames(type)) {
          // Values are read as int, so these casts need the enum's underlying type to be int. A
          // name is checked when all its bits are set in the current value. With value 5 (1|4),
          // names worth 1 and 4 are checked, while names worth 2 or 3 are not.
          var val = (int)Enum.Parse(type, op);
          if (val != 0) {
            var init = (((int)item.Value & val) == val);
            list.Items.Add(op, init);
          }
        }
          
        list.IntegralHeight = true;
        list.CheckOnClick = true;

        // The list shows at most six rows, each the item height plus 2. Ten flags with 15-pixel
        // items give 6 × 17 = 102 pixels, and the rest scroll.
        var use = list.GetItemHeight(0);
        var products = Math.Min(list.Items.Count, 6);
        list.ClientSize = new Size(list.ClientSize.Width, (use + 2) * products);
        list.SelectedItem = item.Value.ToString();

        // ======================================================
        // Location & Dimensions
        // ======================================================
        if (group.ShowGroupBox) {
          list.Location = new Point(xControlOffset + 5, groupYLocation);
          list.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding;
        } else {
          list.Location = new Point(xControlOffset, rootYLocation);
          list.Width = addTo.ClientSize.Width - xControlOffset - padding;
        }

        if (item.EditorWidth != null && item.EditorWidth.Width > 0) {
          list.Anchor = AnchorStyles.Top | AnchorStyles.Left;
          list.Width = item.EditorWidth.Width;
        } else {
          list.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
        }

        list.Tag = item;
        list.Enabled = item.Enabled;

        // ======================================================
        // Setup Editing Event
        // ======================================================
        list.LostFocus += this.listBox_LostFocus;
        list.GotFocus += this.listBox_GotFocus;
        // SelectedIndexChanged and LostFocus both store the OR of the checked values and raise
        // FieldChanged only.
        list.SelectedIndexChanged += this.listBox_LostFocus;

        item.CleanUp = (ctrl) => {
          var _ctrl = ctrl as Control;
          _ctrl.LostFocus -= this.listBox_LostFocus;
          _ctrl.GotFocus -= this.listBox_GotFocus;
          ((_ctrl) as CheckedListBox).SelectedIndexChanged -= this.listBox_LostFocus;
        };

        addTo.Controls.Add(list);
        item.EditControl = list;
      } else {
        ComboBox combo;

        if (WindowsFramework.Instance.Options.RenderStyle == RenderStyle.Material) {
          combo = new MetroComboBox();
          var metro = (MetroComboBox)combo;

          foreach (var op in Enum.GetNames(type)) {
            metro.Items.Add(op, null, null, op, null, true, 2, false, null, null);
          }

          // Metro items carry the enum name as their data, and selection and later parsing go
          // through that data rather than the displayed text.
          metro.SelectItemByData(item.Value.ToString(), -1);
        } else {
          combo = new ComboBoxEx();

          foreach (var op in Enum.GetNames(type)) {
            combo.Items.Add(op);
          }
          
          // Selects the entry that equals the value's name.
          combo.SelectedItem = item.Value.ToString();
        }
        
        combo.DropDownStyle = ComboBoxStyle.DropDownList;

        // ======================================================
        // Location & Dimensions
        // ======================================================
        if (group.ShowGroupBox) {
          combo.Location = new Point(xControlOffset + 5, groupYLocation);
          combo.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding;
        } else {
          combo.Location = new Point(xControlOffset, rootYLocation);
          combo.Width = addTo.ClientSize.Width - xControlOffset - padding;
        }

        if (item.EditorWidth?.Width > 0) {
          combo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
          combo.Width = item.EditorWidth.Width;
        } else {
          combo.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
        }

        combo.Tag = item;
        combo.Enabled = item.Enabled;

        // ======================================================
        // Setup Editing Event
        // ======================================================
        combo.LostFocus += this.enumCombo_LostFocus;
        combo.GotFocus += this.enumCombo_GotFocus;
        combo.SelectedIndexChanged += this.EnumCombo_SelectedIndexChanged;

        item.CleanUp = (ctrl) => {
          var _ctrl = ctrl as Control;
          _ctrl.LostFocus -= this.enumCombo_LostFocus;
          _ctrl.GotFocus -= this.enumCombo_GotFocus;
          ((_ctrl) as ComboBox).SelectedIndexChanged -= this.EnumCombo_SelectedIndexChanged;
        };

        addTo.Controls.Add(combo);
        item.EditControl = combo;
      }
    }

    /// <summary>
    /// Tab visibility reads the combo's selection directly, so it can run before the value is
    /// committed.
    /// </summary>
    private void EnumCombo_SelectedIndexChanged(object sender, EventArgs e) {
      if (this.structure != null) {
        this.DoTabVisibility();
      }
      this.enumCombo_LostFocus(sender, e);
    }

    private void enumCombo_GotFocus(object sender, EventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;

      if (!item.Editing) {
        item.ValueBeforeEdit = item.Value;
        item.Editing = true;
      }
    }

    /// <summary>
    /// Parses the selected name back to the enum type and raises both events. With no selection the
    /// item keeps its value and nothing is raised, but the edit session still closes.
    /// </summary>
    private void enumCombo_LostFocus(object sender, EventArgs e) {
      var combo = sender as ComboBox;
      var item = ((Control)sender).Tag as ObjectStructureItem;
      var type = item.GetVariableType();

      if (combo.SelectedItem != null) {
        if (combo is MetroComboBox) {
          item.Value = Enum.Parse(type, ((MetroComboBox)combo).SelectedItem.Data.ToString());
        } else {
          item.Value = Enum.Parse(type, combo.SelectedItem.ToString());
        }

        // Fire change and lost focus
        this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
        this.OnFieldLostFocus(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      }

      item.Editing = false;
    }

    private void listBox_GotFocus(object sender, EventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;
      
      if (!item.Editing) {
        item.ValueBeforeEdit = item.Value;
        item.Editing = true;
      }
    }

    private void listBox_LostFocus(object sender, EventArgs e) {
      var list = sender as CheckedListBox;
      var item = ((Control)sender).Tag as ObjectStructureItem;
      var type = item.GetVariableType();

      item.Value = this.ListBoxEnumToValue(list, type);

      this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      item.Editing = false;
    }

    /// <summary>
    /// ORs the values of all checked names: checking 1 and 4 gives 5, and checking none gives 0.
    /// The result is a plain int, which the caller stores as the item's value.
    /// </summary>
    private int ListBoxEnumToValue(CheckedListBox listBox, Type enumType) {
      var result = 0;

      for (var i = 0; i < listBox.Items.Count; i++) {
        // If checked, then find the enumeration and add it to the "output"...
        if (listBox.GetItemChecked(i)) {
          var entry = listBox.Items[i].ToString();
          var value = (int)Enum.Parse(enumType, entry);

          result = result | value;
                }
            }
      return result;
        }
    /// <summary>
    /// Builds a combo box for a string item with a DropDown attribute, filled from DropDownOptions.
    /// An editable box accepts free text. Otherwise the box shows only the listed options.
    /// </summary>
    private void AddStringDropDownControl(int maxLabelWidth, ref int rootYLocation, ref int groupYLocation, int xControlOffset, ObjectStructureGrouping group, Control addTo, ObjectStructureItem item, int padding) {
      var comboBox = new ComboBoxEx();
      comboBox.FlatStyle = FlatStyle.Standard;
      comboBox.Items.AddRange(item.DropDownOptions.ToArray());
      comboBox.Tag = item;
      comboBox.Enabled = item.Enabled;

      // ======================================================
      // Location & Dimensions
      // ======================================================
      if (group.ShowGroupBox) {
        comboBox.Location = new Point(xControlOffset + 5, groupYLocation);
        comboBox.Width = addTo.ClientSize.Width - xControlOffset - (TabPaddingX2 - 2) - padding;
      } else {
        comboBox.Location = new Point(xControlOffset, rootYLocation);
        comboBox.Width = addTo.ClientSize.Width - xControlOffset - padding;
      }

      if (item.EditorWidth != null && item.EditorWidth.Width > 0) {
        comboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        comboBox.Width = item.EditorWidth.Width;
      } else {
        comboBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
      }

      if (item.DropDown.IsComboBoxEditable) {
        comboBox.DropDownStyle = ComboBoxStyle.DropDown;
        // In an editable box the text is set by sending WM_SETTEXT to the box's window. Reading
        // Handle creates that window if it does not exist yet.
        SendMessage(comboBox.Handle, WM_SETTEXT, IntPtr.Zero, item.Value as string);
      } else {
        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        // In a fixed list the option equal to the value is selected. A value not in the list
        // clears the selection, and item.Value is replaced by the box's text at that point.
        var itemIndex = item.DropDownOptions.IndexOf(item.Value as string);

        if (itemIndex > -1) {
          comboBox.SelectedIndex = itemIndex;
        } else {
          comboBox.SelectedIndex = -1;
          item.Value = comboBox.Text;
        }
      }

      if (item.LengthRange != null) {
        comboBox.MaxLength = item.LengthRange.Maximum;
      } else {
        comboBox.MaxLength = 65536;
      }

      // ======================================================
      // Setup Editing Event
      // ======================================================
      comboBox.LostFocus += this.stringDropDown_LostFocus;
      comboBox.GotFocus += this.stringDropDown_GotFocus;
      comboBox.KeyDown += this.stringDropDown_KeyDown;
      comboBox.SelectedIndexChanged += this.StringDropDown_SelectedIndexChanged;
      // TextChanged writes on every change. SelectedIndexChanged also reapplies tab visibility and
      // raises FieldLostFocus, and Escape restores the snapshot.
      comboBox.TextChanged += this.stringDropDown_TextChanged;

      item.CleanUp = (control) => {
        (control as Control).LostFocus -= this.stringDropDown_LostFocus;
        (control as Control).GotFocus -= this.stringDropDown_GotFocus;
        (control as Control).KeyDown -= this.stringDropDown_KeyDown;
        (control as ComboBox).SelectedIndexChanged -= this.StringDropDown_SelectedIndexChanged;
        (control as Control).TextChanged -= this.stringDropDown_TextChanged;
      };
      addTo.Controls.Add(comboBox);            
      item.EditControl = comboBox;
    }

    private void StringDropDown_SelectedIndexChanged(object sender, EventArgs e) {
      if (this.structure != null) {
        this.DoTabVisibility();
      }
      this.stringDropDown_LostFocus(sender, e);
    }

    /// <summary>
    /// For each tab whose options name a visibility property, the tab is shown only while that
    /// field's combo has a selected entry whose text equals the configured value. Otherwise it is
    /// hidden. Tabs without that option are left alone, and nothing happens without tabs.
    /// </summary>
    private void DoTabVisibility() {
      if (!this.isTabbed) {
        return;
      }

      // The name-to-item map is built at most once per call, and only if some tab has a visibility
      // property. With duplicate names, the last item wins.
      var itemLookUp = new Lazy<Dictionary<string, ObjectStructureItem>>(() => {
        var items = new Dictionary<string, ObjectStructureItem>();

        foreach (ObjectStructureTab tab in structure.TabsList) {
          foreach (ObjectStructureGrouping group in tab.GroupsList) {
            foreach (ObjectStructureItem item in group.Items) {
              items[item.Name] = item;
            }
          }
        }
        return items;
      });

      foreach (var tab in this.structure.TabsList) {
        if (tab?.Options?.VisibilityProperty != null) {
          var vp = tab.Options.VisibilityProperty;
          var vpv = tab.Options.VisibilityPropertyValue;
          var vpi = tab.Options.VisibilityTabInsertIndex;

          var lookup = itemLookUp.Value;

          if (lookup.ContainsKey(vp)) {
            var item = lookup[vp];

            // The referenced field must be edited by a ComboBox, which means an enum or a string
            // drop-down.
            var comboBox = item.EditControl as ComboBox;
            var showThisTab = true;

            if (comboBox.SelectedIndex == -1) {
              showThisTab = false;
            } else if (comboBox.Items[comboBox.SelectedIndex].ToString() == vpv) {
              showThisTab = true;
            } else {
              showThisTab = false;
            }

            var tabs = this.rootControl as TabControlEx;

            if (tabs != null) {
              if (showThisTab) {
                if (!tabs.TabPages.Contains(tab.TabPageControl as TabPage)) {
                  // A hidden tab is re-shown at VisibilityTabInsertIndex when that index is zero
                  // or more, and appended at the end otherwise. A tab already present, or already
                  // absent, is left as it is, so repeated calls change nothing further.
                  if (vpi < 0) {
                    tabs.TabPages.Add(tab.TabPageControl as TabPage);
                  } else {
                    tabs.TabPages.Insert(vpi, tab.TabPageControl as TabPage);
                  }
                }
              } else {
                if (tabs.TabPages.Contains(tab.TabPageControl as TabPage)) {
                  tabs.TabPages.Remove(tab.TabPageControl as TabPage);
                }
              }
            } else {
              var vTabs = this.rootControl as VerticalTabControl;
              if (vTabs != null) {
                if (showThisTab) {
                  if (!vTabs.TabPages.Contains(tab.TabPageControl as VerticalTabPage)) {
                    if (vpi < 0) {
                      vTabs.TabPages.Add(tab.TabPageControl as VerticalTabPage);
                    } else {
                      vTabs.TabPages.Insert(vpi, tab.TabPageControl as VerticalTabPage);
                    }
                  }
                } else {
                  if (vTabs.TabPages.Contains(tab.TabPageControl as VerticalTabPage)) {
                    vTabs.TabPages.Remove(tab.TabPageControl as VerticalTabPage);
                  }
                }
              }
            }

          }
        }
      }
    }

    private void stringDropDown_GotFocus(object sender, EventArgs e) {
      var item = ((Control)sender).Tag as ObjectStructureItem;

      if (!item.Editing) {
        item.ValueBeforeEdit = item.Value;
        item.Editing = true;
      }
    }
    
    /// <summary>
    /// Escape restores the snapshot text and then moves focus to the parent. That triggers
    /// LostFocus, which commits the restored value and raises FieldLostFocus.
    /// </summary>
    private void stringDropDown_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Escape) {
        var parent = sender as ComboBox;
        var item = ((Control)sender).Tag as ObjectStructureItem;
        parent.Text = (item.ValueBeforeEdit as string);
        parent.Parent.Focus();
      }
    }

    private void stringDropDown_LostFocus(object sender, EventArgs e) {
      this.StringDropDownSetValue(sender as ComboBox, true);
    }

    private void stringDropDown_TextChanged(object sender, EventArgs e) {
      this.StringDropDownSetValue(sender as ComboBox, false);
    }

    /// <summary>
    /// Unlike the text box path, drop-down text is stored without filtering for invalid characters.
    /// </summary>
    private void StringDropDownSetValue(ComboBox box, bool fireLostFocus) {
      var item = ((Control)box).Tag as ObjectStructureItem;
      item.Value = box.Text;

      // Fire change
      this.OnFieldChanged(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);

      if (fireLostFocus) {
        this.OnFieldLostFocus(item, (item.IsProperty ? ((object)item.Property) : ((object)item.Field)), this.memberSelectedObject, item.ValueBeforeEdit, item.Value);
      }

      item.Editing = false;
    }
    #endregion
    #region Public Methods

    /// <summary>
    /// This method should be called to validate the input of any item using it's defined validator
    /// </summary>
    /// <returns>Null if validation succeeded, or the message to be displayed if not.</returns>
    public string ValidateStructure(IList allCollectionItems = null) {
      // Returns the first failure in tab, group and item order and stops there, skipping disabled
      // items. Custom editors are checked on their live EditorValue. The attribute validator runs
      // first, then the length check, which enforces only the minimum. A null or non-string value
      // counts as length 0, so with minimum 3 the value "ab" fails with the length message.
      foreach (ObjectStructureTab tab in this.structure.TabsList) {
        foreach (ObjectStructureGrouping group in tab.GroupsList) {
          foreach (ObjectStructureItem item in group.Items) {
            if (item.Enabled) {
              var previewValue = item.Value;

              if (item.MappedType == ObjectStructureItemType.Custom) {
                previewValue = ((item.EditControl as FieldEditor).EditorValue);
              }

              // Validator in attribute?
              if (item.FieldValidator != null) {
                var result = item.FieldValidator.Validate(item, this.memberSelectedObject, previewValue, allCollectionItems);

                if (result != null) {
                  return ("Field '" + item.DisplayName + "': " + result);
                }
              }

              if (item.LengthRange != null) {
                var getLength = (previewValue as string) ?? "";

                if (item.LengthRange.Minimum > 0 && getLength.Length < item.LengthRange.Minimum) {
                  return "The value you have entered for field: '" + item.DisplayName + "' has invalid length. You must enter text between " + item.LengthRange.Minimum + " and " + item.LengthRange.Maximum + " characters to continue.";
                }
              }
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Gets the values of the WindowsForms controls
    /// </summary>
    /// <returns>A dictionary where key is the ObjectStructureItem and value is the value of the control</returns>
    public Dictionary<ObjectStructureItem, object> ReadValues() {
      // Values come from the items, which the edit handlers keep current, except for custom
      // editors, whose live EditorValue is read. Disabled items are left out, so Save never writes
      // them.
      var result = new Dictionary<ObjectStructureItem, object>();

      foreach (ObjectStructureTab tab in this.structure.TabsList) {
        if (tab != null && tab.GroupsList != null) {
          foreach (ObjectStructureGrouping group in tab.GroupsList) {
            foreach (ObjectStructureItem item in group.Items) {
              if (item.Enabled) {
                var previewValue = item.Value;

                if (item.MappedType == ObjectStructureItemType.Custom && item.EditControl != null) {
                  previewValue = ((item.EditControl as FieldEditor).EditorValue);
                }

                result[item] = previewValue;
              }
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// This method should be called to convert the windows controls back into their values for the SelectedObject set.
    /// </summary>
    private string Save(bool validate, IList allCollectionItems) {
      // Does nothing on a disposed or disposing control, or when there is no selected object. When
      // validating, a validation message stops the save and is returned.
      if (this.IsDisposed || this.Disposing || this.memberSelectedObject == null) {
        return null;
      }

      if (validate) {
        var test = this.ValidateStructure(allCollectionItems);

        if (test.Populated()) {
          return test;
        }
      }

      // Read in every value from the WinForms UI
      var values = this.ReadValues();

      // Save them back to the object we were binding to.
      foreach (var pair in values) {
        if (pair.Key.IsProperty) {
          // Writes happen in the enumeration order of ReadValues. An exception from a setter stops
          // the writes that remain.
          pair.Key.Property.SetValue(this.memberSelectedObject, pair.Value, null);
                    } else {
          pair.Key.Field.SetValue(this.memberSelectedObject, pair.Value);
        }
      }

      return null;
    }

    /// <summary>
    /// This method should be called to convert the windows controls back into their values for the SelectedObject set.
    /// </summary>
    public void Save() {
      // Save() skips validation. The overloads that take a message validate first.
      this.Save(false, null);
    }

    /// <summary>
    /// This method should be called to convert the windows controls back into their values for the SelectedObject set. The out string will contain any validation error.
    /// </summary>
    public void Save(out string message) {
      message = this.Save(true, null);
    }

    /// <summary>
    /// This method should be called to convert the windows controls back into their values for the SelectedObject set. The out string will contain any validation error. Validation requiring when creating / updating a collection.
    /// </summary>
    public void Save(out string message, IList allCollectionItems) {
      message = this.Save(true, allCollectionItems);
    }

    /// <summary>
    /// This method resets all controls in this editor back to their original states.
    /// </summary>
    public void Reset() {
      // Assigning the same object again runs the setter, which builds a fresh structure and
      // controls from the object. That new structure replaces the one holding any unsaved edits.
      this.SelectedObject = this.SelectedObject;
    }
        #endregion

        private Form attachedForm;

        #region Event Handlers

        protected override void OnLoad(EventArgs e) {

            base.OnLoad(e);

            // The hosting form is looked up at load. Springy heights are recomputed once more now
            // that the control is loaded.
            this.attachedForm = this.FindForm();

            if (this.attachedForm != null) {
                this.attachedForm.FormClosed += this.form_FormClosed;
        }
        this.UpdateAllSpringyControls();
    }
    #endregion

    private void form_FormClosed(object sender, FormClosedEventArgs e) {
    }

        #region Dispose / Cleanup

        /// <summary>
        /// Detaches the vertical-tab handler and destroys the structure whether or not disposing is
        /// set. The designer container, and the tooltip inside it, is disposed only when disposing.
        /// The form hook is removed last.
        /// </summary>
        protected override void Dispose(bool disposing) {
      if ((this.rootControl as VerticalTabControl) != null) {
        ((this.rootControl as VerticalTabControl)).ActiveVerticalTabPageChanged -= this.VertTabs_ActiveVerticalTabPageChanged;
      }

      if (this.structure != null) {
        this.structure.Destroy();
        this.structure = null;
      }

      if (disposing && this.components != null) {
        this.components.Dispose();
        }

        if (this.attachedForm != null) {
            this.attachedForm.FormClosed -= this.form_FormClosed;
            this.attachedForm = null;
        }

                base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer setup: the owner-drawn tooltip is configured, and AutoScroll lets a tall layout
        /// scroll inside the control.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTipEx = new ToolTipEx(this.components);
            this.SuspendLayout();
            // 
            // toolTipEx
            // 
            this.toolTipEx.AutoPopDelay = 32766;
            this.toolTipEx.BorderColor = System.Drawing.Color.DarkGray;
            this.toolTipEx.EndColor = System.Drawing.Color.Gainsboro;
            this.toolTipEx.InitialDelay = 500;
            this.toolTipEx.OwnerDraw = true;
            this.toolTipEx.ReshowDelay = 100;
            this.toolTipEx.StartColor = System.Drawing.Color.White;
            this.toolTipEx.SubtitleColor = System.Drawing.SystemColors.HotTrack;
            // 
            // ObjectEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "ObjectEditorControl";
            this.Size = new System.Drawing.Size(393, 277);
            this.toolTipEx.SetTTEXImage(this, null);
            this.toolTipEx.SetTTEXWatermarkImage(this, null);
            this.ResumeLayout(false);
        }
    #endregion

    /// <summary>
    /// Win32 message that sets a window's text. It is used to set the initial text of editable
    /// drop-downs.
    /// </summary>
    private const uint WM_SETTEXT = 0x000C;
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, string lParam);

    /// <summary>
    /// Stored in each preset LinkLabel's Tag, tying the link to its attribute, item and numeric
    /// box. Width is the measured text width plus 1, used both to reserve space and to space the
    /// links apart.
    /// </summary>
    private class PresetLink {
      public LinkLabel Label;
      public PresetAttribute Attribute;
      public ObjectStructureItem Item;
      public NumericUpDown NumericControl;
      public int Width;
    }
  }
}
