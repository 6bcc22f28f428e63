/*
 * Adds a two-image toggle button to a grid cell and tracks whether it shows the on or off image.
 * The constructor sets the images, builds a button named from the cell's position and column, and
 * attaches it to the cell's children only when no child of that name exists. When it does attach
 * the button, it starts Checked with ImageOn; each click flips Checked and then IsChecked redraws
 * the image.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    public class GridViewImageButtonCell
    {
        RadButtonElement imgButton;

        public bool Checked {get;set;}
        public System.Drawing.Image ImageOn {get;set;}
        public System.Drawing.Image ImageOff {get;set;}
        public string Name { get; set; }
        public GridViewImageButtonCell(GridCellElement cell)
        {
            if (cell != null)
            {
                ImageOn = M4.Properties.Resources.Play;
                ImageOff = M4.Properties.Resources.Pause;


                imgButton = new RadButtonElement();
                imgButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                // The row and column indexes are added before the column name is appended, so row
                // 2, column 3, column "Play" gives "5Play".
                imgButton.Name = (cell.RowIndex + cell.ColumnIndex).ToString() + cell.ColumnInfo.Name;
                // When a child with this name already exists, the button is built but never added
                // or wired, Name stays null and Checked stays false.
                if (cell.Children.FirstOrDefault(f => f.Name == imgButton.Name) == null)
                {
                    imgButton.Visibility = Telerik.WinControls.ElementVisibility.Visible;
                    imgButton.TextImageRelation = TextImageRelation.ImageAboveText;
                    imgButton.ButtonFillElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                    imgButton.Click += new EventHandler(ImgButton_Click);
                    imgButton.Image = ImageOn;
                    Checked = true;
                    (imgButton.ButtonFillElement).BackColor = cell.BackColor;
                    Name = imgButton.Name;
                    cell.Children.Add(imgButton);
                }
            }
        }

        void ImgButton_Click(object sender, EventArgs e)
        {
            Checked = !Checked;
            this.IsChecked();
        }

        /// <summary>
        /// Applies the current Checked value to the image, so code that sets Checked directly must
        /// call this; it needs a non-null cell at construction.
        /// </summary>
        public void IsChecked()
        {
            imgButton.Image = Checked ? ImageOn : ImageOff;
        }
    }
}
