/*
 * Converts between DateTime and the compact yyyyMMddTHHmmss text used in saved cards.
 * ParseVFormatDateTime picks its layout only from the string length and fills absent parts with
 * defaults. TryParseVFormatDateTime turns that parse into a true/false test. FormatVFormatDateTime
 * writes the two full-length layouts, which the parser reads back.
 */
using System;

namespace Dravabex.Misc
{
	/// <summary>
	/// DateTimeHelper の概要の説明です。
	/// </summary>
	class DateTimeHelper
	{
		public static bool TryParseVFormatDateTime(string VFormatDateTime)
		{
			try
			{
				// The parsed value is discarded, so a caller that wants it parses again. Any
				// exception, whether a format, overflow or out-of-range date error, becomes false.
				ParseVFormatDateTime(VFormatDateTime);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		public static DateTime ParseVFormatDateTime(string VFormatDateTime)
		{
			// 返却値を準備
			DateTime DateTimeValue = new DateTime ();

			// 引数のチェック
			if (VFormatDateTime == null)
			{
				throw (new Exception());
			}

			// デフォルト値を作成
			int year = 1;
			// Defaults for the parts a shorter layout omits; for example, a 6-character yyyyMM
			// string gives day 1 at 00:00:00.
			int month = 1;
			int day = 1;
			char T = 'T';
			int hour = 0;
			int minute = 0;
			int second = 0;
			char Z = 'Z';
			bool local = false;

			// 長さをチェック
			int LenV = VFormatDateTime.Length;
			// Lengths below 4 throw here, and lengths 5, 7, 10, 12, 14 or above 16 throw at the
			// final else, each as a bare Exception.
			if (LenV < 4)
			{
				throw (new Exception());
			}

			// A non-digit character makes Convert.ToInt16 throw a FormatException. The parser does
			// not catch it, so callers either see it or use the Try form.
			if (LenV == 4)
			{
				// yyyy
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = 1;
				day = 1;
			}
			else if (LenV == 6)
			{
				// yyyyMM
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = Convert.ToInt16(VFormatDateTime.Substring(4, 2));
				day = 1;
			}
			else if (LenV == 8)
			{
				// yyyyMMdd
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = Convert.ToInt16(VFormatDateTime.Substring(4, 2));
				day = Convert.ToInt16(VFormatDateTime.Substring(6, 2));
			}
			else if (LenV == 9)
			{
				// yyyyMMddT
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = Convert.ToInt16(VFormatDateTime.Substring(4, 2));
				day = Convert.ToInt16(VFormatDateTime.Substring(6, 2));
				// The ninth character must be T or t; any other character throws.
				T = Convert.ToChar(VFormatDateTime.Substring(8, 1));
				// T or t をチェック
				switch (T)
				{
					case 'T':
					case 't':
						// OK
						break;
					default:
						throw (new Exception());
				}
			}
			else if (LenV == 11)
			{
				// yyyyMMddTHH
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = Convert.ToInt16(VFormatDateTime.Substring(4, 2));
				day = Convert.ToInt16(VFormatDateTime.Substring(6, 2));
				T = Convert.ToChar(VFormatDateTime.Substring(8, 1));
				// Hours are on a 24-hour clock, so ...T09 gives 09:00:00. An hour above 23 is not
				// rejected here but by the DateTime constructor.
				hour = Convert.ToInt16(VFormatDateTime.Substring(9, 2));
				// T or t をチェック
				switch (T)
				{
					case 'T':
					case 't':
						// OK
						break;
					default:
						throw (new Exception());
				}
			}
			else if (LenV == 13)
			{
				// yyyyMMddTHHmm
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = Convert.ToInt16(VFormatDateTime.Substring(4, 2));
				day = Convert.ToInt16(VFormatDateTime.Substring(6, 2));
				T = Convert.ToChar(VFormatDateTime.Substring(8, 1));
				hour = Convert.ToInt16(VFormatDateTime.Substring(9, 2));
				minute = Convert.ToInt16(VFormatDateTime.Substring(11, 2));
				// T or t をチェック
				switch (T)
				{
					case 'T':
					case 't':
						// OK
						break;
					default:
						throw (new Exception());
				}
			}
			else if (LenV == 15)
			{
				// yyyyMMddTHHmmss
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = Convert.ToInt16(VFormatDateTime.Substring(4, 2));
				day = Convert.ToInt16(VFormatDateTime.Substring(6, 2));
				T = Convert.ToChar(VFormatDateTime.Substring(8, 1));
				hour = Convert.ToInt16(VFormatDateTime.Substring(9, 2));
				minute = Convert.ToInt16(VFormatDateTime.Substring(11, 2));
				second = Convert.ToInt16(VFormatDateTime.Substring(13, 2));
				// T or t をチェック
				switch (T)
				{
					case 'T':
					case 't':
						// OK
						break;
					default:
						throw (new Exception());
				}
			}
			else if (LenV == 16)
			{
				// yyyyMMddTHHmmssZ
				year = Convert.ToInt16(VFormatDateTime.Substring(0, 4));
				month = Convert.ToInt16(VFormatDateTime.Substring(4, 2));
				day = Convert.ToInt16(VFormatDateTime.Substring(6, 2));
				T = Convert.ToChar(VFormatDateTime.Substring(8, 1));
				hour = Convert.ToInt16(VFormatDateTime.Substring(9, 2));
				minute = Convert.ToInt16(VFormatDateTime.Substring(11, 2));
				second = Convert.ToInt16(VFormatDateTime.Substring(13, 2));
				Z = Convert.ToChar(VFormatDateTime.Substring(15, 1));
				// T or t をチェック
				switch (T)
				{
					case 'T':
					case 't':
						// Z or z をチェック
						switch (Z)
						{
							case 'Z':
							case 'z':
								// ローカル時間に直す
								// 文字列は"yyyyMMddTHHmmssZ"
								local = true;
								break;
							default:
								throw (new Exception());
						}
						break;
					default:
						throw (new Exception());
				}
			}
			else
			{
				throw (new Exception());
			}

			// 内容のチェックはコンストラクト時に行われる。
			DateTimeValue = new DateTime(year, month, day, hour, minute, second);

			// Only the 16-character form ending in Z or z is treated as UTC. The value is built
			// with unspecified kind, which ToLocalTime treats as UTC, so the result is shifted to
			// local time. Shorter forms are returned as written, with no shift.
			if (local == true)
			{
				DateTimeValue = DateTimeValue.ToLocalTime();
			}

			// 返却値を返す。
			return DateTimeValue;
		}
		
		public static string FormatVFormatDateTime( System.DateTime date, bool bLocalTime)
		{
			string value;
			if (bLocalTime)
			{
				System.DateTime local = date.ToLocalTime();
				// No Z suffix: the parser reads this 15-character form back with no time-zone
				// shift. DateTime.Now, as PhoneItem passes it, is already local, so ToLocalTime
				// leaves it unchanged.
				value = local.ToString(@"yyyyMMddTHHmmss");
			}
			else
			{
				// Uppercase Z is not a format specifier and is copied literally. This gives the
				// 16-character UTC form, which the parser converts back to local time.
				value = date.ToUniversalTime().ToString(@"yyyyMMddTHHmmssZ");
			}

			return value;
		}
	}
}
