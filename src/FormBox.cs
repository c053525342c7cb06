/*
 * Edits one ImageBox in a dialog. The ImgBox setter copies its position, size, picture, size mode,
 * colours and flags into the controls and into the imageFileName and imageData fields, and
 * buttonOK_Click copies them all back. Until OK is pressed, changes live only in the controls and
 * those two fields, so Cancel leaves the box untouched. The two colour buttons keep the chosen
 * colour in their own BackColor, which is what OK reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace puzzle_generator
{
    /// <summary>
    /// Dialog for a coloured or picture box of the crossword. OK writes the values into ImgBox;
    /// Cancel leaves it as it was.
    /// </summary>
    public partial class FormBox : Form
    {
        /// <summary>
        /// The box being edited; it has to be set through ImgBox before OK is pressed, since
        /// buttonOK_Click writes into it.
        /// </summary>
        private ImageBox imgBox;
        private string imageFileName;
        private Image imageData;

        // Ordered as the PictureBoxSizeMode values, so the combo box index is the mode.
        private static readonly string[] sizeModeNames = { strings.IMNormal, strings.IMStretchImage, strings.IMAutoSize, strings.IMCenterImage, strings.IMZoom };
        private static readonly string[] sizeModeDescriptions = { strings.IMNormalDesc, strings.IMStretchImageDesc, strings.IMAutoSizeDesc, strings.IMCenterImageDesc, strings.IMZoomDesc };

        public FormBox()
        {
            InitializeComponent();
            comboBoxSizeMode.Items.AddRange(sizeModeNames);
        }

        public ImageBox ImgBox
        {
            get
            {
                return imgBox;
            }
            set
            {
                imgBox = value;
                // The up-down controls accept only 1 to 100, so each Rect field must lie in that
                // range for these assignments to succeed.
                upDownX.Value = value.Rect.X;
                upDownY.Value = value.Rect.Y;
                upDownWidth.Value = value.Rect.Width;
                upDownHeight.Value = value.Rect.Height;
                imageFileName = value.ImageFileName;
                imageData = value.ImageData;
                textBoxImage.Text = imageFileName;
                // Setting the index raises SelectedIndexChanged, which fills in the matching
                // description.
                comboBoxSizeMode.SelectedIndex = (int)value.ImageSizeMode;
                buttonBackgroundColor.BackColor = value.BackgroundColor;
                buttonBorderColor.BackColor = value.BorderColor;
                checkBoxFill.Checked = value.FillWithBackground;
                checkBoxBorder.Checked = value.DrawBorder;
            }
        }

        /// <summary>
        /// Loads the picture for the box; a file that is no picture shows ImageLoadError and keeps
        /// the previous one.
        /// </summary>
        public bool LoadImage(string fileName)
        {
            try
            {
                imageData = Image.FromFile(fileName);
                imageFileName = fileName;
                textBoxImage.Text = fileName;
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(this, strings.ImageLoadError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false lets a caller tell that the file was rejected.
                return false;
            }
        }

        private void buttonImage_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                LoadImage(openFileDialog.FileName);
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            // Both colour buttons share this handler: the dialog opens on the clicked button's
            // colour, and a confirmed choice is stored back in that button's BackColor.
            Button button = (Button)sender;
            colorDialog.Color = button.BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
                button.BackColor = colorDialog.Color;
        }

        private void comboBoxSizeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelSizeModeDescription.Text = sizeModeDescriptions[comboBoxSizeMode.SelectedIndex];
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This handler runs before the dialog closes, because the button's DialogResult is OK;
            // the casts keep every value, since the up-downs hold whole numbers from 1 to 100.
            imgBox.Rect = new Rectangle((int)upDownX.Value, (int)upDownY.Value, (int)upDownWidth.Value, (int)upDownHeight.Value);
            imgBox.ImageFileName = imageFileName;
            imgBox.ImageData = imageData;
            imgBox.ImageSizeMode = (PictureBoxSizeMode)comboBoxSizeMode.SelectedIndex;
            imgBox.BackgroundColor = buttonBackgroundColor.BackColor;
            imgBox.BorderColor = buttonBorderColor.BackColor;
            imgBox.FillWithBackground = checkBoxFill.Checked;
            imgBox.DrawBorder = checkBoxBorder.Checked;
        }
    }
}
