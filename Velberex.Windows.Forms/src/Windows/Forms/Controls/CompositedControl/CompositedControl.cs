/*
 * Places child controls side by side in one row: the left list first, then the optional middle
 * control, then the right list, each starting where the previous one ends. The three properties
 * only store references. Controls are added and moved only when RecalculateControlPositions runs,
 * so it must be called again after the lists or sizes change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Velberex.Windows.Forms.Controls.CompositedControl
{
    public partial class CompositedControl : UserControl
    {
        private List<Control> _leftControls = new List<Control>(); // 左側にレイアウトするコントロールのリスト
        private List<Control> _rightControls = new List<Control>(); // 右側にレイアウトするコントロールのリスト
        private Control? _middleControl; // 中央にレイアウトするコントロール

        public CompositedControl()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | 
                ControlStyles.UserPaint | 
                ControlStyles.ResizeRedraw, true);
        }
        /// <summary>
        /// Hidden from designer serialization, so this list is not written to designer code and has
        /// to be filled in code.
        /// </summary>
        [Category("Behavior"), Description(""), Browsable(true)]
        [DefaultValue(typeof(List<Control>), null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Control> LeftControls
        {
            get => _leftControls;
            set {
                _leftControls = value;
            }
        }
        [Category("Behavior"), Description(""), Browsable(true)]
        [DefaultValue(typeof(Control), null)]
        public Control? MiddleControl {
            get => _middleControl;
            set
            {
                // Only stores the reference; the control is placed on the next
                // RecalculateControlPositions call.
                _middleControl = value;
            }
        }
        [Category("Behavior"), Description(""), Browsable(true)]
        [DefaultValue(typeof(List<Control>), null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Control> RightControls
        {
            get => _rightControls;
            set {
                _rightControls = value;
            }
        }
        // コントロールの位置を再計算する
        public void RecalculateControlPositions()
        {
            // 左側のコントロールのレイアウト
            int left = 0;
            foreach (Control ctrl in LeftControls)
            {
                // The Contains check stops a control from being added twice when layout runs
                // repeatedly.
                if(!Controls.Contains(ctrl))
                    Controls.Add(ctrl); // レイアウト用のコントロールを追加
                // Only Left and Height are set, so Top and Width stay as they are. For example,
                // widths 40 and 60 put the second control at 40 and the next one at 100.
                ctrl.Left = left;
                ctrl.Height = Height;
                // 次のコントロールのために値を更新
                left += ctrl.Width;
            }

            // 中央のコントロールのレイアウト
            if(MiddleControl != null)
            {
                if (!Controls.Contains(MiddleControl))
                    Controls.Add(MiddleControl);
                // The middle control keeps its own width and does not stretch to fill the space
                // left over.
                MiddleControl.Left = left;
                MiddleControl.Height = Height;
                left += MiddleControl.Width;
            }

            // 右側のコントロールのレイアウト
            foreach (Control ctrl in RightControls)
            {
                if (!Controls.Contains(ctrl))
                    Controls.Add(ctrl);
                // Right controls continue the same running offset rather than aligning to the
                // right edge.
                ctrl.Left = left;
                ctrl.Height = Height;
                left += ctrl.Width;
            }
        }
    }
}
