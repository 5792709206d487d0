/*
 * Checks whether a combined address fits the address area of a 90×45 mm postage label by measuring
 * it with GDI+ on a 300 dpi bitmap. ValidateSize unwraps an Address and hands its combined text to
 * ValidateSizeByAddressString, which does the measuring.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;

namespace EPortoGui.Classes.Validation
{
	/// <summary>
	/// Validates the Address for the Sender/Recipient
	/// </summary>
	public class AddressValidator
	{
		#region MemberConstants
		private const int EPORTO_WIDTH_MM = 90;
		private const int EPORTO_HEIGHT_MM = 45;
		private const int EPORTO_HORIZONTAL_RESOLUTION = 300;
		private const int EPORTO_VERTICAL_RESOLUTION = 300;
		private const float INCH_IN_MILLIMETER = 25.4f;

		#endregion

		/// <summary>
		/// Validates the combined address layouts by address
		/// </summary>
		/// <param name="address">address</param>
		/// <param name="font">Font for layout validation</param>
		/// <returns> True if the address is valid</returns>
		public static bool ValidateSize(Address address, Font font)
		{
			Log.Info();
			// A null address or font throws; an empty combined address counts as valid.
			if (address == null || font == null)
			{
				throw new ArgumentNullException();
			}

			if (string.IsNullOrEmpty(address.AddressCombined))
			{
				return true;
			}
			return ValidateSizeByAddressString(address.AddressCombined, font);
		}

		/// <summary>
		/// Validates the combined address layouts
		/// </summary>
		/// <param name="address">address string</param>
		/// <param name="font">Font for layout validation</param>
		/// <returns> True if the address is valid</returns>
		public static bool ValidateSizeByAddressString(string address, Font font)
		{
			Log.Info();
			bool isAddressValid = true;
			if (font == null)
			{
				throw new ArgumentNullException();
			}

			if (string.IsNullOrEmpty(address))
			{
				return true;
			}

			try
			{
				Size ePostageSize = new Size(EPORTO_WIDTH_MM, EPORTO_HEIGHT_MM);

				// 90 mm × 300 / 25.4 gives 1062 px, and 45 mm gives 531 px after truncation.
				Size sizeInPixel = new Size((int)((ePostageSize.Width * EPORTO_HORIZONTAL_RESOLUTION) / INCH_IN_MILLIMETER),
					(int)((ePostageSize.Height * EPORTO_VERTICAL_RESOLUTION) / INCH_IN_MILLIMETER));
				Log.Debug(string.Format("sizeInPixel W:{0}, H:{1}", sizeInPixel.Width, sizeInPixel.Height));

				// This is the address area in millimetres, and the comparison uses only its size:
				// 67 mm becomes about 791.3 px and 21 mm about 248.0 px. All four values are
				// scaled with the horizontal resolution, which equals the vertical one.
				Rectangle addressRectangle = new Rectangle(3, 23, 67, 21);
				RectangleF validationRectangle = new RectangleF(
					((addressRectangle.X * EPORTO_HORIZONTAL_RESOLUTION) / INCH_IN_MILLIMETER),
					((addressRectangle.Y * EPORTO_HORIZONTAL_RESOLUTION) / INCH_IN_MILLIMETER),
					((addressRectangle.Width * EPORTO_HORIZONTAL_RESOLUTION) / INCH_IN_MILLIMETER),
					((addressRectangle.Height * EPORTO_HORIZONTAL_RESOLUTION) / INCH_IN_MILLIMETER)
					);

				using (Bitmap myBitmap = new Bitmap(sizeInPixel.Width, sizeInPixel.Height))
				{
					myBitmap.SetResolution(EPORTO_HORIZONTAL_RESOLUTION, EPORTO_VERTICAL_RESOLUTION);
					StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

					using (Graphics graphics = Graphics.FromImage(myBitmap))
					{
						// NoWrap keeps each line on one row, so a long line shows up as extra
						// width rather than extra height. The address fails when it is wider or
						// taller than the area.
						SizeF addresssizeInPixelF = graphics.MeasureString(address, font, sizeInPixel.Width, format);
						if (addresssizeInPixelF.Width > validationRectangle.Width)
						{
							Log.Debug("Address is invalid");
							isAddressValid = false;
						}
						else if (addresssizeInPixelF.Height > validationRectangle.Height)
						{
							Log.Debug("Address is invalid");
							isAddressValid = false;
						}
					}
				}
			}
			catch (ArgumentException ex)
			{
				// An ArgumentException is logged, and the address is then reported valid.
				Log.Error(ex);
			}
			return isAddressValid;
		}
	}
}
