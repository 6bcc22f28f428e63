/*
 * Exposes one row of series display settings as properties, each reading or writing a child
 * control that InitializeComponent creates. The dash-style combo stays empty until a list is
 * assigned to DashStyles, which fills it and selects the first entry. The name column starts at
 * zero width, so the name stays hidden until SeriesNameColumnWidth is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;

namespace CutomUI
{
    /// <summary>
    /// ユーザーが表示設定を編集するためのユーザーコントロール
    /// </summary>
    public partial class SeriesStyleControl : UserControl
    {
        /// <summary>
        /// プロットに使用するダッシュスタイルのリスト
        /// </summary>
        private List<DropDownItem> _dashStyles;

        /// <summary>
        /// Series名
        /// </summary>
        public string SeriesName
        {
            get => lblSeriesName.Text;
            set => lblSeriesName.Text = value;
        }
        /// <summary>
        /// プロットの種類
        /// </summary>
        public int PlotType
        {
            // The index follows the designer's item order: 0 is Line, 1 is Histogram.
            get => cmbPlotType.SelectedIndex;
            set => cmbPlotType.SelectedIndex = value;
        }

        /// <summary>
        /// ダッシュスタイル
        /// </summary>
        public int DashStyle
        {
            get => cmbDashStyle.SelectedIndex;
            set => cmbDashStyle.SelectedIndex = value;
        }

        /// <summary>
        /// プロットの線の幅
        /// </summary>
        public int SeriesWidth
        {
            // Casting the decimal truncates any fraction.
            get => (int)numWidth.Value;
            // Clamps into the spinner's range first; with the minimum of 1, a value of 0 or -3
            // becomes 1.
            set => numWidth.Value = Math.Min(Math.Max(value, numWidth.Minimum), numWidth.Maximum);
        }

        /// <summary>
        /// プロットの線の色
        /// </summary>
        public Color LineColor
        {
            get => pnlLineColor.Value;
            set => pnlLineColor.Value = value;
        }

        /// <summary>
        /// ラベルの色
        /// </summary>
        public Color LabelColor
        {
            get => pnlLabelColor.Value;
            set => pnlLabelColor.Value = value;
        }

        /// <summary>
        /// ラベルの幅
        /// </summary>
        public float SeriesNameColumnWidth
        {
            get => tlpSeriesStyle.ColumnStyles[0].Width;
            set
            {
                // Negative widths are ignored; column 0 is an absolute-size column, so the value
                // is in pixels.
                if (value >= 0)
                {
                    tlpSeriesStyle.ColumnStyles[0].Width = value;
                }
            }
        }

        /// <summary>
        /// 使用するダッシュスタイルのリスト
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DropDownItem> DashStyles
        {
            get
            {
                if (_dashStyles == null)
                {
                    // Created lazily so callers never get null; items added to this list reach the
                    // combo only when the list is assigned through the setter.
                    _dashStyles = new List<DropDownItem>();
                }
                return _dashStyles;
            }
            set
            {
                _dashStyles = value;

                // Assigning null clears the field but leaves the combo's current items in place.
                if (_dashStyles != null)
                {
                    // コンボボックスへ設定
                    cmbDashStyle.Items.Clear();
                    cmbDashStyle.Items.AddRange(_dashStyles.ToArray());
                    this.DashStyle = 0;
                }
            }
        }

        /// <summary>
        /// 新しいインスタンスの初期化
        /// </summary>
        public SeriesStyleControl()
        {
            InitializeComponent();
        }
    }
}
