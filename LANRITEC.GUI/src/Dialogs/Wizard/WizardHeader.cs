using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LANRITEC.Util;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Dialogs.Wizard {
    /// <summary>
    /// Header area of a wizard dialog.
    /// </summary>
    internal class WizardHeader : UserControl {
        const int areaHeight = 64;
        const int imgSize  = 48;
        const int textPadding = 8;

        private Image imgBackground = null;

        private Font normalFont = null;
        private Font boldFont   = null;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public WizardHeader() {
            // World units make the 12 size a pixel height independent of the display's point
            // scaling.
            normalFont = new Font("Verdana", 12, GraphicsUnit.World); 
            boldFont   = new Font("Verdana", 12, FontStyle.Bold, GraphicsUnit.World);

            imgBackground = ResourceHelper.LoadBitmap("LANRITEC.GUI.Dialogs.Wizard.HeaderImage.png");

            // These styles together let OnPaint draw everything into one buffer and repaint on
            // resize, avoiding flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Custom paint handling
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e) {
            // draw the whole background in window color:
            Rectangle rect = ClientRectangle;
            Rectangle imgRect = Rectangle.Empty;
            Rectangle titleRect = Rectangle.Empty;
            Rectangle descRect = Rectangle.Empty;

            // GenericDefault hands back a fresh copy on each access, so changing alignment here
            // does not affect other users.
            StringFormat format = StringFormat.GenericDefault;
            format.LineAlignment = StringAlignment.Near;
            format.Alignment = StringAlignment.Near;
            format.Trimming = StringTrimming.EllipsisCharacter;

            // Only the top 64 pixels are painted regardless of the control's height.
            rect.Height = areaHeight;

            //
            // draw the margin (now using 3d border)
            //
            ControlPaint.DrawBorder3D(e.Graphics, rect, Border3DStyle.Etched, Border3DSide.Bottom);

            // Shrinks the fill so it does not paint over the etched bottom border.
            rect.Height -= SystemInformation.Border3DSize.Height;
            e.Graphics.FillRectangle(SystemBrushes.Window, rect);

            // draw the background image placeholder:
            int padding = (int)(Math.Floor((decimal)textPadding));
            // The image sits at the right edge, 8 pixels in; with width 400 its left is 400 - 48 -
            // 8 = 344.
            imgRect.Location = new  Point( Width - imgSize - padding, padding);
            imgRect.Size = new Size(imgSize, imgSize);

            //
            // if a custom image is set, use it.
            // else use a default image...
            //
            Image image = imgBackground;
            Font boldFont_ = boldFont;
            Font normalFont_ = normalFont;
            WizardDialog wizard = Parent as WizardDialog;
            // A wizard's own fonts replace the defaults built in the constructor.
            if (wizard != null) {
                boldFont_ = wizard.HeaderTitleFont;
                normalFont_ = wizard.HeaderFont;
            }

            if (image == null)
                ControlPaint.DrawFocusRectangle(e.Graphics, imgRect);
            else
                e.Graphics.DrawImage(image, imgRect);

            // draw the title and description:
            String title = ((wizard != null) && (wizard.WizardPages != null)) ?
                wizard.CurrentPage.Title : "Title";
            String description = ((wizard != null) && (wizard.WizardPages != null)) ?
                wizard.CurrentPage.Description : "Description";


            int titleHeight = (int)(Math.Ceiling(e.Graphics.MeasureString(title, boldFont_, 0, format).Height));

            titleRect.Location = new Point(textPadding, textPadding);
            // The title spans from the left padding up to the image; with the image at 344, its
            // width is 336.
            titleRect.Size = new Size(imgRect.Left - textPadding,titleHeight);

            descRect.Location = titleRect.Location;
            // The description starts 4 pixels below the title and fills the rest of the 64-pixel
            // area; for a 16-pixel title it starts at 28 and is 36 high.
            descRect.Y += (titleHeight+4);
            descRect.Size = new Size(titleRect.Width, areaHeight - descRect.Y);

            e.Graphics.DrawString(title, boldFont_, SystemBrushes.WindowText, titleRect, format);
            e.Graphics.DrawString(description, normalFont_, SystemBrushes.WindowText, descRect, format);
        }
    }
}
