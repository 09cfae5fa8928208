/*
 * Draws a radio button itself: when it is checked, an embedded selection bitmap is stretched over
 * the control, and then an optional image and the text are drawn. The mouse and click overrides
 * move enmState among Normal, Hover and Pressed and call Invalidate. OnPaint reads that state to
 * pick a brightness scale for the bitmaps and a text color: HoverColor for Hover and Pressed,
 * ForeColor otherwise. bCanClick is set on a left press or when a captured drag comes back inside,
 * and cleared on click or when the pointer leaves while pressed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

namespace Dravabex.Controls
{
    public class BitmapRadioButton : RadioButton
    {
        /// <summary>
        /// Loaded once in the constructor and released in Dispose; OnPaint draws it only while
        /// Checked.
        /// </summary>
        Bitmap								bitmapSelect;
        private System.ComponentModel.Container components = null;
        private Color						colorHover = SystemColors.ControlText;
        private bool						bCanClick;
        /// <summary>
        /// Only Normal, Hover and Pressed are assigned here; any other value leaves OnPaint's scale
        /// at 1.
        /// </summary>
        protected ControlState				enmState;

        public enum			ControlState {
            Normal,
            Hover,
            Pressed,
            Default,
            Disabled
        }

        public Color HoverColor {
            get { return colorHover; }
            set { colorHover = value; }
        }

        public BitmapRadioButton()
        {
            InitializeComponent();

            // The bitmap comes from a manifest resource of the executing assembly, so a resource
            // with exactly this name must be embedded for construction to succeed.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            String resourceName = "QRCode.buttonSelect.bmp";
            bitmapSelect = new Bitmap(assembly.GetManifestResourceStream(resourceName));
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // bitmapSelect is released only on the disposing path, alongside the designer
                // container.
                bitmapSelect.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion

        protected override void OnClick(EventArgs e)
        {
            // Capture is released and the state is chosen from where the pointer is now, so a
            // click that ends outside the bounds repaints as Normal.
            Capture = false;
            bCanClick = false;
            if (ClientRectangle.Contains(PointToClient(Control.MousePosition)))
            {
                enmState = ControlState.Hover;
            }
            else
                enmState = ControlState.Normal;

            Invalidate();

            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs ea)
        {
            base.OnMouseEnter(ea);
            enmState = ControlState.Hover;
            Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);
            if (mea.Button == MouseButtons.Left)
            {
                bCanClick = true;
                enmState = ControlState.Pressed;
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs mea)
        {
            base.OnMouseMove(mea);
            if (ClientRectangle.Contains(mea.X, mea.Y))
            {
                // A captured drag that returns inside while in Hover becomes Pressed again; the
                // bCanClick check keeps later moves from invalidating again.
                if (enmState == ControlState.Hover && Capture && !bCanClick)
                {
                    bCanClick = true;
                    enmState = ControlState.Pressed;
                    Invalidate();
                }
            }
            else if (enmState == ControlState.Pressed)
            {
                // Leaving the bounds while pressed drops back to Hover.
                bCanClick = false;
                enmState = ControlState.Hover;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs ea)
        {
            base.OnMouseLeave(ea);
	
            enmState = ControlState.Normal;
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs ea)
        {
            base.OnEnabledChanged(ea);
            // Re-enabling resets the state to Normal; disabling keeps the last state, so the next
            // paint still uses it.
            if (Enabled)
                enmState = ControlState.Normal;

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pea)
        {
            OnPaintBackground(pea);
            GraphicsUnit		unit = GraphicsUnit.Pixel;
            ImageAttributes		ia = new ImageAttributes();

            // Pixels that are exactly Magenta in either bitmap are drawn transparent.
            ia.SetColorKey(Color.Magenta, Color.Magenta);

            ColorMatrix			cm = new ColorMatrix();
            ColorMatrix			cmDefault = new ColorMatrix();

            cm.Matrix00 = 1.0F;
            cm.Matrix11 = 1.0F;
            cm.Matrix22 = 1.0F;
            cm.Matrix33 = 1.0F;
            cm.Matrix44 = 1.0F;
            // ColorMatrix is a class, so cm and cmDefault become one object and the scale set
            // below applies to both matrices passed to SetColorMatrices.
            cmDefault = cm;

			Color foreColor = this.ForeColor;
			
            switch (enmState)
            {
                // Scaling the RGB diagonal darkens each channel, e.g. 200 becomes 190 at 0.95;
                // Pressed uses 0.9 and darkens more, while Hover keeps full brightness.
                case ControlState.Normal :
					if (this.Checked)
					{
						cmDefault.Matrix00 = 0.95F;
						cmDefault.Matrix11 = 0.95F;
						cmDefault.Matrix22 = 0.95F;
					}
					else
					{
						cmDefault.Matrix00 = 0.95F;
						cmDefault.Matrix11 = 0.95F;
						cmDefault.Matrix22 = 0.95F;
					}
					break;
                case ControlState.Hover :
                    cmDefault.Matrix00 = 1.0F;
                    cmDefault.Matrix11 = 1.0F;
                    cmDefault.Matrix22 = 1.0F;
					foreColor = this.colorHover;
                    break;
                case ControlState.Pressed :
                    cmDefault.Matrix00 = 0.9F;
                    cmDefault.Matrix11 = 0.9F;
                    cmDefault.Matrix22 = 0.9F;
					foreColor = this.colorHover;
                    break;
            }

            ia.SetColorMatrices(cm, cmDefault);
            SolidBrush brush = new SolidBrush(foreColor);

            // The whole selection bitmap is stretched to fit the control.
            if(this.Checked)
                pea.Graphics.DrawImage(this.bitmapSelect, this.ClientRectangle, 0, 0, this.bitmapSelect.Width, this.bitmapSelect.Height, unit, ia);
			if(this.Image != null)
			{
				int		x=0,y=0;
				if(this.Text==String.Empty)
				{
					// With no text the image is centered, e.g. a 40-pixel-wide control and a
					// 16-pixel image give x = 20 - 8 = 12; integer division drops half pixels.
					x = this.Width/2 - this.Image.Width/2;
					y = this.Height/2 - this.Image.Height/2;
				}
				else
				{
					// With text, the image sits 6 pixels from the left and the text starts 4
					// pixels after it, at 16 + 6 + 4 = 26 for a 16-pixel image.
					x = 6;
					y = this.Height/2 - this.Image.Height/2;
				}
				Rectangle	rt = new Rectangle(x, y, this.Image.Width, this.Image.Height);
				pea.Graphics.DrawImage(this.Image, rt, 0, 0, this.Image.Width, this.Image.Height, unit, ia);
				// Text is centered vertically by font height, e.g. a 24-pixel control with a
				// 13-pixel line draws at y = 5.5.
				if(this.Text!=String.Empty)
					pea.Graphics.DrawString(this.Text, this.Font, brush, this.Image.Width+x+4, this.Height/2 - this.Font.GetHeight(pea.Graphics)/2);
			}
			else
				pea.Graphics.DrawString(this.Text, this.Font, brush, 0, this.Height/2 - this.Font.GetHeight(pea.Graphics)/2);
            // The brush and attributes are created on every paint, so they are disposed here each
            // time.
            brush.Dispose();
            ia.Dispose();
            return;
        }
    }	
}
