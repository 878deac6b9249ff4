#nullable disable

using Velberex;
using Velberex.Windows.Forms;
using Velberex.Windows.Forms.Controls;
using Velberex.Windows.Forms.Controls.Metro;
using NSA.Common;
using NSA.Core;
using NSA.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Locale = NSA.Core.Locale;

namespace NSA.Forms
{
	public partial class Main : Velberex.Windows.Forms.MaterialForm
	{
		// -+-+- -+-+- -+-+- IMPLEMENTATION -+-+- -+-+- -+-+-
		//                    
		public Main() => InitializeComponent();

		// -+-+- -+-+- -+-+- GENERAL -+-+- -+-+- -+-+-
		//                    

		private const string WINDOW_TITLE = "Nvidia Stock Alerter";

		private bool activelyChecking;
		private int currentTimerInSeconds;
		private int targetTimerInSeconds = 3;
		private int currentCheckTotal;
		private int sessionCheckTotal;
		internal BenchmarkUnit stockCheckTimeUnit;
		private readonly List<string> skuCategories = new();
		private bool userFired;
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData is Keys.F4)
			{
				// Show Settings
				ctxMenu_Settings.PerformClick();

				// Returning true marks F4 as handled so the form doesn't pass it on.
				return true;
			}
			else if (keyData is Keys.Escape)
			{
				// Escape key
				switch (Program.App.Settings.Advanced.EscapeKeyAction)
				{
					// These actions reuse the menu items and button through PerformClick so the
					// keyboard path runs the same handlers as a click.
					case NSA.Settings.Action.MinimiseToSystemTray:
						ctxSystemTray_ToggleWindow.PerformClick();
						break;

					case NSA.Settings.Action.ExitApplication:
						Close();
						break;

					case NSA.Settings.Action.ToggleStockChecking:
						cmdCheck.PerformClick();
						break;

					case NSA.Settings.Action.None:
					default:
						break; // no action
				}
			}

			// Escape falls through here as well, so the base handling still sees it after the
			// configured action runs.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void Main_Load(object sender, EventArgs e)
		{
			// Load up necessities
			Program.App.SystemTray.ContextMenu = ctxSystemTray;
			populateCountries();
			populateSkus();

			updateStatisticsInformation();

			chkGetMyAttention.Checked = Program.App.Settings.Advanced.GetMyAttention;
			targetTimerInSeconds = Program.App.Settings.Advanced.CheckStockTimerInSeconds.Clamp(2, 3600);
			cmdCheck.Text = $"&check every {Program.App.Settings.Advanced.CheckStockTimerInSeconds:N0} seconds";

			// Set only after the saved selections and checkbox are restored, so restoring them
			// doesn't overwrite the saved values they came from.
			userFired = true;

			// Startup update check
			if (!Program.App.CommandLine.Contains("noupdatecheck"))
			{
				StartupUpdateCheck();
			}
		}


		private void Main_FormClosing(object sender, FormClosingEventArgs e)
		{
			tmrCheck.Stop();
		}


		private Locale SelectedLocale { get; set; }
		private void cboCountry_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
		{
			// A cleared selection forgets the saved code but leaves the previous SelectedLocale in
			// place.
			if (e.NewItem is null)
			{
				Program.App.Settings.Session.LastSelectedLocaleCode = null;
				return;
			}

			// A selected item whose Data is not a Locale leaves SelectedLocale null, and
			// cmdCheck_Click then refuses to start.
			SelectedLocale = e.NewItem.Data as Locale;

			if (userFired)
			{
				Program.App.Settings.Session.LastSelectedLocaleCode = SelectedLocale.Code;
			}
		}

		private Sku SelectedSku { get; set; }
		private void cboSku_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
		{
			if (e.NewItem is null)
			{
				Program.App.Settings.Session.LastSelectedSkuCode = null;
				return;
			}

			SelectedSku = e.NewItem.Data as Sku;

			if (userFired)
			{
				Program.App.Settings.Session.LastSelectedSkuCode = SelectedSku.Code;
			}
		}

