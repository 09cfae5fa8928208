/*
 * xUnit tests pin down DateTimeHelper's parse, try-parse and format methods on fixed strings and
 * one fixed local time, and call WinFormHelper's private InsertPanel through reflection on a panel
 * holding two controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Dravabex.Misc;
using Xunit;

namespace QRCode.Tests
{
	/// <summary>
	/// The rules the saved entries rest on: the time stamp's vFormat; and the views' layout on
	/// Vista and later.
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void ParseTakesEachAcceptedLengthAndDefaultsTheRest()
		{
			// A missing month or day defaults to 1 and missing time parts to 0; a lone lowercase t
			// after the date is accepted.
			Assert.Equal(new DateTime(2007, 1, 1), DateTimeHelper.ParseVFormatDateTime("2007"));
			Assert.Equal(new DateTime(2007, 3, 1), DateTimeHelper.ParseVFormatDateTime("200703"));
			Assert.Equal(new DateTime(2007, 3, 15), DateTimeHelper.ParseVFormatDateTime("20070315"));
			Assert.Equal(new DateTime(2007, 3, 15), DateTimeHelper.ParseVFormatDateTime("20070315t"));
			Assert.Equal(new DateTime(2007, 3, 15, 9, 0, 0), DateTimeHelper.ParseVFormatDateTime("20070315T09"));
			Assert.Equal(new DateTime(2007, 3, 15, 9, 30, 0), DateTimeHelper.ParseVFormatDateTime("20070315T0930"));
			Assert.Equal(new DateTime(2007, 3, 15, 9, 30, 45), DateTimeHelper.ParseVFormatDateTime("20070315T093045"));
			// A trailing z marks UTC and the result is converted to local time, so this
			// expectation holds in any time zone.
			Assert.Equal(new DateTime(2007, 3, 15, 9, 30, 45, DateTimeKind.Utc).ToLocalTime(), DateTimeHelper.ParseVFormatDateTime("20070315T093045z"));
		}

		/// <summary>
		/// Rejected: null, lengths other than 4, 6 or 8 date digits or 2, 4 or 6 time digits, text
		/// after the zone mark, marks other than T and Z, month 13, and a letter O among the
		/// digits.
		/// </summary>
		[Theory]
		[InlineData(null)]
		[InlineData("200")]
		[InlineData("20073")]
		[InlineData("20070315T09304")]
		[InlineData("20070315T093045Z1")]
		[InlineData("20070315X")]
		[InlineData("20070315X093045")]
		[InlineData("20070315T093045X")]
		[InlineData("20071315")]
		[InlineData("2007O315")]
		public void ParseRejectsOtherLengthsMarksAndDates(string text)
		{
			Assert.False(DateTimeHelper.TryParseVFormatDateTime(text));
		}

		[Fact]
		public void FormatWritesLocalAndUtcFormsThatParseBack()
		{
			DateTime now = new DateTime(2007, 3, 15, 9, 30, 45, DateTimeKind.Local);
			string local = DateTimeHelper.FormatVFormatDateTime(now, true);
			string utc = DateTimeHelper.FormatVFormatDateTime(now, false);
			Assert.Equal("20070315T093045", local);
			Assert.Equal(16, utc.Length);
			Assert.EndsWith("Z", utc);
			Assert.Equal(now, DateTimeHelper.ParseVFormatDateTime(local));
			// DateTime equality compares ticks and not Kind, so the UTC form parsed back to local
			// time still equals now.
			Assert.Equal(now, DateTimeHelper.ParseVFormatDateTime(utc));
		}

		[Fact]
		public void InsertPanelKeepsTheTextBoxsPlaceAmongDockedSiblings()
		{
			using (Panel parent = new Panel())
			{
				parent.Size = new Size(200, 200);
				TextBox box = new TextBox();
				box.Multiline = true;
				box.ScrollBars = ScrollBars.Vertical;
				box.Dock = DockStyle.Fill;
				Label top = new Label();
				top.Dock = DockStyle.Top;
				top.Height = 50;
				parent.Controls.Add(box);
				parent.Controls.Add(top);
				// Docking places the label, added last, first, so the fill box gets the 150 pixels
				// below it.
				Assert.Equal(new Rectangle(0, 50, 200, 150), box.Bounds);
				typeof(WinFormHelper).GetMethod("InsertPanel", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Control>(new Control[] { box, top }) });
				// The box now sits in a new container inside the same parent, and that container
				// takes the box's old bounds, so the label stays above it.
				Assert.Same(parent, box.Parent.Parent);
				Assert.Equal(new Rectangle(0, 50, 200, 150), box.Parent.Bounds);
			}
		}
	}
}
