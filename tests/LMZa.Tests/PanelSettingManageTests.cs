/*
 * Checks the panel-setting store against its file. Every test begins with Fresh, which deletes any
 * saved file before it builds the store and sets the default row, so nothing saved by another test
 * is loaded. A row's CSV is the pattern ID, then the two flags as 1 or 0, then the twelve numbers
 * in the order they were passed.
 */
using System;
using System.IO;
using Xunit;

namespace LMZa.Tests
{
	// PanelSettingManage: the panel settings per colour pattern, a default row (-1) and the built-in rows, saved
	// to the file PanelSetting in the app's files folder.
	[Collection("Device")]
	public class PanelSettingManageTests
	{
		/// <summary>
		/// This property hides System.IO.File, so the file calls in this class name System.IO.File
		/// in full.
		/// </summary>
		static string File => Device.AppFile("PanelSetting");

		static PanelSettingManage Fresh()
		{
			System.IO.File.Delete(File);
			PanelSettingManage m = new PanelSettingManage();
			m.SetDefault(true, false, 1, 2, 30, 3, 4, 5, 6, 40, 7, 8, 9, 10);
			return m;
		}

		[Fact]
		public void TheFileIsInTheAppsFilesFolderOnTheDevice()
		{
			Assert.StartsWith(Android.App.Host.DataDir, File);
		}

		[Fact]
		public void DefaultsAreTheDefaultRowAndTheBuiltInPatterns()
		{
			PanelSettingManage m = Fresh();

			// There are 44 rows: the default row plus the built-in ones.
			Assert.Equal(44, m.Count);
			Assert.Equal("-1,1,0,1,2,30,3,4,5,6,40,7,8,9,10", m.GetCSV(m.GetSetting(-1)));
			Assert.Equal("35,1,0,1,0,48,0,28,19,0,64,0,28,19,0", m.GetCSV(m.GetSetting(35)));
		}

		[Fact]
		public void AnUnknownPatternGetsACopyOfTheDefaultRow()
		{
			PanelSettingManage m = Fresh();

			PanelSetting s = m.GetSetting(7);

			Assert.Equal("7,1,0,1,2,30,3,4,5,6,40,7,8,9,10", m.GetCSV(s));
			// Asking for an unknown pattern adds its row, so the count goes from 44 to 45.
			Assert.Equal(45, m.Count);
		}

		[Fact]
		public void UpdateSetsAKnownPatternAndANewOne()
		{
			PanelSettingManage m = Fresh();

			m.Update(35, false, true, 2, 1, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19);
			m.Update(8, false, true, 2, 1, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19);

			Assert.Equal("35,0,1,2,1,10,11,12,13,14,15,16,17,18,19", m.GetCSV(m.GetSetting(35)));
			Assert.Equal("8,0,1,2,1,10,11,12,13,14,15,16,17,18,19", m.GetCSV(m.GetSetting(8)));
		}

		[Fact]
		public void WhatIsSavedLoadsBack()
		{
			PanelSettingManage m = Fresh();
			m.Update(36, false, true, 2, 1, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19);
			m.Save();

			PanelSettingManage loaded = new PanelSettingManage();

			Assert.Equal(m.Count, loaded.Count);
			Assert.Equal(m.GetCSV(m.GetSetting(36)), loaded.GetCSV(loaded.GetSetting(36)));
			Assert.Equal(m.GetCSV(m.GetSetting(-1)), loaded.GetCSV(loaded.GetSetting(-1)));
		}

		[Fact]
		public void NothingIsSavedUntilSomethingChanges()
		{
			PanelSettingManage m = Fresh();

			m.Save();

			// Fresh deleted the file, and an unchanged store writes nothing.
			Assert.False(System.IO.File.Exists(File));
		}

		[Fact]
		public void DeleteAndResetDefaultRestoreTheBuiltInRows()
		{
			PanelSettingManage m = Fresh();
			m.Update(40, false, true, 2, 1, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19);
			// Deleting row 41 brings the count down to 43.
			m.Delete(41);
			Assert.Equal(43, m.Count);

			m.ResetDefault();

			// The reset brings back the deleted row and also the built-in values of row 40, which
			// was updated.
			Assert.Equal(44, m.Count);
			Assert.Equal("40,1,0,1,0,38,0,28,19,2,60,0,28,17,2", m.GetCSV(m.GetSetting(40)));
		}
	}
}
