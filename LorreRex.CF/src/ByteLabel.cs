/*
 * A Windows Forms control that paints a label itself: a background, an optional border and one
 * line of text, in colours and a font kept in its own fields. Each property setter stores its
 * value and calls Invalidate, so changes show up only through the next OnPaint. OnPaint builds its
 * drawing objects from the fields, draws, disposes of them, then raises labelPaint before the base
 * Paint handling. OnClick likewise raises labelClick before the base Click handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace LorreRex.CF
{
	public class ByteLabel : Control
    {
        /// <summary>
        /// Left unset, this holds the enum default, BorderStyle.None, so no border is drawn until
        /// the property is assigned.
        /// </summary>
        private BorderStyle borderStyle;
        private ContentAlignment textAlignment = ContentAlignment.TopLeft;
        private string fontName = "Tahoma";
        private int fontSize = 8;
        private FontStyle fontStyle = FontStyle.Bold;
        private Color foreColor = Color.Red;
        private Color backColor = Color.Yellow;
        private Color borderColor = Color.Red;
        /// <summary>
        /// Starts as an empty string, so a fresh label paints only its background until text is
        /// set.
        /// </summary>
        private string cptText = "";

        //Events declaration
        public event EventHandler labelClick;
        /// <summary>
        /// Raised from OnPaint after the control's own drawing, so handlers can draw on top of it
        /// with the same Graphics.
        /// </summary>
        public event PaintEventHandler labelPaint;

        //Property definitions
        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                this.Invalidate();
            }
        }

        public string FontName
        {
            get { return fontName; }
            set
            {
                fontName = value;
                this.Invalidate();
            }
        }

        public int FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                this.Invalidate();
            }
        }

        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set
            {
                fontStyle = value;
                this.Invalidate();
            }
        }


        public override Color BackColor
        {
            get { return backColor; }
            // Assignments are dropped and the getter reports the private field, so colour changes
            // must go through blBackColor; ForeColor works the same way with blForeColor.
            set { } //Don't use
        }

        public override Color ForeColor
        {
            get { return foreColor; }
            set { } //Don't use
        }

        public Color blBackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                this.Invalidate();
            }
        }

        public Color blForeColor
        {
            get { return foreColor; }
            set
            {
                foreColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Text and blText read and write the same cptText field, so setting either one changes
        /// both.
        /// </summary>
        public override string Text
        {
            get { return cptText; }
            set
            {
                cptText = value;
                this.Invalidate();
            }
        }

        public string blText
        {
            get { return cptText; }
            set
            {
                cptText = value;
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                this.Invalidate();
            }
        }

        public ContentAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            // The font is rebuilt from the name, size and style fields on every paint rather than
            // stored, which is why those setters only need to invalidate.
            Font thisFont = new Font(fontName, fontSize, fontStyle);
            SizeF sTextSize;
            Pen borderPen = new Pen(borderColor);
            SolidBrush forebrush = new SolidBrush(foreColor);
            SolidBrush backbrush = new SolidBrush(backColor);
            
            //paint background
            g.FillRectangle(backbrush, 0, 0, Width - 1, Height - 1);
       
            //border
            if (BorderStyle == BorderStyle.FixedSingle)
            {
                // FixedSingle and Fixed3D both draw a flat one-pen rectangle in borderColor and
                // differ only in the rectangle they pass; BorderStyle.None matches neither branch
                // and draws nothing.
                g.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);
            }
            else if (BorderStyle == BorderStyle.Fixed3D)
            {
                g.DrawRectangle(borderPen, ClientRectangle);
            }

            // The measured size feeds the position arithmetic below; a Bottom alignment matches no
            // case there, so no text is drawn for it.
            sTextSize = g.MeasureString(cptText, thisFont);
            // All three cases centre the text vertically; only the horizontal position follows the
            // alignment. For example, Width 100 and a text width of 40 give x = 30 for TopCenter,
            // 2 for TopLeft and 58 for TopRight. The Middle alignments draw as their Top twins.
            switch (textAlignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                    g.DrawString(cptText, thisFont, forebrush, (Width - sTextSize.Width) / 2, (Height - sTextSize.Height) / 2);
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                    g.DrawString(cptText, thisFont, forebrush, 2, (Height - sTextSize.Height) / 2);
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                    g.DrawString(cptText, thisFont, forebrush, (Width - sTextSize.Width) - 2, (Height - sTextSize.Height) / 2);
                    break;
            }

            // The font, pen and brushes are created anew on each paint, so they are released here
            // once drawing is done.
            backbrush.Dispose();
            forebrush.Dispose();
            borderPen.Dispose();
            thisFont.Dispose();

            //Raise the PaintEvent
            if (labelPaint != null)
            {
                labelPaint(this, pe);
            }

            // The base call comes after labelPaint, so handlers of the standard Paint event run
            // after labelPaint handlers.
            base.OnPaint(pe);
        }

        protected override void OnClick(EventArgs e)
        {
            //Raise the Click event
            if (this.labelClick != null)
            {
                this.labelClick(this, e);
            }

            // The base call raises the standard Click event, so handlers of both events see the
            // same click, labelClick handlers first.
            base.OnClick(e);
        }
    }

}
