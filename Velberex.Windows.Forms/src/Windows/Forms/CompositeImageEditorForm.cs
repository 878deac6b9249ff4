/*
 * Shows a composite image editor in a dialog and returns the reference the user builds. The
 * constructor saves the three IconographyCache caching flags and turns them off, and FormClosed
 * puts them back. Each change in the editor is copied into Result, whose setter also keeps the
 * text after the first semicolon for ResultWithoutSize. OK and Cancel set DialogResult and close.
 */
using System;
using System.Windows.Forms;
using Velberex.Windows.Forms;

namespace Velberex.Windows.Forms {

    public partial class CompositeImageEditorForm : MaterialForm {
        private CompositeEditorOptions editorOptions;
        private ImageRef? result;

        public CompositeImageEditorForm() {
            InitializeComponent();
            // Keep the current flags so that closing the form can put them back exactly as they
            // were.
            originalCacheCompositedImages = IconographyCache.CacheCompositedImages;
            originalCachePngs = IconographyCache.CachePNGs;
            originalCacheSvgs = IconographyCache.CacheSVGs;
            IconographyCache.CacheCompositedImages = false;
            IconographyCache.CachePNGs = false;
            IconographyCache.CacheSVGs = false;
        }

        public CompositeImageEditorForm(ImageRef initialValue) : this() {
            editor.Result = initialValue;
        }

        public CompositeImageEditorForm(string initialValue) : this() {
            editor.Result = (ImageRef)initialValue;
        }

        public CompositeImageEditorForm(int widthHint, int heightHint) : this() {
            // A square hint such as 32 by 32 gives "32", while 32 by 16 gives "32,16".
            editor.Result = widthHint == heightHint ? (ImageRef)$"{widthHint}" : (ImageRef)$"{widthHint},{heightHint}";
        }

        private bool originalCacheCompositedImages;
        private bool originalCachePngs;
        private bool originalCacheSvgs;

        public CompositeEditorOptions EditorOptions {
            get { return editorOptions; }
            set {
                editorOptions = value;
                editor.HideRecentTab = editorOptions.HasFlag(CompositeEditorOptions.HideRecent);
            }
        }

        public ImageRef? Result {
            get {
                return result;
            }
            set {
                result = value;
                // A null Result is passed to the editor as an ImageRef made from a null string.
                editor.Result = result ?? (ImageRef)(string)null;
                if (result is not null && result != (ImageRef)(string)null) {
                    // For "16;Monitor:0,-12,100" the part after the first semicolon,
                    // "Monitor:0,-12,100", is kept; a reference without a semicolon leaves
                    // resultWithoutSize null.
                    if (result.Value.Reference.Contains(";")) {
                        int startIndex = result.Value.Reference.IndexOf(";", StringComparison.OrdinalIgnoreCase) + 1;
                        ReadOnlySpan<char> span = result.Value.Reference.AsSpan(startIndex);
                        resultWithoutSize = span.ToString();
                        return;
                    }
                }
                resultWithoutSize = null;
                return;
            }
        }

        private string? resultWithoutSize = null;

        public ImageRef? ResultWithoutSize {
            get {
                return (ImageRef)resultWithoutSize;
            }
        }

        private void CompositeImageEditorForm_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Runs whether the form was closed by OK, Cancel or otherwise.
        /// </summary>
        private void CompositeImageEditorForm_FormClosed(object sender, FormClosedEventArgs e) {
            IconographyCache.CacheCompositedImages = originalCacheCompositedImages;
            IconographyCache.CachePNGs = originalCachePngs;
            IconographyCache.CacheSVGs = originalCacheSvgs;
        }

        private void footer_OkClicked(object sender, EventArgs e) {
            ImageRef cur = editor.GetCurrentContextualImageRef();
            // A current reference of two characters or fewer counts as empty and clears Result; a
            // longer one adds Result to the recent list and saves that list.
            if (cur != (ImageRef)(string)null && cur.ToString().Length > 2) {
                editor.AddRecent(Result.HasValue ? (string)Result.Value : null, 256, false);
                editor.SaveRecent();
            }
            else {
                Result = null;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void footer_CancelClicked(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void editor_ResultChanged(object sender, EventArgs e) {
            Result = editor.Result;
        }
    }
}
