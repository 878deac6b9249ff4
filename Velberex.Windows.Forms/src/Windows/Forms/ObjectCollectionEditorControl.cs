/*
 * A Windows Forms user control that shows the elements of a generic IList as rows of a ListViewEx
 * and lets the user add, delete, edit, duplicate and reorder them, or edit the selected element
 * inline in the right-hand split panel. Assigning SelectedCollection drives everything:
 * SetupColumns builds columns by reflection from attributes on the element type and reads
 * type-level options, then InsertIntoItemList adds one row per element, keeping the element itself
 * in the row's Tag. Designer properties store their values in member fields and push them into
 * toolbar and menu items, mostly through UpdateButtonVisibility. Values from a
 * CollectionOptionsAttribute take precedence over several of those properties. Sorting settings
 * only reach the list once OnLoad has set hasLoaded. Operations mutate the collection, keep row
 * order and collection order aligned through ReindexCollection, and then raise ObjectUpdated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Velberex.Windows.Forms
{
    public partial class ObjectCollectionEditorControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Gets or sets whether or not to show the edit toolbar button.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Gets or sets whether or not to show the edit toolbar button.")]
        public bool ShowEditButton
        {
            get
            {
                return memberShowEditButton;
            }
            set
            {
                // Only the toolbar button follows this through UpdateButtonVisibility; the
                // context-menu Edit item reads the field when the menu opens. EditItem does not
                // check this flag, so double-clicking a row still opens the editor while the
                // button is hidden.
                memberShowEditButton = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberShowEditButton = true;

        /// <summary>
        /// Whether or not to show the delete button and allow delete in general.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not to show the delete button and allow delete in general.")]
        public bool ShowDeleteButton
        {
            get
            {
                return memberShowDeleteButton;
            }
            set
            {
                // Besides the toolbar button, this flag gates DeleteItems itself, so false blocks
                // deletion from the context menu, from the list's ItemDeleted event and from
                // direct calls.
                memberShowDeleteButton = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberShowDeleteButton = true;


        /// <summary>
        /// Whether or not to show the add button and allow add in general.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not to show the add button and allow add in general.")]
        public bool ShowAddButton
        {
            get
            {
                return memberShowAddButton;
            }
            set
            {
                // AddItem returns immediately when this is false, so it also disables the Insert
                // key and the context-menu Add item, not just the toolbar button.
                memberShowAddButton = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberShowAddButton = true;


        /// <summary>
        /// Whether or not the user can edit values in the list.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not the user can edit values in the list.")]
        public bool AllowEditing
        {
            get
            {
                return memberAllowEditing;
            }
            set
            {
                // EditItem returns early when this is false, and the edit button stays disabled
                // even with a selection. UpdateObjectEditor does not read this flag and still
                // hands the selected object to the inline editor.
                memberAllowEditing = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberAllowEditing = true;



        /// <summary>
        /// Whether or not to ask before deleting items.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not to ask before deleting items.")]
        public bool AskBeforeDeleting { get; set; } = true;

        /// <summary>
        /// Gets or sets whether or not objects are edited side by side.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Gets or sets whether or not objects are edited side by side.")]
        public bool EditInline
        {
            get
            {
                return memberEditInline;
            }
            set
            {
                memberEditInline = value;
                // Collapsing Panel2 hides the inline editor when inline editing is off.
                // UpdateButtonVisibility then hides the edit button in inline mode, matching
                // EditItem, which returns without opening a dialog while inline.
                splitter.Panel2Collapsed = !value;
                UpdateButtonVisibility();
            }
        }
        private bool memberEditInline;

        /// <summary>
        /// Gets or sets the width of the right panel
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(250)]
        [Description("Gets or sets the width of the right panel")]
        public int EditInlinePanelWidth
        {
            get
            {
                return memberEditInlinePanelWidth;
            }
            set
            {
                memberEditInlinePanelWidth = value;
                // SplitterDistance is measured from the left edge, so the right panel's width is
                // the client width minus the requested width. Example: client width 756 and value
                // 250 give a distance of 506, passed through Clamp with bounds 10 and 756. The
                // designer fixes Panel2, so the right panel keeps this width when the control is
                // resized. The getter returns the stored value, not the panel's current width
                // after a user drag.
                splitter.SplitterDistance = (splitter.ClientSize.Width - value).Clamp(10, splitter.ClientSize.Width);
            }
        }
        private int memberEditInlinePanelWidth = 250;


        /// <summary>
        /// Gets or sets whether the inline panel is fixed (cannot be resized)
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Gets or sets whether the inline panel is fixed (cannot be resized)")]
        public bool EditInlinePanelFixed
        {
            get
            {
                return memberEditInlinePanelFixed;
            }
            set
            {
                memberEditInlinePanelFixed = value;
                // IsSplitterFixed stops the user from dragging the splitter; the width set through
                // EditInlinePanelWidth still applies.
                splitter.IsSplitterFixed = value;
            }
        }
        private bool memberEditInlinePanelFixed;


        /// <summary>
        /// Gets or sets the edit title for the inline editor
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("Edit Object")]
        [Description("Gets or sets the edit title for the inline editor")]
        public string EditInlineTitle
        {
            get
            {
                return memberEditInlineTitle;
            }
            set
            {
                memberEditInlineTitle = value;
                // The same text is written to the title label above the inline editor, replacing
                // the designer's initial caption.
                titleText.Text = value;
            }
        }
        private string memberEditInlineTitle = "Edit Object";



        /// <summary>
        /// Gets or sets how duplication is handled.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(ObjectCollectionEditorControlDuplicationMethod.None)]
        [Description("Gets or sets how duplication is handled.")]
        public ObjectCollectionEditorControlDuplicationMethod DuplicationMethod
        {
            get
            {
                return memberDuplicationMethod;
            }
            set
            {
                // Read in two places only: when the context menu opens, to decide whether the
                // Duplicate item appears, and in dupeMenuItem_Click, to choose how the copy is
                // made.
                memberDuplicationMethod = value;
            }
        }
        private ObjectCollectionEditorControlDuplicationMethod memberDuplicationMethod;


        /// <summary>
        /// Gets or sets DeepCopier function for use with <see cref="ObjectCollectionEditorControlDuplicationMethod.AssistedDeepCopy"/>
        /// Value should be a func that can return a deep copy of an object. Your custom <see cref="ICloneable"/> Clone method is common implementation. Could usse <see href="https://www.nuget.org/packages/DeepCloner"/> or similar also.
        /// Func should take object and return object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public Func<object, object> DeepCopier
        {
            get { return _DeepCopier; }
            set { _DeepCopier = value; }
        }

        /// <summary>
        /// Called only from the AssistedDeepCopy branch of dupeMenuItem_Click with the selected
        /// row's Tag; if it returns null, nothing is inserted.
        /// </summary>
        private Func<object, object> _DeepCopier;

        #region custom buttons
        /// <summary>
        /// Whether or not the custom button is enabled.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not the custom button is enabled.")]
        public bool CustomButton1Enabled
        {
            get
            {
                return memberCustomButton1Enabled;
            }
            set
            {
                // Copied to the toolbar button by UpdateButtonVisibility and to the matching
                // context-menu item when the menu next opens; the other three custom buttons
                // follow the same pattern.
                memberCustomButton1Enabled = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton1Enabled = true;

        /// <summary>
        /// Whether or not the custom button is enabled.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not the custom button is enabled.")]
        public bool CustomButton2Enabled
        {
            get
            {
                return memberCustomButton2Enabled;
            }
            set
            {
                memberCustomButton2Enabled = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton2Enabled = true;


        /// <summary>
        /// Whether or not the custom button is enabled.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not the custom button is enabled.")]
        public bool CustomButton3Enabled
        {
            get
            {
                return memberCustomButton3Enabled;
            }
            set
            {
                memberCustomButton3Enabled = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton3Enabled = true;

        /// <summary>
        /// Whether or not the custom button is enabled.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not the custom button is enabled.")]
        public bool CustomButton4Enabled
        {
            get
            {
                return memberCustomButton4Enabled;
            }
            set
            {
                memberCustomButton4Enabled = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton4Enabled = true;

        /// <summary>
        /// Whether or not the custom button is visible to the user
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Whether or not the custom button is visible to the user")]
        public bool CustomButton1Visible
        {
            get
            {
                return memberCustomButton1Visible;
            }
            set
            {
                // Visibility of any custom button also decides, in UpdateButtonVisibility, whether
                // the toolbar separator before the custom buttons is shown.
                memberCustomButton1Visible = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton1Visible;

        /// <summary>
        /// Whether or not the custom button is visible to the user
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Whether or not the custom button is visible to the user")]
        public bool CustomButton2Visible
        {
            get
            {
                return memberCustomButton2Visible;
            }
            set
            {
                memberCustomButton2Visible = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton2Visible;


        /// <summary>
        /// Whether or not the custom button is visible to the user
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Whether or not the custom button is visible to the user")]
        public bool CustomButton3Visible
        {
            get
            {
                return memberCustomButton3Visible;
            }
            set
            {
                memberCustomButton3Visible = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton3Visible;

        /// <summary>
        /// Whether or not the custom button is visible to the user
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Whether or not the custom button is visible to the user")]
        public bool CustomButton4Visible
        {
            get
            {
                return memberCustomButton4Visible;
            }
            set
            {
                memberCustomButton4Visible = value;
                UpdateButtonVisibility();
            }
        }
        private bool memberCustomButton4Visible;

        /// <summary>
        /// The image to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to appear in the custom button")]
        public Image CustomButton1Image
        {
            get
            {
                return memberCustomButton1Image;
            }
            set
            {
                memberCustomButton1Image = value;
                // The same Image goes to both the toolbar button and its menu item. The toolbar
                // DisplayStyle (Text or ImageAndText) is derived from this field inside
                // UpdateButtonVisibility, which this setter does not call, so the style follows at
                // the next refresh such as a selection change.
                customButton1ToolStripMenuItem.Image = customButton1.Image = value;
            }
        }
        private Image memberCustomButton1Image = null;

        /// <summary>
        /// The image to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to appear in the custom button")]
        public Image CustomButton2Image
        {
            get
            {
                return memberCustomButton2Image;
            }
            set
            {
                memberCustomButton2Image = value;
                // Same dual assignment as the first custom image; DisplayStyle for this button is
                // recomputed only when UpdateButtonVisibility next runs.
                customButton2ToolStripMenuItem.Image = customButton2.Image = value;
            }
        }
        private Image memberCustomButton2Image = null;


        /// <summary>
        /// The image to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to appear in the custom button")]
        public Image CustomButton3Image
        {
            get
            {
                return memberCustomButton3Image;
            }
            set
            {
                memberCustomButton3Image = value;
                customButton3ToolStripMenuItem.Image = customButton3.Image = value;
            }
        }
        private Image memberCustomButton3Image = null;

        /// <summary>
        /// The image to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to appear in the custom button")]
        public Image CustomButton4Image
        {
            get
            {
                return memberCustomButton4Image;
            }
            set
            {
                memberCustomButton4Image = value;
                customButton4ToolStripMenuItem.Image = customButton4.Image = value;
            }
        }
        private Image memberCustomButton4Image = null;

        /// <summary>
        /// The text to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The text to appear in the custom button")]
        public string CustomButton1Text
        {
            get
            {
                return memberCustomButton1Text;
            }
            set
            {
                memberCustomButton1Text = value;
                // The text reaches the toolbar button through UpdateButtonVisibility and reaches
                // the menu item when the context menu opens, since the Opening handler copies it
                // again each time.
                UpdateButtonVisibility();
            }
        }
        private string memberCustomButton1Text = "";

        /// <summary>
        /// The text to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The text to appear in the custom button")]
        public string CustomButton2Text
        {
            get
            {
                return memberCustomButton2Text;
            }
            set
            {
                memberCustomButton2Text = value;
                UpdateButtonVisibility();
            }
        }
        private string memberCustomButton2Text = "";

        /// <summary>
        /// The text to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The text to appear in the custom button")]
        public string CustomButton3Text
        {
            get
            {
                return memberCustomButton3Text;
            }
            set
            {
                memberCustomButton3Text = value;
                UpdateButtonVisibility();
            }
        }
        private string memberCustomButton3Text = "";

        /// <summary>
        /// The text to appear in the custom button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The text to appear in the custom button")]
        public string CustomButton4Text
        {
            get
            {
                return memberCustomButton4Text;
            }
            set
            {
                memberCustomButton4Text = value;
                UpdateButtonVisibility();
            }
        }
        private string memberCustomButton4Text = "";

        /// <summary>
        /// The image to use on the Add button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to use on the Add button")]
        public Image ButtonAddImage
        {
            get
            {
                return memberButtonAddImage;
            }
            set
            {
                memberButtonAddImage = value;
                // A null value falls back to the same ImageRef string the designer assigned
                // through the iconography provider, cast explicitly to Image, so clearing the
                // property restores the stock icon. Either branch also gives the menu item an
                // image, which the designer leaves without one.
                if (value == null)
                {
                    addToolStripMenuItem.Image = addButton.Image = (Image)(ImageRef)"16;Plus";
                }
                else
                {
                    addToolStripMenuItem.Image = addButton.Image = value;
                }
            }
        }
        private Image memberButtonAddImage;

        /// <summary>
        /// The image to use on the Delete button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to use on the Delete button")]
        public Image ButtonDeleteImage
        {
            get
            {
                return memberButtonDeleteImage;
            }
            set
            {
                memberButtonDeleteImage = value;
                if (value == null)
                {
                    // As with the Add image, null restores the designer's stock ImageRef on both
                    // the toolbar button and the menu item.
                    deleteToolStripMenuItem.Image = deleteButton.Image = (Image)(ImageRef)"16;Delete";
                }
                else
                {
                    deleteToolStripMenuItem.Image = deleteButton.Image = value;
                }
            }
        }
        private Image memberButtonDeleteImage;


        /// <summary>
        /// The image to use on the Edit button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to use on the Edit button")]
        public Image ButtonEditImage
        {
            get
            {
                return memberButtonEditImage;
            }
            set
            {
                memberButtonEditImage = value;
                if (value == null)
                {
                    // Null restores the same ImageRef the designer gave the edit button; the menu
                    // item receives the image too.
                    editToolStripMenuItem.Image = editButton.Image = (Image)(ImageRef)"16;Pencil";
                }
                else
                {
                    editToolStripMenuItem.Image = editButton.Image = value;
                }
            }
        }
        private Image memberButtonEditImage;


        /// <summary>
        /// The image used for the up button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image used for the up button")]
        public Image ButtonUpImage
        {
            get
            {
                return memberButtonUpImage;
            }
            set
            {
                memberButtonUpImage = value;
                if (value == null)
                {
                    // Null restores the designer's stock ImageRef for moving up; both the arrow
                    // button and its menu item are updated.
                    this.moveUpToolStripMenuItem.Image = this.moveUp.Image = (Image)(ImageRef)"16;Up";
                }
                else
                {
                    this.moveUpToolStripMenuItem.Image = this.moveUp.Image = value;

                }
            }
        }
        private Image memberButtonUpImage;

        /// <summary>
        /// The image used for the Down button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image used for the Down button")]
        public Image ButtonDownImage
        {
            get
            {
                return memberButtonDownImage;
            }
            set
            {
                memberButtonDownImage = value;
                if (value == null)
                {
                    // Null restores the designer's stock ImageRef for moving down on both the
                    // button and the menu item.
                    this.moveDownToolStripMenuItem.Image = this.moveDown.Image = (Image)(ImageRef)"16;Down";
                }
                else
                {
                    this.moveDownToolStripMenuItem.Image = this.moveDown.Image = value;
                }
            }
        }
        private Image memberButtonDownImage;

        /// <summary>
        /// The text to appear in the Add button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("Add")]
        [Description("The text to appear in the Add button")]
        public string ButtonAddText
        {
            get
            {
                return memberButtonAddText;
            }
            set
            {
                memberButtonAddText = value;
                // The toolbar button and the context-menu item always share this caption after the
                // setter runs.
                addToolStripMenuItem.Text = addButton.Text = value;
            }
        }
        private string memberButtonAddText = "Add";

        /// <summary>
        /// The text to appear in the Delete button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("Delete")]
        [Description("The text to appear in the Delete button")]
        public string ButtonDeleteText
        {
            get
            {
                return memberButtonDeleteText;
            }
            set
            {
                memberButtonDeleteText = value;
                deleteToolStripMenuItem.Text = deleteButton.Text = value;
            }
        }
        private string memberButtonDeleteText = "Delete";

        /// <summary>
        /// The text to appear in the Edit button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("Edit")]
        [Description("The text to appear in the Edit button")]
        public string ButtonEditText
        {
            get { return memberButtonEditText; }
            set
            {
                memberButtonEditText = value;
                editToolStripMenuItem.Text = editButton.Text = value;
            }
        }
        private string memberButtonEditText = "Edit";

        /// <summary>
        /// The text to appear in the MoveUp button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The text to appear in the MoveUp button")]
        public string ButtonMoveUpText
        {
            get { return memberButtonMoveUpText; }
            set
            {
                memberButtonMoveUpText = value;
                // The designer leaves the toolbar arrow without text but gives the menu item its
                // own caption; this setter overwrites both, so assigning an empty string also
                // blanks the menu item's text.
                moveUpToolStripMenuItem.Text = moveUp.Text = value;
            }
        }
        private string memberButtonMoveUpText = "";

        /// <summary>
        /// The text to appear in the MoveDown button
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("The text to appear in the MoveDown button")]
        public string ButtonMoveDownText
        {
            get { return memberButtonMoveDownText; }
            set
            {
                memberButtonMoveDownText = value;
                // Like the move-up text, this overwrites the menu item's designer caption as well
                // as the toolbar button's text.
                moveDownToolStripMenuItem.Text = moveDown.Text = value;
            }
        }
        private string memberButtonMoveDownText = "";
        #endregion

        /// <summary>
        /// How items are added when the add button is clicked.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(ObjectCollectionEditorControlAddMode.EditBeforeAdded)]
        [Description("How items are added when the add button is clicked.")]
        public ObjectCollectionEditorControlAddMode AddMode { get; set; }

        #region Events

        /// <summary>
        /// CustomButton1Click
        /// </summary>
        public event CustomButtonClickEventHandler CustomButton1Click;
        /// <summary>
        /// Called when custom button 1 is clicked
        /// </summary>
        /// <param name="listItems">The items selected at the time.</param>
        protected void OnCustomButton1Click(List<ListViewItem> listItems)
        {
            if (CustomButton1Click != null)
            {
                // The event is raised only when a handler is attached; callers pass a freshly
                // built list of the rows selected at click time, so handlers may keep or change it
                // without affecting the ListView.
                CustomButton1Click(this, new CustomButtonClickEventArgs(listItems));
            }
        }

        /// <summary>
        /// CustomButton2Click
        /// </summary>
        public event CustomButtonClickEventHandler CustomButton2Click;
        /// <summary>
        /// Called when custom button 2 is clicked
        /// </summary>
        /// <param name="listItems">The items selected at the time.</param>
        protected void OnCustomButton2Click(List<ListViewItem> listItems)
        {
            if (CustomButton2Click != null)
            {
                CustomButton2Click(this, new CustomButtonClickEventArgs(listItems));
            }
        }

        /// <summary>
        /// CustomButton3Click
        /// </summary>
        public event CustomButtonClickEventHandler CustomButton3Click;
        /// <summary>
        /// Called when custom button 3 is clicked
        /// </summary>
        /// <param name="listItems">The items selected at the time.</param>
        protected void OnCustomButton3Click(List<ListViewItem> listItems)
        {
            if (CustomButton3Click != null)
            {
                CustomButton3Click(this, new CustomButtonClickEventArgs(listItems));
            }
        }


        /// <summary>
        /// CustomButton4Click
        /// </summary>
        public event CustomButtonClickEventHandler CustomButton4Click;
        /// <summary>
        /// Called when custom button 4 is clicked
        /// </summary>
        /// <param name="listItems">The items selected at the time.</param>
        protected void OnCustomButton4Click(List<ListViewItem> listItems)
        {
            if (CustomButton4Click != null)
            {
                CustomButton4Click(this, new CustomButtonClickEventArgs(listItems));
            }
        }


        /// <summary>
        /// SelectionChanged
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;
        /// <summary>
        /// Called when the user selection changes.
        /// </summary>
        /// <param name="items">The items that are now selected.</param>
        protected void OnSelectionChanged(List<ListViewItem> items)
        {
            if (SelectionChanged != null)
            {
                // Raised once from OnLoad with the initial selection and again on every
                // SelectedIndexChanged, after the buttons and the inline editor have been
                // refreshed.
                SelectionChanged(this, new ObjectCollectionEditorControlSelectionChangedEventArgs(items));
            }
        }


        /// <summary>
        /// ObjectUpdated Event
        /// </summary>
        public event ObjectUpdatedEventHandler ObjectUpdated;
        /// <summary>
        /// Called when an object is updated.
        /// </summary>
        /// <param name="editedObject">The object that was edited.</param>
        /// <param name="listItem">The item being edited in the list.</param>
        /// <param name="type">How the item was updated, such as inline vs one at a time.</param>
        protected void OnObjectUpdated(object editedObject, ListViewItem listItem, ObjectUpdatedType type)
        {
            if (ObjectUpdated != null)
            {
                // The type argument tells handlers which path raised it: Initialization for each
                // element when a collection is assigned, Added, Deleted, Edit, and Resorted after
                // moves, drag reorders and duplication. Handlers can use the passed row to set a
                // per-row image from a custom image list.
                ObjectUpdated(this, new ObjectCollectionEditorControlObjectUpdatedEventArgs(editedObject, listItem, type));
            }
        }

        #endregion


        /// <summary>
        /// How to sort the columns.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(ColumnSortingOptions.None)]
        [Description("How to sort the columns.")]
        public ColumnSortingOptions ColumnSorting
        {
            get
            {

                return memberColumnSorting;
            }
            set
            {
                memberColumnSorting = value;
                // SetColumnSort applies the choice to the list only after load; a value from
                // CollectionOptionsAttribute, when present, wins over this property everywhere it
                // is read.
                SetColumnSort();
            }
        }
        /// <summary>
        /// Null unless the element type's CollectionOptionsAttribute marks column sorting as set;
        /// SetColumnSort, UpdateButtonVisibility and the context-menu handler all prefer it over
        /// memberColumnSorting.
        /// </summary>
        private Nullable<ColumnSortingOptions> memberColumnSortingFromAttribute;
        private ColumnSortingOptions memberColumnSorting = ColumnSortingOptions.None;

        /// <summary>
        /// Gets or sets the collection which is being edited
        /// </summary>
        [Category("Appearance")]
        [Browsable(false)]
        [DefaultValue(null)]
        [Description("Gets or sets the collection which is being edited")]
        public object SelectedCollection
        {
            get => memberSelectedCollection;
            set
            {
                if (value != null)
                {
                    // Both tests must pass: the runtime type must be a constructed generic type
                    // and implement IList, because SetupColumns and AddItem take its first generic
                    // argument as the element type. Example: List<Customer> is accepted, while
                    // Customer[] and ArrayList are rejected because neither is a generic type.
                    if (value.GetType().IsGenericType == false || !(value is IList))
                    {
                        throw new InvalidOperationException("The SelectedCollection must be of type IList and generically typed.");
                    }
                }
                memberSelectedCollection = value;

                // Columns, rows and ColumnDetails are cleared together even for null, since
                // SetupColumns appends to Columns and ColumnDetails in step and later code relies
                // on them matching by index.
                objectList.Columns.Clear();
                objectList.Items.Clear();
                objectList.ColumnDetails.Clear();
                if (value != null)
                {
                    SetupColumns();
                    // BeginUpdate and EndUpdate bracket the insertion loop so the ListView
                    // repaints once after all rows exist instead of once per element.
                    objectList.BeginUpdate();
                    foreach (object selectedObject in (IList)memberSelectedCollection)
                    {
                        // Rows are appended unselected in collection order, and each element then
                        // gets an ObjectUpdated event of type Initialization with its new row.
                        ListViewItem lvi = InsertIntoItemList(selectedObject, false);
                        OnObjectUpdated(selectedObject, lvi, ObjectUpdatedType.Initialization);
                    }
                    objectList.EndUpdate();
                }

                // The designer starts the toolbar and list disabled; both become usable only while
                // a collection is assigned, which keeps the toolbar actions away from a null
                // collection.
                toolbar.Enabled = objectList.Enabled = value != null;
            }
        }
        /// <summary>
        /// -1 means the attribute did not set a default sort column; SetColumnSort then uses
        /// DefaultSortedColumnIndex instead.
        /// </summary>
        private int memberDefaultSortedColumnIndexFromAttribute = -1;
        private Nullable<SortOrder> memberDefaultSortedColumnOrderFromAttribute;
        private object memberSelectedCollection;


        /// <summary>
        /// Gets or sets the index of the default sorted column (if -1 then will fall back to <see cref="CollectionOptionsAttribute"/> value)
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(-1)]
        [Description("Gets or sets the index of the default sorted column (if -1 then will fall back to CollectionOptionsAttribute value)")]
        public int DefaultSortedColumnIndex
        {
            get => memberDefaultSortedColumnIndex;
            set
            {
                // Used only under automatic sorting, and an attribute value above -1 overrides it;
                // if both are -1 the list's default column index is left unchanged.
                memberDefaultSortedColumnIndex = value;
                SetColumnSort();
            }
        }
        private int memberDefaultSortedColumnIndex = -1;

        /// <summary>
        /// The default sorted column order.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(SortOrder.Ascending)]
        [Description("The default sorted column order.")]
        public SortOrder DefaultSortedColumnOrder
        {
            get => memberDefaultSortedColumnOrder;
            set
            {
                // Applied as the list's default sort order only under automatic sorting, and only
                // when the attribute leaves the order unset.
                memberDefaultSortedColumnOrder = value;
                SetColumnSort();
            }
        }
        private SortOrder memberDefaultSortedColumnOrder = SortOrder.Ascending;


        /// <summary>
        /// Whether or not to allow column reorder
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Whether or not to allow column reorder")]
        public bool AllowColumnReorder
        {
            get => memberAllowColumnReorder;
            set
            {
                // SetColumnSort applies this to the list after load, unless the element type's
                // attribute sets its own reorder option.
                memberAllowColumnReorder = value;
                SetColumnSort();
            }
        }
        private bool memberAllowColumnReorder = true;
        private Nullable<bool> memberAllowColumnReorderFromAttribute;




        /// <summary>
        /// Gets or sets a custom image list to use instead of the default single image. You can hook ObjectUpdated to set the specific image.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("Gets or sets a custom image list to use instead of the default single image. You can hook ObjectUpdated to set the specific image.")]
        public System.Windows.Forms.ImageList CustomImageList
        {
            get { return memberCustomImageList; }
            set
            {
                // Reassigning SelectedCollection to itself rebuilds columns and rows so
                // SetupColumns picks up the new image list; it also clears the current selection
                // and raises Initialization events for every element again. With no collection
                // assigned it only clears the list.
                memberCustomImageList = value;
                SelectedCollection = SelectedCollection;
            }
        }
        private System.Windows.Forms.ImageList memberCustomImageList;

        /// <summary>
        /// The name of the save file in the Product's data folder to save the columns to.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The name of the save file in the Product's data folder to save the columns to.")]
        public string SaveFile
        {
            get
            {
                return memberSaveFile;
            }
            set
            {
                // Used by LoadSettings and SaveSettings as the settings file name, unless the
                // element type's CollectionOptionsAttribute supplies a non-blank JsonFile, which
                // takes precedence.
                memberSaveFile = value;
            }
        }
        private string memberSaveFile;
        private string memberSaveFileFromAttribute;



        /// <summary>
        /// The image to use for the list items.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("The image to use for the list items.")]
        public Image ListItemImage
        {
            get
            {
                return memberListItemImage;
            }
            set
            {
                memberListItemImage = value;
                // Like CustomImageList, this rebuilds the whole list by reassigning
                // SelectedCollection; the image is ignored while a custom image list is set.
                SelectedCollection = SelectedCollection;
            }
        }
        private Image memberListItemImage;








        private void SetColumnSort()
        {
            // Before OnLoad, or inside the designer, only the buttons are refreshed and the list's
            // sort settings stay untouched; OnLoad calls this method again once hasLoaded is true.
            if (hasLoaded == false || DesignMode)
            {
                UpdateButtonVisibility();
                return;
            }
            // The attribute's sorting option wins whenever it was set; otherwise the ColumnSorting
            // property decides.
            switch (memberColumnSortingFromAttribute.HasValue ? memberColumnSortingFromAttribute.Value : memberColumnSorting)
            {
                // Automatic sorting makes headers clickable. The attribute's column index replaces
                // the property's when above -1. Example: property 2 and attribute 0 sort by column
                // 0; property 2 and attribute -1 sort by column 2.
                case ColumnSortingOptions.AutomaticSort:
                    objectList.AutoSort = true;
                    objectList.HeaderStyle = ColumnHeaderStyle.Clickable;
                    int sort_col = memberDefaultSortedColumnIndex;
                    if (memberDefaultSortedColumnIndexFromAttribute > -1)
                    {
                        sort_col = memberDefaultSortedColumnIndexFromAttribute;
                    }
                    if (sort_col > -1)
                    {
                        objectList.AutoSortDefaultColumnIndex = sort_col;
                    }

                    SortOrder sort_default = memberDefaultSortedColumnOrder;
                    // The attribute's sort order applies only when it was set; otherwise
                    // DefaultSortedColumnOrder, ascending by default, is used.
                    if (memberDefaultSortedColumnOrderFromAttribute.HasValue)
                    {
                        sort_default = memberDefaultSortedColumnOrderFromAttribute.Value;
                    }
                    objectList.AutoSortDefaultSortOrder = sort_default;
                    // Sorting right away applies the new defaults to rows that are already
                    // present.
                    objectList.Sort();
                    break;
                // None and UserSort both turn off automatic sorting and make headers
                // non-clickable; UserSort differs only in UpdateButtonVisibility, which shows the
                // move buttons and enables drag reordering.
                case ColumnSortingOptions.None:
                case ColumnSortingOptions.UserSort:
                    objectList.AutoSort = false;
                    objectList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                    break;
                // Any other value leaves the list's sorting settings as they were.
                default:
                    break;
            }

            // Column reordering follows the same precedence: an attribute value, when set,
            // replaces AllowColumnReorder.
            bool reorder = memberAllowColumnReorder;
            if (memberAllowColumnReorderFromAttribute.HasValue)
            {
                reorder = memberAllowColumnReorderFromAttribute.Value;
            }
            objectList.AllowColumnReorder = reorder;
            UpdateButtonVisibility();
        }

        protected override void OnLoad(EventArgs e)
        {
            // hasLoaded must be set before SetColumnSort, otherwise the call would only refresh
            // buttons and the sort settings would never reach the list.
            hasLoaded = true;
            SetColumnSort();

            // Handlers get an initial SelectionChanged even though the user has not selected
            // anything yet.
            OnSelectionChanged(objectList.SelectedItems.Cast<ListViewItem>().ToList());
            // The designer leaves Panel2 expanded, so this reapplies EditInline once the control
            // is loaded; base.OnLoad runs last so Load handlers see the final layout.
            splitter.Panel2Collapsed = !memberEditInline;
            this.Materialize();
            base.OnLoad(e);
        }

        private bool hasLoaded = false;

        public ObjectCollectionEditorControl()
        {
            InitializeComponent();
            // Running this after InitializeComponent replaces the designer's states with the
            // member defaults, for example hiding the move arrows while sorting is None.
            this.UpdateButtonVisibility();
        }

        /// <summary>
        /// True while SetupColumns adds columns and loads settings, so ColumnOptionChanged events
        /// raised by that work do not call SaveSettings.
        /// </summary>
        private bool building = false;

        private void SetupColumns()
        {
            // Requires memberSelectedCollection to be non-null and generic; the SelectedCollection
            // setter checks both before calling this.
            building = true;
            Type baseType = memberSelectedCollection.GetType();
            IList collection = (IList)memberSelectedCollection;
            // The first generic argument is taken as the element type that supplies columns,
            // options and images.
            Type underlyingType = baseType.GetGenericArguments()[0];
            columnItems.Clear();

            var properties = underlyingType.GetProperties(BindingFlags.FlattenHierarchy | BindingFlags.Public | BindingFlags.Instance);
            foreach (var property in properties)
            {
                // Only readable public instance properties carrying a CollectionColumnAttribute
                // become columns; the column header is the property name unless the attribute
                // gives a Name.
                if (property.CanRead == false) continue;
                AttributesHelperCollection attrsProp = new AttributesHelperCollection(property);
                var attr = attrsProp.GetFirstAttribute<CollectionColumnAttribute>();
                if (attr == null) continue;
                CollectionColumnItem item = new CollectionColumnItem();
                item.IsProperty = true;
                item.Property = property;
                item.DisplayName = property.Name;
                item.SortOrder = attr.SortOrder;
                item.Width = attr.Width;
                item.Formatter = attrsProp.GetFirstAttribute<ColumnFormatterAttribute>();
                if (attr.Name != null)
                {
                    item.DisplayName = attr.Name;
                }
                columnItems.Add(item);
            }
            var fields = underlyingType.GetFields(BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.Instance);
            foreach (var field in fields)
            {
                // Public instance fields are handled the same way, except that readonly and const
                // fields are skipped.
                if (field.IsInitOnly || field.IsLiteral) continue;
                AttributesHelperCollection attrsProp = new AttributesHelperCollection(field);
                var attr = attrsProp.GetFirstAttribute<CollectionColumnAttribute>();
                if (attr == null) continue;
                CollectionColumnItem item = new CollectionColumnItem();
                item.IsProperty = false;
                item.Field = field;
                item.SortOrder = attr.SortOrder;
                item.Width = attr.Width;
                item.DisplayName = field.Name;
                item.Formatter = attrsProp.GetFirstAttribute<ColumnFormatterAttribute>();
                if (attr.Name != null)
                {
                    item.DisplayName = attr.Name;
                }
                columnItems.Add(item);
            }
            // Columns are ordered by the attribute's SortOrder; List.Sort is not stable, so
            // members sharing a SortOrder value may appear in either order.
            columnItems.Sort(delegate (CollectionColumnItem a,
                CollectionColumnItem b)
            {
                // sort the columns
                return a.SortOrder.CompareTo(
                    b.SortOrder);

            });
            // With no attributed members, a single column showing the element's ToString result is
            // added, 200 pixels wide and headed by the type name. Example: for List<string>, none
            // of string's properties carry the attribute, so the single column is headed "String".
            if (columnItems.Count == 0)
            {
                // handle to string primary column

                CollectionColumnItem to_string_item = new CollectionColumnItem();
                to_string_item.IsToString = true;

                to_string_item.Width = 200;
                to_string_item.DisplayName = underlyingType.Name;
                columnItems.Add(to_string_item);
            }

            // Each column gets a header and a ColumnDetails entry in the same position, with
            // DisplayIndex set to its position in the sorted list.
            int dispIdx = 0;
            foreach (CollectionColumnItem ci in columnItems)
            {
                var listHeader = new System.Windows.Forms.ColumnHeader();
                listHeader.DisplayIndex = dispIdx;
                listHeader.Text = ci.DisplayName;
                listHeader.Width = ci.Width;
                ColumnHeaderDetails details = new ColumnHeaderDetails();
                details.SortType = ci.SortDataType;
                this.objectList.ColumnDetails.Add(details);
                this.objectList.Columns.Add(listHeader);
                dispIdx++;
            }
            // Type-level options come from the element type's own CollectionOptionsAttribute;
            // these values are only replaced when the attribute is present.
            var attrs = new AttributesHelperCollection(underlyingType.GetCustomAttributes(true));
            CollectionOptionsAttribute opts = attrs.GetFirstAttribute<CollectionOptionsAttribute>();
            if (opts != null)
            {
                memberSaveFileFromAttribute = opts.JsonFile;
                // Each option overrides the property only when its matching set flag is true;
                // otherwise the field goes back to -1 or null so the property applies.
                memberDefaultSortedColumnIndexFromAttribute = opts.defaultSortedColumnIndexSet ? opts.DefaultSortedColumnIndex : -1;
                memberDefaultSortedColumnOrderFromAttribute = opts.defaultSortedColumnOrderSet ? (SortOrder?)opts.DefaultSortedColumnOrder : null;
                memberAllowColumnReorderFromAttribute = opts.allowColumnReorderSet ? (bool?)opts.AllowColumnReorder : null;
                memberColumnSortingFromAttribute = opts.columnSortingOptionsSet ? (ColumnSortingOptions?)opts.ColumnSortingOptions : null;
            }

            // Image priority: CustomImageList first, then ListItemImage, then the attribute's
            // DefaultItemImageRef, falling back to the error image when the attribute exists but
            // gives no usable image. With no attribute and no image, rows get no small image list
            // at all.
            if (memberCustomImageList != null)
            {
                objectList.SmallImageList = memberCustomImageList;
            }
            else
            {
                objectList.SmallImageList = null;
                // The built-in image list is emptied on each rebuild because every row uses
                // ImageIndex 0, so it must hold exactly the one current image.
                imageList.Images.Clear();

                if (memberListItemImage != null)
                {
                    imageList.Images.Add(memberListItemImage);
                    objectList.SmallImageList = imageList;
                }
                else
                {
                    if (opts != null)
                    {
                        Image img = null;
                        if (opts.DefaultItemImageRef.Populated())
                        {
                            var i = (ImageRef)opts.DefaultItemImageRef;
                            // The attribute's image reference is converted through ImageRef and
                            // resized with 16 before being cast to an Image for the list.
                            img = (Image)i.Resize(16);
                        }
                        if (img == null)
                        {
                            img = (Image)(ImageRef)"16;Error";
                        }
                        imageList.Images.Add(img);
                        objectList.SmallImageList = imageList;
                    }
                }
            }

            // Saved column settings are loaded while building is still true, then the sort
            // settings are applied on top of the freshly loaded columns before building is
            // cleared.
            LoadSettings();
            SetColumnSort();
            building = false;
        }

        /// <summary>
        /// Positions in this list match subitem indexes in every row, which UpdateItem depends on
        /// when it writes values by position.
        /// </summary>
        private List<CollectionColumnItem> columnItems = new List<CollectionColumnItem>();



        private void UpdateButtonVisibility()
        {
            this.addButton.Visible = memberShowAddButton;
            this.deleteButton.Visible = memberShowDeleteButton;
            // The edit button is hidden in inline mode, where the right panel replaces the dialog;
            // delete and edit are enabled only while the list has a selection, and edit also needs
            // AllowEditing.
            this.editButton.Visible = memberShowEditButton && memberEditInline == false;


            this.deleteButton.Enabled = this.objectList.HasSelection;
            this.editButton.Enabled = this.objectList.HasSelection && memberAllowEditing;

            // custom buttons

            // custom button 1
            this.customButton1.Enabled = memberCustomButton1Enabled;
            this.customButton1.Visible = memberCustomButton1Visible;
            this.customButton1.Text = memberCustomButton1Text;
            this.customButton1.DisplayStyle = memberCustomButton1Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;

            // custom button 2
            this.customButton2.Enabled = memberCustomButton2Enabled;
            this.customButton2.Visible = memberCustomButton2Visible;
            this.customButton2.Text = memberCustomButton2Text;
            this.customButton2.DisplayStyle = memberCustomButton2Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;

            // custom button 3
            this.customButton3.Enabled = memberCustomButton3Enabled;
            this.customButton3.Visible = memberCustomButton3Visible;
            this.customButton3.Text = memberCustomButton3Text;
            this.customButton3.DisplayStyle = memberCustomButton3Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;

            // custom button 4
            this.customButton4.Enabled = memberCustomButton4Enabled;
            this.customButton4.Visible = memberCustomButton4Visible;
            this.customButton4.Text = memberCustomButton4Text;
            this.customButton4.DisplayStyle = memberCustomButton4Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;

            // separator
            ColumnSortingOptions sortOpt = memberColumnSortingFromAttribute.HasValue ? memberColumnSortingFromAttribute.Value : memberColumnSorting;
            // The separator shows only when something sits on each side of it. Example: only Add
            // shown plus custom button 2 visible gives a separator; all standard buttons hidden
            // with sorting None hides it even with custom buttons visible.
            this.separator.Visible =
                (memberShowAddButton ||
                memberShowDeleteButton ||
                memberShowEditButton ||
                sortOpt == ColumnSortingOptions.UserSort) &&
                (memberCustomButton1Visible ||
                memberCustomButton2Visible ||
                memberCustomButton3Visible ||
                memberCustomButton4Visible);

            // up/down

            this.moveUp.Enabled = this.objectList.CanMoveUp;
            this.moveDown.Enabled = this.objectList.CanMoveDown;
            // The chained assignment makes user sorting control three things at once: both arrow
            // buttons' visibility and the list's drag-and-drop reordering.
            this.moveDown.Visible = this.moveUp.Visible = objectList.AutoDragDropReorder = sortOpt == ColumnSortingOptions.UserSort;

            // The separator before the arrows appears only under user sorting and when at least
            // one of Add, Delete or Edit is shown.
            this.separatorUpDown.Visible =
                 (memberShowAddButton ||
                 memberShowDeleteButton ||
                 memberShowEditButton) &&
                 sortOpt == ColumnSortingOptions.UserSort;
        }

        // Inserts the item into the list view.
        // Returns the newly added item.
        private ListViewItem InsertIntoItemList(object item, bool select, int index = -1)
        {
            // An index of -1 appends the row after all existing rows.
            if (index == -1)
            {
                index = objectList.Items.Count;
            }
            var lvItem = new ListViewItem();
            lvItem.Tag = item;

            // A new ListViewItem already has one subitem for its text, so adding one empty subitem
            // per remaining column gives exactly one per column. Example: 3 columns add 2, for a
            // total of 3 subitems that UpdateItem then fills.
            for (int i = 1; i < columnItems.Count; i++)
            {
                lvItem.SubItems.Add("");
            }
            this.UpdateItem(lvItem);
            // Every row uses image 0, which is the single image SetupColumns placed in the image
            // list.
            lvItem.ImageIndex = 0;
            objectList.Items.Insert(index, lvItem);

            // With select true the previous selection is cleared, the new row is selected and
            // scrolled into view; this also raises SelectedIndexChanged, refreshing buttons and
            // the inline editor.
            if (select)
            {
                objectList.SelectedItems.Clear();
                lvItem.Selected = true;
                lvItem.EnsureVisible();
            }
            return lvItem;
        }

        /// <summary>
        /// Call UpdateItem to update the subitem list for the <paramref name="listItem"/> with the current values.
        /// </summary>
        /// <param name="listItem">The List Item to update.</param>
        public void UpdateItem(ListViewItem listItem)
        {
            // Reads the element from the row's Tag and rewrites each subitem text by column
            // position; the row must already have at least as many subitems as there are columns.
            object item = listItem.Tag;
            int cnt = 0;
            foreach (CollectionColumnItem ci in columnItems)
            {
                var subItem = listItem.SubItems[cnt];
                subItem.Text = GetValuePrepared(ci, item);
                cnt++;
            }
        }

        private string GetValuePrepared(CollectionColumnItem column, object item)
        {
            // A column's formatter takes precedence over all built-in rules and receives null
            // values too, along with the whole element.
            var value = column.GetValue(item);
            if (column.Formatter != null)
            {
                return column.Formatter.Format(value, item);
            }

            if (value == null)
            {
                // return empty string for null values.
                return "";
            }
            if (value is string)
            {
                return value as string;
            }
            // Lists of strings are summarized: one entry shows itself, none shows "[None]", more
            // are joined from the first four. Example: a, b, c gives "a, b, c"; a to e gives "a,
            // b, c, d, *".
            if (value is List<string>)
            {
                var items = value as List<string>;
                if (items.Count == 1)
                {
                    return items[0];
                }
                if (items.Count == 0)
                {
                    return "[None]";
                }
                return string.Join(", ", items.Take(4).ToList()) + (items.Count > 4 ? ", *" : "");
            }
            if (value is DateTime)
            {
                // Dates show only the date part, in the current culture's short date format.
                return ((DateTime)value).ToShortDateString();
            }
            if (value is Boolean)
            {
                return ((Boolean)value).ToString();
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Adds a new item to the collection based on the <see cref="AddMode"/> setting.
        /// </summary>
        public void AddItem()
        {
            // Requires an assigned collection; the element type needs a public parameterless
            // constructor for Activator.CreateInstance.
            if (memberShowAddButton == false) return;
            Type baseType = memberSelectedCollection.GetType();
            if (baseType.IsGenericType)
            {

                IList collection = (IList)memberSelectedCollection;
                var newObject = Activator.CreateInstance(baseType.GetGenericArguments()[0]);

                ListViewItem item = null;
                // In EditBeforeAdded mode the dialog runs before anything is inserted; any result
                // other than OK discards the new object without touching the list or the
                // collection.
                if (AddMode == ObjectCollectionEditorControlAddMode.EditBeforeAdded)
                {
                    using (ObjectEditorDialog dialog = new ObjectEditorDialog())
                    {
                        dialog.Collection = (IList)memberSelectedCollection;
                        dialog.SelectedObject = newObject;
                        var result = dialog.ShowDialog(this.FindForm());
                        // Reactivating the owning form after the modal dialog closes returns focus
                        // to the window hosting this control.
                        this.FindForm().Activate();
                        if (result != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }

                // The row is inserted at the end and selected before the object enters the
                // collection.
                item = InsertIntoItemList(newObject, true);

                // In AutoEdit mode the object is already listed, so the dialog result is ignored
                // and the row is refreshed afterwards regardless. Other modes add the default
                // object without a dialog.
                if (AddMode == ObjectCollectionEditorControlAddMode.AutoEdit)
                {
                    using (ObjectEditorDialog dialog = new ObjectEditorDialog())
                    {
                        dialog.Collection = (IList)memberSelectedCollection;
                        dialog.SelectedObject = newObject;
                        dialog.ShowDialog(this.FindForm());
                        this.FindForm().Activate();
                        this.UpdateItem(item);
                    }
                }

                // The new object is appended to the end of the collection, matching the row
                // appended at the end of the list.
                collection.Add(newObject);

                OnObjectUpdated(newObject, item, ObjectUpdatedType.Added);
            }
        }

        /// <summary>
        /// Deletes the <see cref="ListViewEx.FirstSelectedItem"/>.
        /// </summary>
        public void DeleteItems()
        {
            // Acts on every selected row, despite the summary naming only the first.
            if (memberShowDeleteButton == false) return;
            IList collection = (IList)memberSelectedCollection;
            if (objectList.HasSelection)
            {
                if (this.AskBeforeDeleting)
                {
                    // One selected row names its text in the prompt; several give a count instead.
                    // Example: three selected rows ask about "the 3 selected items".
                    string question = "Are you sure you want to delete the selected item: '" + objectList.FirstSelectedItem.Text + "'?";
                    if (objectList.SelectedItems.Count > 1)
                    {
                        question = "Are you sure you want to delete the " + objectList.SelectedItems.Count.ToString() + " selected items?";
                    }
                    // Only an explicit No cancels; Yes proceeds to removal.
                    if (MessageBox.Show(question, "Delete Item(s)", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                objectList.BeginUpdate();
                foreach (ListViewItem entry in objectList.SelectedItems)
                {
                    var entry_item = entry.Tag;
                    // IList.Remove removes the first element equal to the row's Tag, then the row
                    // leaves the list and Deleted is raised with the removed row and its element.
                    collection.Remove(entry_item);
                    objectList.RemoveItemSelectNext(entry);
                    OnObjectUpdated(entry.Tag, entry, ObjectUpdatedType.Deleted);
                }
                objectList.EndUpdate();
            }
        }

        /// <summary>
        /// Edits the <see cref="ListViewEx.FirstSelectedItem"/>.
        /// </summary>
        public void EditItem()
        {
            // Returns without effect when editing is disallowed or when inline mode is on, since
            // the right panel is the editor then.
            if (memberAllowEditing == false) return;
            if (memberEditInline) return;
            if (objectList.HasSelection)
            {
                using (ObjectEditorDialog dialog = new ObjectEditorDialog())
                {
                    dialog.Collection = (IList)memberSelectedCollection;
                    dialog.SelectedObject = objectList.FirstSelectedItem.Tag;
                    // The dialog edits the Tag object itself; only an OK result refreshes the row
                    // text and raises an Edit event.
                    var result = dialog.ShowDialog(this.FindForm());
                    if (result == DialogResult.OK)
                    {
                        this.FindForm().Activate();
                        UpdateItem(objectList.FirstSelectedItem);
                        OnObjectUpdated(objectList.FirstSelectedItem.Tag, objectList.FirstSelectedItem, ObjectUpdatedType.Edit);
                    }
                    this.FindForm().Activate();
                }
            }

        }

        public void MoveUp()
        {
            // Expects at least one selected row, because FirstSelectedItem is dereferenced right
            // after the move. ObjectUpdated is raised before ReindexCollection, so handlers still
            // see the collection in its previous order.
            objectList.MoveSelectedItemsUp();
            OnObjectUpdated(objectList.FirstSelectedItem.Tag, objectList.FirstSelectedItem, ObjectUpdatedType.Resorted);
            ReindexCollection();
        }

        public void MoveDown()
        {
            // Mirrors MoveUp: the list moves the selection, Resorted is raised for the first
            // selected row, then the collection is rebuilt from the new row order.
            objectList.MoveSelectedItemsDown();
            OnObjectUpdated(objectList.FirstSelectedItem.Tag, objectList.FirstSelectedItem, ObjectUpdatedType.Resorted);
            ReindexCollection();
        }

        /// <summary>
        /// Invokes the Custom Button at <paramref name="index"/> and calls the corresponding event.
        /// </summary>
        /// <param name="index">The index of the custom button.</param>
        public void InvokeCustomButton(int index)
        {
            // Indexes 0 to 3 map to custom buttons 1 to 4; anything else throws before the switch,
            // so its default branch is never reached.
            if (index < 0 || index > 3)
            {
                throw new ArgumentOutOfRangeException("index", index, "The parameter: index must be between 0 and 3 inclusive.");
            }
            switch (index)
            {
                case 0:
                    this.OnCustomButton1Click(objectList.SelectedItems.Cast<ListViewItem>().ToList());
                    break;
                case 1:
                    this.OnCustomButton2Click(objectList.SelectedItems.Cast<ListViewItem>().ToList());
                    break;
                case 2:
                    this.OnCustomButton3Click(objectList.SelectedItems.Cast<ListViewItem>().ToList());
                    break;
                case 3:
                    this.OnCustomButton4Click(objectList.SelectedItems.Cast<ListViewItem>().ToList());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Saves settings of the Columns to a file in the application settings folder. 
        /// </summary>
        public void SaveSettings()
        {
            // Nothing is saved while columns are being built or before the control has loaded.
            if (building == true) return;
            if (this.hasLoaded == false) return;
            string filename = this.memberSaveFile;
            // A non-blank JsonFile from the element type's attribute replaces SaveFile; when
            // Populated reports false for the resulting name, nothing is written.
            if (string.IsNullOrWhiteSpace(memberSaveFileFromAttribute) == false)
            {
                filename = memberSaveFileFromAttribute;
            }
            if (filename.Populated())
            {
                this.objectList.SaveToApplicationSettings(filename);
            }
        }

        /// <summary>
        /// Loads the settings of the Columns from a file in the application settings folder.
        /// </summary>
        public void LoadSettings()
        {
            // Resolves the file name exactly like SaveSettings but has no load or building check,
            // so SetupColumns can call it before the control is shown.
            string filename = this.memberSaveFile;
            if (string.IsNullOrWhiteSpace(memberSaveFileFromAttribute) == false)
            {
                filename = memberSaveFileFromAttribute;
            }
            if (filename.Populated())
            {
                this.objectList.LoadFromApplicationSettings(filename);
            }
        }

        /// <summary>
        /// Reorders the current selected object to reflect the changes applied in visually sorting.
        /// </summary>
        public void ReindexCollection()
        {
            // Rebuilds the collection from the rows: it is cleared and every Tag is added back in
            // display order. Example: rows showing B, A, C leave the collection as B, A, C. The
            // same object instances are re-added, so references held elsewhere stay valid.
            IList collection = (IList)memberSelectedCollection;
            collection.Clear();
            foreach (ListViewItem item in objectList.Items)
            {
                collection.Add(item.Tag);
            }
        }

        /// <summary>
        /// Gets all the selected objects in an array.
        /// </summary>
        /// <returns>An array of the selected objects.</returns>
        public object[] GetSelectedObjects()
        {
            // Returns the Tag objects in the order SelectedItems enumerates them; an empty array
            // when nothing is selected.
            List<object> selObjs = new List<object>();
            foreach (ListViewItem lvi in objectList.SelectedItems)
            {
                selObjs.Add(lvi.Tag);
            }
            return selObjs.ToArray();
        }

        /// <summary>
        /// Sets the selected objects (if such items exist in the current collection)
        /// </summary>
        /// <param name="items"></param>
        public void SetSelectedObjects(params object[] items)
        {
            // Clears the selection first, then selects every row whose Tag matches one of the
            // given objects; objects without a row are ignored.
            this.objectList.SelectedItems.Clear();
            foreach (var item in items)
            {
                var lvis = this.objectList.FindItemsWithTag(item);
                foreach (var lvi in lvis)
                {
                    lvi.Selected = true;
                }
            }
        }

        public void ClearSelectedObjects()
        {
            this.objectList.SelectedItems.Clear();
        }

        private void UpdateObjectEditor()
        {
            // Only acts in inline mode; with no selection the selected object is null, so the
            // editor is cleared and the placeholder panel is shown.
            if (this.EditInline)
            {
                var sel = objectList.FirstSelectedItem?.Tag;
                using (new LockWindowUpdates(this))
                {
                    // The placeholder panel and the editor share the same bounds, and the
                    // placeholder sits in front, so showing it hides the editor; both changes
                    // happen inside a LockWindowUpdates scope that ends afterwards.
                    noObjectPanel.Visible = sel == null;
                    objectEditor.SelectedObject = sel;
                }
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            this.AddItem();
        }

        private void objectList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Buttons and the inline editor are refreshed before SelectionChanged is raised, so
            // handlers already see the new object in the editor.
            this.UpdateButtonVisibility();
            UpdateObjectEditor();
            this.OnSelectionChanged(objectList.SelectedItems.Cast<ListViewItem>().ToList());
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            this.DeleteItems();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            this.EditItem();
        }

        private void objectList_DoubleClick(object sender, EventArgs e)
        {
            this.EditItem();
        }

        private void objectList_ItemDeleted(object sender, EventArgs e)
        {
            // Routing through the delete button handler means ShowDeleteButton and
            // AskBeforeDeleting apply to this path too.
            deleteButton_Click(null, null);
        }

        private void moveUp_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void moveDown_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        private void customButton1_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(0);
        }

        private void customButton2_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(1);
        }

        private void customButton3_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(2);
        }

        private void customButton4_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(3);
        }

        private void objectList_ColumnOptionChanged(object sender, EventArgs e)
        {
            // These guards repeat the checks in SaveSettings, keeping column changes during build
            // or before load from being written.
            if (hasLoaded == false) return;
            if (building == true) return;
            SaveSettings();
        }

        private void objectList_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert adds an item through the same path as the Add button, so AddMode and
            // ShowAddButton apply.
            if (e.KeyCode == Keys.Insert)
            {
                AddItem();
            }
        }

        private void objectEditor_FieldChanged(object sender, ObjectEditorControlFieldChangedEventArgs e)
        {
            // Each field change commits the editor's values at once, then refreshes the first
            // selected row and raises Edit for the edited object; a selection is expected because
            // FirstSelectedItem is dereferenced.
            objectEditor.Save();

            UpdateItem(objectList.FirstSelectedItem);
            OnObjectUpdated(e.SelectedObject,
                            objectList.FirstSelectedItem,
                            ObjectUpdatedType.Edit);
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Every item's state is recomputed each time the menu opens, so property changes made
            // since the last opening take effect here.
            this.addToolStripMenuItem.Visible = this.memberShowAddButton;
            this.deleteToolStripMenuItem.Visible = this.memberShowDeleteButton;
            // Duplicate appears only when a duplication method is chosen and a row is selected.
            this.dupeMenuItem.Visible = memberDuplicationMethod != ObjectCollectionEditorControlDuplicationMethod.None && objectList.HasSelection;
            // The Edit item's visibility follows ShowEditButton only; in inline mode EditItem
            // returns without opening a dialog.
            this.editToolStripMenuItem.Visible = this.memberShowEditButton;

            this.deleteToolStripMenuItem.Enabled = this.objectList.HasSelection;
            this.editToolStripMenuItem.Enabled = objectList.HasSelection && memberAllowEditing;

            // custom buttons

            // custom button 1
            this.customButton1ToolStripMenuItem.Enabled = memberCustomButton1Enabled;
            this.customButton1ToolStripMenuItem.Visible = memberCustomButton1Visible;
            this.customButton1ToolStripMenuItem.Text = memberCustomButton1Text;

            // custom button 2
            this.customButton2ToolStripMenuItem.Enabled = memberCustomButton2Enabled;
            this.customButton2ToolStripMenuItem.Visible = memberCustomButton2Visible;
            this.customButton2ToolStripMenuItem.Text = memberCustomButton2Text;

            // custom button 3
            this.customButton3ToolStripMenuItem.Enabled = memberCustomButton3Enabled;
            this.customButton3ToolStripMenuItem.Visible = memberCustomButton3Visible;
            this.customButton3ToolStripMenuItem.Text = memberCustomButton3Text;

            // custom button 4
            this.customButton4ToolStripMenuItem.Enabled = memberCustomButton4Enabled;
            this.customButton4ToolStripMenuItem.Visible = memberCustomButton4Visible;
            this.customButton4ToolStripMenuItem.Text = memberCustomButton4Text;

            // separator
            ColumnSortingOptions sortOpt = memberColumnSortingFromAttribute.HasValue ? memberColumnSortingFromAttribute.Value : memberColumnSorting;
            // The top separator shows when any standard item is visible or user sorting is on; the
            // move items themselves appear only under user sorting.
            this.topSeparator.Visible =
                memberShowAddButton ||
                memberShowDeleteButton ||
                memberShowEditButton ||
                dupeMenuItem.Visible ||
                sortOpt == ColumnSortingOptions.UserSort;

            // up/down

            this.moveUpToolStripMenuItem.Enabled = this.objectList.CanMoveUp;
            this.moveDownToolStripMenuItem.Enabled = this.objectList.CanMoveDown;
            this.moveDownToolStripMenuItem.Visible = this.moveUpToolStripMenuItem.Visible = sortOpt == ColumnSortingOptions.UserSort;

            // The lower separator appears only when at least one custom item is visible.
            menuSeparator.Visible = customButton1ToolStripMenuItem.Visible || customButton2ToolStripMenuItem.Visible || customButton3ToolStripMenuItem.Visible || customButton4ToolStripMenuItem.Visible;
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteItems();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditItem();
        }

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveDown();
        }

        private void customButton1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(0);
        }

        private void customButton2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(1);
        }

        private void customButton3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(2);
        }

        private void customButton4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InvokeCustomButton(3);
        }

        private void dupeMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem currentItem = objectList.FirstSelectedItem;
            if (currentItem != null)
            {
                // Only the first selected row is duplicated, even when several are selected.
                object asItem = currentItem.GetTag<object>();
                if (asItem != null)
                {
                    // The Serializable check runs before the method is chosen, so an element type
                    // without that mark cannot be duplicated with AssistedDeepCopy either.
                    if (asItem.GetType().IsSerializable == false)
                    {
                        MessageBox.Show("Could not serialize object of type: " + asItem.GetType().FullName + ". It is not marked as serializable. Duplicate unavailable for this list.", "Cannot Duplicate");
                        return;
                    }

                    object dupe = null;
                    // AssistedDeepCopy asks the DeepCopier and BinarySerializedCopy round-trips the
                    // object through the binary formatter. Any other method leaves dupe null, and
                    // the click does nothing more.
                    switch (memberDuplicationMethod)
                    {
                        case ObjectCollectionEditorControlDuplicationMethod.BinarySerializedCopy:
                            using (var stream = new System.IO.MemoryStream())
                            {
                                // Serializing into memory, rewinding to position 0 and
                                // deserializing yields a new object graph with no references
                                // shared with the original.
                                var formatter = Serialize.NewBinaryFormatter();
                                formatter.Serialize(stream, asItem);
                                stream.Position = 0;
                                dupe = formatter.Deserialize(stream);
                            }
                            break;
                        case ObjectCollectionEditorControlDuplicationMethod.AssistedDeepCopy:
                            if (_DeepCopier == null)
                            {
                                MessageBox.Show("Dev: Duplication method was set to AssistedDeepCopy, yet no DeepCopier function was supplied..");
                                return;
                            }
                            dupe = _DeepCopier(asItem);
                            break;
                        default:
                            break;
                    }
                    // The copy is inserted directly below the original and selected. Example:
                    // duplicating the row at index 2 places the copy at index 3; ReindexCollection
                    // then puts it at the same position in the collection, and the event raised is
                    // Resorted rather than Added.
                    if (dupe != null)
                    {
                        this.InsertIntoItemList(dupe, true, currentItem.Index + 1);
                        ReindexCollection();
                        OnObjectUpdated(objectList.FirstSelectedItem?.Tag, objectList.FirstSelectedItem, ObjectUpdatedType.Resorted);
                    }
                }
            }
        }

        private void objectList_ItemsReordered(object sender, EventArgs e)
        {
            // Raised by ListViewEx after drag-and-drop reordering, which is only enabled under
            // user sorting; the collection is rebuilt to match the new row order before Resorted
            // is raised.
            this.ReindexCollection();
            OnObjectUpdated(objectList.FirstSelectedItem?.Tag, objectList.FirstSelectedItem, ObjectUpdatedType.Resorted);
        }

        /// <summary>
        /// The designer sets the initial toolbar and picture box images through this provider using
        /// ImageRef strings, which the image setters above reuse when given null.
        /// </summary>
        private IconographyProvider iconography;
    }
}