		private void chkGetMyAttention_CheckedChanged(object sender, EventArgs e)
		{
			if (!userFired)
			{
				return;

			}
			Program.App.Settings.Advanced.GetMyAttention = chkGetMyAttention.Checked;
		}
		private async void lnkGetMyAttention_Test_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Disabled for the whole alert so a second click can't start overlapping alerts while
			// the beeps play.
			lnkGetMyAttention_Test.Enabled = false;
			await alertUserToStock();
			lnkGetMyAttention_Test.Enabled = true;
		}

		private void ctxMenu_Settings_Click(object sender, EventArgs e)
		{
			// Show Settings form
			Common.Forms.ShowSettings();

			// Update settings where they're dependent on the setting
			userFired = false;
			if (Program.App.Settings.Advanced.GetMyAttention != chkGetMyAttention.Checked)
			{
				chkGetMyAttention.Checked = Program.App.Settings.Advanced.GetMyAttention;
			}
			if (!activelyChecking)
			{
				cmdCheck.Text = $"&check every {Program.App.Settings.Advanced.CheckStockTimerInSeconds:N0} seconds";
			}
			else
			{
				// Reset the timer
				cmdCheck.PerformClick();
				// Clicking twice stops then restarts checking, so the new interval from Settings
				// is read and an immediate check runs; a single click would leave checking
				// stopped.
				cmdCheck.PerformClick();
			}
			userFired = true;
		}
		private async void ctxMenu_CheckForUpdate_Click(object sender, EventArgs e)
		{
			var (available, message) = await Program.App.Update.CheckForUpdate(FetcherOptions.ShowMessageInGui);

			if (!available && !message.Populated())
			{
				// No update; notify user
				Velberex.Alerts.Information("You are already using the latest version; no update available.");
			}
		}
		private void ctxMenu_About_Click(object sender, EventArgs e) => Program.App.Forms.ShowAbout(this);

		private void ctxSystemTray_ToggleWindow_Click(object sender, EventArgs e) => Program.App.Forms.ToggleMainForm();
		private void ctxSystemTray_Exit_Click(object sender, EventArgs e) => Close();

		private async void tmrCheck_Tick(object sender, EventArgs e)
		{
			// Since last stock check
			currentTimerInSeconds++;

			// With a target of 3 the ticks show [2] and [1], then the third tick checks; the timer
			// runs at 1000 ms, so the count is in seconds.
			if (currentTimerInSeconds < targetTimerInSeconds)
			{
				cmdCheck.Text = $"&stop checking [{targetTimerInSeconds - currentTimerInSeconds:N0}]";
				Text = $"NSA [{targetTimerInSeconds - currentTimerInSeconds:N0}]";
				return;
			}

			// Elapsed time since last stock check
			tmrCheck.Stop();
			var stockResult = await performStockCheck();
			if (stockResult.Success && stockResult.IsActive)
			{
				cmdCheck.PerformClick();
			}
			else
			{
				tmrCheck.Start();
			}
		}
		private async void tmrUpdateCheck_Tick(object sender, EventArgs e)
		{
			// Stop all checks
			tmrUpdateCheck.Stop();

			// Asynchronously look for updates
			var (available, message) = await Program.App.Update.CheckForUpdate();
			Program.App.Settings.Session.LastCheckForUpdateDateTime = DateTime.Now;

			// Alert if there's an update
			if (available)
			{
				labAvailability.Text = "An update is available; use Menu -> Check for Update above.";
			}
			else if (!message.Populated())
			{
				// Remember when we last checked
				Program.App.Settings.Session.LastCheckForUpdateDateTime = DateTime.Now;
			}

			// We're done
		}

		private void sepHeader_SubtitleLinkClicked(object sender, MouseEventArgs e)
		{
			ctxMenu.Show(new(Cursor.Position.X + 16, Cursor.Position.Y));
		}
		private void lnkProductPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (lnkProductPage.Tag is null)
			{
				return;
			}

			if (lnkProductPage.Tag is not string productLink)
			{
				return;
			}

			try
			{
				// A failure to open comes back as its message rather than as an exception.
				var (_, failure) = new UrlRef(productLink).OpenInBrowser();
				if (failure is not null)
				{
					throw new InvalidOperationException(failure);
				}
			}
			catch (Exception ex)
			{
				Velberex.Alerts.Error($"Couldn't open the link because: {ex.Message}\r\n\r\n  Link: {productLink}");
			}
		}

		private async void cmdCheck_Click(object sender, EventArgs e)
		{
			// Ensure locale and sku selected
			if (SelectedLocale is null)
			{
				labAvailability.Text = "Please select a Country from above.";
				return;
			}
			if (SelectedSku is null)
			{
				labAvailability.Text = "Please select a Product from above.";
				return;
			}

			if (!activelyChecking)
			{
				// Switch into live mode
				activelyChecking = true;

				//  Update button
				cmdCheck.Text = "&stop checking";

				// Prepare all internals for first fire
				currentTimerInSeconds = -1;
				targetTimerInSeconds = Program.App.Settings.Advanced.CheckStockTimerInSeconds.Clamp(2, 3600);
				currentCheckTotal = 0;

				// Perform first check
				var stockResult = await performStockCheck();
				if (stockResult.Success && stockResult.IsActive)
				{
					cmdCheck.PerformClick();
					return;
				}

				tmrCheck.Start();
			}
			else
			{
				tmrCheck.Stop();
				activelyChecking = false;

				// Switch out of checking
				Text = WINDOW_TITLE;
				cmdCheck.Text = $"&check every {Program.App.Settings.Advanced.CheckStockTimerInSeconds:N0} seconds";
			}
		}
		private async Task<StockResult> performStockCheck()
		{
			// Update UI
			cmdCheck.Text = "checking...";
			Text = "NSA [checking]";
			cmdCheck.Enabled = false;
			// Resetting here means the countdown always runs from the end of the latest check,
			// whether it came from the button or the timer.
			currentTimerInSeconds = 0;

			currentCheckTotal++;
			sessionCheckTotal++;
			Program.App.Settings.Session.TotalStockChecks++;

			cmdCheck.Enabled = false; // disable stop checking cmd during check
			labAvailability.ForeColor = SystemColors.ControlText;
			labAvailability.Text = "Checking...";

			// Perform stock check
			var level = await StockLevels.CheckForStock(SelectedSku, SelectedLocale);
			reportOnStockLevel(level);

			// Update UI
			updateStatisticsInformation();
			// The countdown is shown in full here; tmrCheck_Tick counts it down from the next
			// tick.
			Text = $"NSA [{targetTimerInSeconds:N0}]";
			cmdCheck.Text = $"&stop checking [{targetTimerInSeconds:N0}]";
			cmdCheck.Enabled = true; // re-enable stop checking cmd

			return level;
		}

		/// <summary>
		/// async void, so performStockCheck returns before the attention alert and its beeps
		/// finish.
		/// </summary>
		private async void reportOnStockLevel(StockResult level)
		{
			// ---- ERROR? -------------------------------------------------------
			if (!level.Success)
			{
				labAvailability.ForeColor = Color.Red;
				lnkGetMyAttention_Test.ForeColor = Color.Red;
				labAvailability.Text = level.ErrorMessage ?? "<unknown error>";

				return;
			}
			// -------------------------------------------------------------------


			// ---- NO ERROR -----------------------------------------------------
			//

			// Info
			labPrice.Text = level.Price.HasValue ? $"{SelectedLocale.Currency ?? ""}{level.Price.Value:N0}" : "?";
			labSku.Text = level.FeSku.Populated() ? level.FeSku : "?";
			labLocale.Text = level.Locale.Populated() ? level.Locale : "?";

			// Availability
			labAvailability.Text = level.IsActive ? "STOCK AVAILABLE" : "no stock available";

			var availabilityForeColor = level.IsActive
				? Color.DarkGreen
				: Color.Maroon;
			// Colours are only assigned when they differ, avoiding a repaint of the label and
			// gradient on every check.
			if (!availabilityForeColor.Equals(labAvailability.ForeColor))
			{
				labAvailability.ForeColor = availabilityForeColor;
			}

			var backColor = level.IsActive
				? Color.PaleGreen
				: Color.LightCoral;
			if (!backColor.Equals(graBackground.EndColor))
			{
				graBackground.EndColor = backColor;
			}

			// Product URL
			lnkProductPage.LinkColor = level.IsActive
				? Color.Green
				: Color.Maroon;
			lnkProductPage.Visible = level.ProductUrl.Populated();
			// The Tag holds the URL only when it is populated; the click handler treats a null or
			// non-string Tag as no link.
			lnkProductPage.Tag = level.ProductUrl.Populated() ? level.ProductUrl : null;
			sepStockCheckResult.TextSubtitleForeColor = lnkProductPage.LinkColor;
			lnkGetMyAttention_Test.LinkColor = lnkProductPage.LinkColor;

			// Notify user
			if (level.IsActive && chkGetMyAttention.Checked)
			{
				lnkGetMyAttention_Test.Enabled = false;
				await alertUserToStock(level);
				lnkGetMyAttention_Test.Enabled = true;
			}
		}
		/// <summary>
		/// With no result, as from the test link, the product page is skipped and only the window,
		/// sound and centring steps run.
		/// </summary>
		private async Task alertUserToStock(StockResult level = null)
		{
			// Just in case
			Program.App.Forms.ShowMainForm();
			BringToFront();

			// Open URL
			if (level is not null && level.Success && level.IsActive && level.ProductUrl is not null
				&& Program.App.Settings.Advanced.GetMyAttentionByOpeningProductUrl)
			{
				try
				{
					UrlRef link = new(level.ProductUrl);
					link.OpenInBrowser();
				}
				catch (Exception)
				{
				}
			}

			// Flash icon on taskbar
			try
			{
				Velberex.Win32.User32.SafeNativeMethods.SetForegroundWindow(Handle);
			}
			catch (Exception)
			{
			}

			// Centre screen (in relation to the screen the window is on)
			var windowsScreen = Screen.FromHandle(Handle);
			var newLocation = new Point
			(
				windowsScreen.WorkingArea.Width / 2 - Width / 2,
				windowsScreen.WorkingArea.Height / 2 - Height / 2
			);
			ControlAnimationExtensions.Location(this, newLocation, null, Program.App.Settings.Advanced.FormAnimationDuration);

			// Audibly let the user know
			if (Program.App.Settings.Advanced.GetMyAttentionWithAudio)
			{
				// The beeps run on a worker thread so the 600 ms gaps don't freeze the UI;
				// TotalAudibleAlerts of 3 gives about 1.8 seconds.
				await Task.Run(() =>
				{
					try
					{
						for (int i = 1; i <= Program.App.Settings.Advanced.TotalAudibleAlerts; i++)
						{
							System.Media.SystemSounds.Beep.Play();
							Task.Delay(600).Wait();
						}
					}
					catch (Exception)
					{
						// Swallow it, we don't care enough about this
					}
				});
			}

			// And we're done
		}

		private void updateStatisticsInformation()
		{
			// Update UI
			sepStockCheckResult.TextSubtitle = currentCheckTotal > 0 ? $"Checks: {currentCheckTotal:N0}" : "";
			toolTipEx.SetToolTip(sepStockCheckResult, $"Check Roundtrip: {stockCheckTimeUnit?.ToString() ?? "-"}\r\n\r\n"
				+ $"Current Checks: {currentCheckTotal:N0}\r\n"
				+ $"Session Checks: {sessionCheckTotal:N0}\r\n"
				+ $"Total Checks: {Program.App.Settings.Session.TotalStockChecks:N0}");

			// Mirror back onto system tray icon
			Program.App.SystemTray.Text = activelyChecking
				? $"Nvidia Stock Alerter [checking]\r\n\r\nCheck Roundtrip: {stockCheckTimeUnit?.ToString() ?? "-"}\r\n"
					+ $"Current Checks: {currentCheckTotal:N0}\r\n"
					+ $"Session Checks: {sessionCheckTotal:N0}"
				: WINDOW_TITLE;
		}

		// -+-+- -+-+- -+-+- UPDATE CHECK -+-+- -+-+- -+-+-
		//                    

		internal void StartupUpdateCheck()
		{
			// Only check for an update on load if it's due for a check
			if (!Program.App.Settings.Advanced.CheckForUpdate || Program.App.Settings.Advanced.UpdateCheckFrequencyInDays <= 0)
			{
				return;
			}

			// Has an update check ever occurred?
			if (Program.App.Settings.Session.LastCheckForUpdateDateTime is null)
			{
				// With no check on record the update timer starts at once; its 2500 ms interval
				// delays the check until after startup.
				tmrUpdateCheck.Start();
				return;
			}

			// Is now the time to check for an update?
			var difference = DateTime.Now - Program.App.Settings.Session.LastCheckForUpdateDateTime;
			if (difference is null || !difference.HasValue)
			{
				// Unable to calculate the difference
				return;
			}
			// Whole days only, so 1 day 23 hours counts as 1; Math.Abs also covers a saved time
			// later than the clock.
			if (Math.Abs(difference.Value.Days) >= Program.App.Settings.Advanced.UpdateCheckFrequencyInDays)
			{
				tmrUpdateCheck.Start();
			}
		}

		// -+-+- -+-+- -+-+- ACCESSORIES -+-+- -+-+- -+-+-
		//                    

		private void populateCountries()
		{
			// The editing lock wraps all the adds; the saved selection is restored after the lock
			// is released.
			using (cboCountry.EditingLock(true))
			{
				foreach (var item in Locales.List)
				{
					populateCountry(item);
				}
			}

			// Preset previous session value (if any)
			cboCountry.SelectItemByKey(Program.App.Settings.Session.LastSelectedLocaleCode);
		}
		private void populateCountry(Locale locale)
		{
			if (!locale.Name.Populated())
			{
				return;
			}

			cboCountry.Items.Add(locale.Name, locale.Code, data: locale);
		}

		private void populateSkus()
		{
			using (cboSku.EditingLock(true))
			{
				foreach (var item in Skus.List)
				{
					populateSku(item);
				}
			}

			// Preset previous session value (if any)
			cboSku.SelectItemByKey(Program.App.Settings.Session.LastSelectedSkuCode);
		}
		private void populateSku(Sku sku)
		{
			if (!sku.Name.Populated())
			{
				return;
			}

			// A category separator is added the first time a category appears, so items must
			// arrive grouped by category to sit under their own heading.
			if (sku.Category.Populated() && !skuCategories.Contains(sku.Category))
			{
				skuCategories.Add(sku.Category);
				cboSku.Items.AddSeparator(sku.Category);
			}

			cboSku.Items.Add(sku.Name, sku.Code, data: sku);
		}
	}
}
