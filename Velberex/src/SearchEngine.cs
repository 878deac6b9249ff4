namespace Velberex;

/// <summary>
/// Looks text up with a public search service in the browser.
/// </summary>
public static class SearchEngine
{
    /// <summary>Opens the service's results for the query in the browser.</summary>
    public static (bool, string) LaunchQuery(SearchEngineService service, string query)
    {
        string escaped = Uri.EscapeDataString(query);
        string url = service switch
        {
            SearchEngineService.Bing => "https://www.bing.com/search?q=",
            SearchEngineService.DuckDuckGo => "https://duckduckgo.com/?q=",
            SearchEngineService.Wikipedia => "https://en.wikipedia.org/w/index.php?search=",
            SearchEngineService.WolframAlpha => "https://www.wolframalpha.com/input/?i=",
            _ => "https://www.google.com/search?q="
        };
        return ((UrlRef)(url + escaped)).OpenInBrowser();
    }
}
