using System;

using Velberex;
using Velberex.Windows.Forms;

using NT.Settings;

using static NT.Program;
using static NT.Common.Forms;

namespace NT {
	/// <summary>A simple utility class to do everything edition-related in as painless a fashion as possible.</summary>
	internal class Edition {
		#region --- Application Initialization & Termination ---

		/// <summary>Initializes all edition-related features.</summary>
		internal static void Initialize() {
			// This can be null if we ask for it from a command line in a console application
			if (WindowsFramework.Instance == null) {
				// With no windows framework there is nothing to subscribe to, so the limits keep
				// their property defaults of one event and two actions.
				return;
			}

			// Limits are only set from this handler, so the edition must be assigned after this
			// subscription or the defaults stay in force.
			WindowsFramework.Instance!.Information.EditionChanged += Information_EditionChanged;
		}

		/// <summary>Shuts down all edition related features.</summary>
		internal static void Shutdown() {
			// This can be null if we ask for it from a command line in a console application
			if (WindowsFramework.Instance == null) {
				return;
			}

			// Unsubscribing mirrors Initialize so the static handler does not outlive the
			// framework's information object.
			WindowsFramework.Instance!.Information.EditionChanged -= Information_EditionChanged;
		}

		#endregion

		#region --- General Methods ---

		/// <summary>
		/// A simple little helper method to tell the user that EventMonitor isn't available in this edition; Asks the user if they wish to open the
		/// edition comparison chart.</summary>
		internal static void FeatureNotAvailable() {
			// A declined prompt ends here; the comparison chart opens only on an explicit yes.
			if(!Alerts.QuestionSafe(
				"Event Monitor",
				"The Event Monitor is not available in the free edition." +
				"\r\n\r\nWould you like to see the Editions comparison chart to see which features are available in each edition?"
			)) {
				return;
			}

			App.Paths!.WebsiteEditionComparison.OpenInBrowser();
		} // FeatureNotAvailable()


		/// <summary>
		/// Tells the user that they have hit the total limit of events that they can have, and asks if they want to open the edition comparison chart.</summary>
		internal static void TotalEventsLimitReached() {
			String title = "Event Limit";
			// The singular branch reads "one event" so a limit of 1 never shows as "1 events".
			if(!Alerts.QuestionSafe(
				title,
				$"The {App!.Information.Edition} edition supports a maximum of {(
					TotalEvents == 1 ? "one event" : $"{TotalEvents} events"
				)}; would you like to see the Editions comparison chart for more information?"
			)) {
				return;
			}

			App.Paths!.WebsiteEditionComparison.OpenInBrowser();
		} // TotalEventsLimitReached()


		/// <summary>
		/// Tells the user that they have hit the total limit of actions that they can have, and asks if they want to open the edition comparison chart.</summary>
		internal static void TotalActionsLimitReached() {
			String title = "Actions Limit";
			// Wording says "per event" because TotalActions caps each event's actions rather than
			// the overall total.
			if(!Alerts.QuestionSafe(
				title,
				$"The {App!.Information.Edition} edition supports a maximum of {(
					TotalActions == 1 ? "one action" : $"{TotalActions} actions"
				)} per event; would you like to see the Editions comparison chart for more information?"
			)) {
				return;
			}

			App.Paths!.WebsiteEditionComparison.OpenInBrowser();
		} // TotalActionsLimitReached()

		/// <summary>Changes various values based on the current application edition.</summary>
		private static void Information_EditionChanged(Object? sender, EventArgs e) {
			// Guards the same console case as Initialize, since this handler reads the framework
			// instance directly.
			if (WindowsFramework.Instance == null) {
				return;
			}

			var edition = WindowsFramework.Instance.Information.Edition;

			switch (edition) {
				// Professional
				case Velberex.Edition.Professional: {
					CanUseEventMonitor = true;
					TotalEvents = 200;
					TotalActions = 200;
					break;
				}

				// Enterprise & Development
				case Velberex.Edition.Enterprise:
				case Velberex.Edition.Development: {
					CanUseEventMonitor = true;
					// Int32.MaxValue stands for no limit; UpdateUi tests for it and prints
					// "unlimited" instead of the number.
					TotalEvents = Int32.MaxValue;
					TotalActions = Int32.MaxValue;
					break;
				}

				// Free, User and anything else
				default: {
					// Free, User and any edition not listed above fall back to the tightest limits
					// and lose the Event Monitor.
					CanUseEventMonitor = false;
					TotalEvents = 1;
					TotalActions = 2;
					break;
				}
			}

			// Runs after the limits change so the edition banner text matches the new values.
			UpdateUi();
		} // Information_EditionChanged()


		/// <summary>Updates the main form's UI with regards to the edition.</summary>
		internal static void UpdateUi() {
			// The handler can fire before the main form exists, so UI updates are skipped until it
			// is available.
			if (MainForm.IsAvailable()) {
				var edition = App!.Information.Edition;
				MainForm.sepEdition.Text = $"{edition} Edition";
				MainForm.sepEdition.TextDescription = $"This edition supports {(
					TotalEvents < Int32.MaxValue ? TotalEvents : "unlimited"
				)} {TotalEvents.ToPlural("Event", "Events")}, which can contain up to {(
					TotalActions < Int32.MaxValue ? TotalActions : "unlimited"
				)} {TotalActions.ToPlural("Action", "Actions")} {(TotalEvents == 1 ? "" : "per Event")}." +
					"\r\n" + (edition == Velberex.Edition.Free || edition == Velberex.Edition.User ? "The Event Monitor is not available for use." : "The Event Monitor is also available for use.");
				// The subtitle is cleared only for paid editions; for Free and User it is left as
				// it was.
				if(edition != Velberex.Edition.Free && edition != Velberex.Edition.User) {
					MainForm.sepEdition.TextSubtitle = null;
				}
				MainForm.mnuHelp_Editions.Visible = 
					MainForm.mnuHelp_Separator1.Visible = edition == Velberex.Edition.Free || edition == Velberex.Edition.User;
			}
		} // UpdateUi
		#endregion

		#region --- Helpers ---
		/// <summary>Gets or sets whether use of the Event Monitor tool is currently available, which is limited to the higher editions.</summary>
		internal static Boolean CanUseEventMonitor { get; set; }

		/// <summary>Gets or sets the current edition's limit to the number of Events available.</summary>
		internal static Int32 TotalEvents { get; private set; } = 1;

		/// <summary>Gets or sets the current edition's limit to the number of Actions available.</summary>
		internal static Int32 TotalActions { get; private set; } = 2;
		#endregion
	} // Edition
} // NT
