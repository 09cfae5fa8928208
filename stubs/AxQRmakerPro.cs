// Stand-in for the QRmakerPro ActiveX control's Windows Forms wrapper. The control itself is not
// available here, and Mono's AxHost cannot create an ActiveX window, so this is a plain Control
// that encodes with ZXing.Net and draws the code itself. It has only the members PrintForm calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using QRmakerProLib;
using ZXing;
using ZXing.QrCode.Internal;

namespace AxQRmakerProLib
{
	public class AxQRmakerPro : Control, ISupportInitialize
	{
		// Pixels of Picture for one cell.
		private const int PixelsPerCell = 4;

		private short cellUnit = 2540;
		private short numCell;
		private short numRow;
		private Bitmap picture;

		public string InputData;
		public enumEccLevel EccLevel = enumEccLevel.M;
		public short QuietZone = 4;
		// One cell's size in CellUnit; 25 is 0.25 mm, what 自動調整 prints with.
		public short CellPitch = 25;
		public short CellAdjust = 0;
		public ContainerControl ContainingControl;
		public AxHost.State OcxState;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Units per inch that CellPitch and CellAdjust are counted in; -1 means 0.01 mm.
		/// </summary>
		public short CellUnit
		{
			get { return cellUnit; }
			set { cellUnit = value; }
		}

		public short NumCell
		{
			get { return numCell; }
		}

		public short NumRow
		{
			get { return numRow; }
		}

		public Image Picture
		{
			get { return picture; }
		}

		/// <summary>
		/// Printed size in mm, the margin included.
		/// </summary>
		public float ImageWidth
		{
			get { return ((numCell + 2 * QuietZone) * CellPitch + CellAdjust) * 25.4f / (cellUnit == -1 ? 2540 : cellUnit); }
		}

		public float ImageHeight
		{
			get { return ((numRow + 2 * QuietZone) * CellPitch + CellAdjust) * 25.4f / (cellUnit == -1 ? 2540 : cellUnit); }
		}

		/// <summary>
		/// Encodes InputData at EccLevel in the smallest version that holds it and repaints.
		/// </summary>
		public override void Refresh()
		{
			ErrorCorrectionLevel[] levels = { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H };
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
			numCell = numRow = 0;
			picture = null;
			try
			{
				ByteMatrix matrix = ZXing.QrCode.Internal.Encoder.encode(InputData, levels[(int)EccLevel], hints).Matrix;
				numCell = (short)matrix.Width;
				numRow = (short)matrix.Height;
				picture = new Bitmap((numCell + 2 * QuietZone) * PixelsPerCell, (numRow + 2 * QuietZone) * PixelsPerCell);
				using (Graphics g = Graphics.FromImage(picture))
				{
					g.Clear(Color.White);
					for (int y = 0; y < numRow; y++)
						for (int x = 0; x < numCell; x++)
							if (matrix[x, y] == 1)
								g.FillRectangle(Brushes.Black, (x + QuietZone) * PixelsPerCell, (y + QuietZone) * PixelsPerCell, PixelsPerCell, PixelsPerCell);
				}
			}
			catch (WriterException)
			{
				// Too long for any version: no code.
			}
			base.Refresh();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (picture == null)
				return;
			int side = System.Math.Min(ClientSize.Width, ClientSize.Height);
			e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
			e.Graphics.DrawImage(picture, 0, 0, side, side);
		}

		/// <summary>
		/// Puts Picture on the clipboard.
		/// </summary>
		public short QrImageCopy(short enhancedSw)
		{
			Clipboard.SetImage(picture);
			return 0;
		}

		/// <summary>
		/// Writes Picture to fileName as a bitmap.
		/// </summary>
		public short CreateQrMetaFile(int hDC, object fileName, short enhancedSw)
		{
			picture.Save((string)fileName, ImageFormat.Bmp);
			return 0;
		}
	}
}
