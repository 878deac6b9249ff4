using System;

using Velberex;

namespace NT {
	/// <summary>The path object that describes all needed application paths.</summary>
	public class AppPaths:Paths {
		#region --- Paths ---

		/// <summary>The file-name to use for writing any caught exceptions to.</summary>
		public FileRef ExceptionLog => DataDirectory + "ExceptionLog.json";

		/// <summary>The directory where sound files are located.</summary>
		public DirectoryRef Sounds => StartupDirectory + "Sounds";

		#endregion

		#region --- URLs ---

		/// <summary>Overriding to enable concealment from the About box, as the company URL is the developer's personal one instead.</summary>
		[UserVisible("Sam Porter", "Click to visit Sam's personal website...")]
		public override UrlRef CompanyUrl => "https://developer.example/";

		/// <summary>The online application URL.</summary>
		public override UrlRef? ApplicationUrl => "https://vendor.example/network-trigger";

		/// <summary>The online update URL.</summary>
		public override UrlRef? UpdateUrl => "https://vendor.example/products/network-trigger/update/update.cat.huu";

		/// <summary>The online exception URL.</summary>
		public override UrlRef? ExceptionUrl => "https://vendor.example/api/github";

		/// <summary>LiveConnect URL for the edition comparison chart.</summary>
		public UrlRef WebsiteEditionComparison => "https://vendor.example/network-trigger/comparisons";

		/// <summary>The Network Trigger documentation URL.</summary>
		public UrlRef Documentation => "https://vendor.example/products/network-trigger/documentation/";

		/// <summary>LiveConnect URL to the Network Trigger website.</summary>
		[UserVisible("Website", "Network Trigger", "Visit the Network Trigger website...", 50)]
		public UrlRef WebsiteUrl => "https://vendor.example/network-trigger";

		/// <summary>The Network Trigger MATCH_TYPE documentation URL.</summary>
		public UrlRef Documentation_MatchType => "https://vendor.example/products/network-trigger/documentation/usage/match-type";

		/// <summary>The Network Trigger GitHub issues URL.</summary>
		[UserVisible("Support", "GitHub", "Visit the Network Trigger issues area on GitHub...", -3)]
		public UrlRef SupportUrl => "https://github.com/example-owner/Network-Trigger/issues";

		#endregion

		#region --- Exceptions ---

		#region --- Accessors ---

		/// <summary>The public-facing GitHub account name that Network Trigger's source code repository belongs to.</summary>
		public String GithubRepositoryOwner => "example-owner";

		/// <summary>The name of the GitHub source code repository that all issues should submitted to.</summary>
		public String GithubRepositoryName => "Network-Trigger";

		#endregion

		#endregion

		#region --- Documentation ---

		/// <summary>LiveConnect URL to the Network Trigger devices window documentation URL.</summary>
		public UrlRef Documentation_Devices => "https://vendor.example/products/network-trigger/documentation/usage/devices-window";

		/// <summary>LiveConnect URL to the Network Trigger Event Monitor window documentation URL.</summary>
		public UrlRef Documentation_EventMonitor => "https://vendor.example/products/network-trigger/documentation/usage/event-monitor-window";

		/// <summary>LiveConnect URL to the Network Trigger settings window documentation URL.</summary>
		public UrlRef Documentation_Settings => "https://vendor.example/products/network-trigger/documentation/usage/settings-window";

		#endregion
	} // AppPaths
} // NT
