using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace NorteBex
{
    /// <summary>
    /// Image button drawn through an offscreen bitmap; in switch mode each tap toggles a latched
    /// pushed state, otherwise it shows pushed only while held.
    /// </summary>
    public class ImageButton : Control
    {
        private Image image;

        public bool SwitchMode
        {
            get { return this.bSwitchMode; }
            set
            {
                this.bSwitchMode = value;

            }
        }
        private bool bSwitchMode = false;

        /// <summary>
        /// Setting this also sets the drawn state, so a toggle can be latched from code and is
        /// repainted at once.
        /// </summary>
        public bool Pushed
        {
            get { return this.bSwitchState; }
            set
            {
                this.bSwitchState = value;
                this.bPushed = this.bSwitchState;
                Invalidate();
            }
        }

        private bool bSwitchState = false;

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
            }
        }

        public ImageButton()
        {
            this.bPushed = false;
            this.Size = new Size(21, 21);
        }

        /// <summary>
        /// Drawn state; in switch mode it mirrors bSwitchState after every setter call and mouse
        /// up.
        /// </summary>
        private bool bPushed;

        private System.Drawing.Bitmap m_bmpOffscreen = null;
        protected override void OnPaint(PaintEventArgs e)
        {
            // The bitmap is made once at the first paint's client size and never rebuilt, so a
            // later resize keeps the old size.
            if (m_bmpOffscreen == null)
            {
                m_bmpOffscreen = new System.Drawing.Bitmap(ClientSize.Width, ClientSize.Height);
            }
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(m_bmpOffscreen);
            g.Clear(BackColor);

            // set the default color as the parent's backcolor
            Brush drawBrush;
            if (!bPushed)
                drawBrush = new SolidBrush(Parent.BackColor);
            else
                drawBrush = new SolidBrush(Color.AliceBlue);

            // fill the surface entirely in the background color
            g.FillRectangle(drawBrush, ClientRectangle);
            drawBrush.Dispose();

            // draw the image in the middle of the canvas
            if (this.image != null)
            {
                // compute the position of the image in the middle of the drawing surface
                // according to the size of the image
                int xpos = (this.Width - this.image.Width) / 2;
                // Centering uses integer division, so an odd leftover goes right and down: a 16px
                // image in 21px lands at 2.
                int ypos = (this.Height - this.image.Height) / 2;
                Rectangle destRect;

                // if the user don't push the button, then perdorm normal drawing -> no stretch, center
                if (!bPushed)
                {
                    destRect = new Rectangle(xpos, ypos, this.image.Width, this.image.Height);
                }
                else // the user push the button, then offset the image by 1px to the lower right
                {
                    // The 1px shift toward the lower right gives the pressed look.
                    destRect = new Rectangle(xpos + 1, ypos + 1, this.image.Width, this.image.Height);
                }
                // configure the image atributes to make the top left pixel color transparent
                System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes();
                // The image's top left pixel becomes the transparent key, so that pixel must be
                // the image's background color.
                imageAttr.SetColorKey(BackgroundImageColor(this.image), BackgroundImageColor(this.image));
                // draw the image with the atributes set
                g.DrawImage(this.image, destRect, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, imageAttr);
                imageAttr.Dispose();
            }

            if (this.bPushed)
            {
                Rectangle borderRect = ClientRectangle;
                // Shrinking by one keeps the right and bottom edges of the outline inside the
                // client area.
                borderRect.Width -= 1;
                borderRect.Height -= 1;
                using (Pen borderPen = new Pen(Color.CornflowerBlue))
                    g.DrawRectangle(borderPen, borderRect);
            }

            // copy the offscreen bitmap to the screen and call the base
            e.Graphics.DrawImage(m_bmpOffscreen, 0, 0);
            g.Dispose();
            // Base is called after the offscreen copy, so the finished image is already on screen.
            base.OnPaint(e);
        }
        // override so it never change the backcolor
        protected override void OnPaintBackground(PaintEventArgs e)
        { }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            bPushed = true;
            Invalidate();
        }

        /// <summary>
        /// Only mouse up toggles, so a press that never releases leaves the switch state unchanged.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.bSwitchMode)
            {
                bSwitchState = !bSwitchState;
                bPushed = bSwitchState;
            }
            else
            {
                bPushed = false;
            }
            Invalidate();
        }

        /// <summary>
        /// Copies the whole image just to read one pixel, and does so twice per paint.
        /// </summary>
        private System.Drawing.Color BackgroundImageColor(System.Drawing.Image image)
        {
            using (Bitmap bmp = new Bitmap(image))
            {
                //color of pixel in position where x=0 and y=0
                return bmp.GetPixel(0, 0);
            }
        }


    }
}
